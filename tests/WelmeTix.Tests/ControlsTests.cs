/*
 * Checks the paging and status rules of the friends list, the all-players list and the store with
 * xUnit facts that drive the controls directly. The list tests host a FriendsContainer in a form
 * through TestEnvironment, add and remove players or friends while clicking Next and Prev, and
 * check which rows are visible and which buttons are enabled. The store test loads the male and
 * female store items into a StoreItemsContainer and reads its private shownTiles list to check
 * tile ids and statuses.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>The lists' rules: the friends' and players' lists' and the store's pages and item statuses.</summary>
    public class ControlsTests
    {
        [Fact]
        public void AllPlayersPagesStayRightWhenPlayersComeAndGo()
        {
            FriendsContainer friends = new FriendsContainer();
            using (Form form = TestEnvironment.Host(friends))
            {
                ArrayList names = new ArrayList();
                for (int i = 0; i < 11; i++)
                    names.Add("Player" + i);
                // Eleven names plus the four that come online make fifteen; the asserts below
                // expect pages of thirteen rows, so Next shows only the last two, Oz and Pat.
                friends.PopulateAllUsersList(new PlayerQueryArgs { AvailablePlayers = names, NumOfPlayers = 11 });
                TestEnvironment.Click(friends, "btnAllPlayersView");
                foreach (string name in new[] { "Bobby", "Alicia", "Oz", "Pat" })
                    friends.UpdateAllPlayersList(name, Const.FRIENDS_STATUS.STATUS_ONLINE);
                Assert.True(friends.btnNextFriend.Enabled);
                Assert.False(friends.btnPrevFriend.Enabled);

                TestEnvironment.Click(friends.btnNextFriend);
                Assert.Equal(new[] { "Oz", "Pat" }, ShownPlayers(friends));
                // Adding Ron and dropping Player0 keeps fifteen players but moves each name up one
                // place, so the second page, from the fourteenth name on, holds Pat and Ron.
                friends.UpdateAllPlayersList("Ron", Const.FRIENDS_STATUS.STATUS_ONLINE);
                friends.UpdateAllPlayersList("Player0", Const.FRIENDS_STATUS.STATUS_OFFLINE);
                Assert.Equal(new[] { "Pat", "Ron" }, ShownPlayers(friends));

                // Back on the first page, Player1 to Player10, Bobby, Alicia and Oz fill the
                // thirteen rows, so Oz is at index 12.
                TestEnvironment.Click(friends.btnPrevFriend);
                Assert.Equal(13, ShownPlayers(friends).Length);
                Assert.Equal("Oz", ShownPlayers(friends)[12]);
                TestEnvironment.Click(friends.btnNextFriend);
                // Thirteen players are left, one page's worth, so the view is expected to fall
                // back to the first page with Next disabled.
                friends.UpdateAllPlayersList("Pat", Const.FRIENDS_STATUS.STATUS_OFFLINE);
                friends.UpdateAllPlayersList("Ron", Const.FRIENDS_STATUS.STATUS_OFFLINE);
                Assert.Equal("Player1", ShownPlayers(friends)[0]);
                Assert.False(friends.btnNextFriend.Enabled);
            }
        }

        /// <summary>
        /// Removed friends take the window with them: a row scrolled off the top comes back with
        /// Prev, and when fewer friends are left than the window shows, all show and Next is off.
        /// </summary>
        [Fact]
        public void FriendsWindowStaysRightWhenFriendsAreRemoved()
        {
            FriendsContainer friends = new FriendsContainer();
            using (Form form = TestEnvironment.Host(friends))
            {
                for (int i = 0; i < 8; i++)
                    friends.AddFriendControl(new BuddyControl("F" + i, null));
                TestEnvironment.Click(friends.btnNextFriend);
                TestEnvironment.Click(friends.btnNextFriend);
                friends.RemoveFriend("F0");
                TestEnvironment.Click(friends.btnPrevFriend);
                Assert.True(friends.GetFriendControlByName("F1").Visible);
                Assert.False(friends.btnPrevFriend.Enabled);

                TestEnvironment.Click(friends.btnNextFriend);
                foreach (string name in new[] { "F3", "F4", "F5", "F6", "F7" })
                    friends.RemoveFriend(name);
                Assert.True(friends.GetFriendControlByName("F1").Visible);
                Assert.False(friends.btnNextFriend.Enabled);
            }
        }

        private static string[] ShownPlayers(FriendsContainer friends)
        {
            List<string> shown = new List<string>();
            foreach (Control row in friends.AllPlayersFayoutPanel.Controls)
                if (row.Visible)
                    shown.Add(row.Text);
            return shown.ToArray();
        }

        [Fact]
        public void StoreTilesPageByPartAndFollowTheBalanceAndAchievements()
        {
            TestEnvironment.Init();
            List<StoreItemsMeta> items = Utils.GetStoreItems("male");
            items.AddRange(Utils.GetStoreItems("female"));
            StoreItemsContainer store = new StoreItemsContainer();
            // With item 1 owned and 60 crystals, the first page is expected to show items 1 to 4,
            // with item 4 the only one out of reach.
            store.Init(new List<int> { 1 }, 60, items, new List<int>());

            Assert.Equal(new[] { 1, 2, 3, 4 }, Shown(store).Select(t => t.Id));
            Assert.Equal(new[] { Const.STORE_STATUS.OWNED, Const.STORE_STATUS.CAN_BUY, Const.STORE_STATUS.CAN_BUY, Const.STORE_STATUS.CANT_BUY }, Shown(store).Select(t => t.Status).ToArray());
            store.ShowNextItem();
            Assert.Equal(new[] { 5, 6, 7, 8 }, Shown(store).Select(t => t.Id));
            // A second Next past the last page leaves the view where it was, still starting at
            // item 5.
            store.ShowNextItem();
            Assert.Equal(5, Shown(store)[0].Id);

            store.SwitchToPartView(Const.CHAR_PARAMS.Glider);
            // UpdateItemsStatus follows the balance change so the statuses are recomputed at 200
            // before they are read.
            store.Crystals = 200;
            store.UpdateItemsStatus();
            Assert.Equal(Const.STORE_STATUS.CANT_BUY, Shown(store).Single(t => t.Id == 36).Status);
            Assert.Equal(Const.STORE_STATUS.CAN_BUY, Shown(store).Single(t => t.Id == 35).Status);

            // No UpdateItemsStatus follows this change, and the asserts expect the purchase to
            // make item 35 owned while item 34 still reads CAN_BUY at a balance of 0.
            store.Crystals = 0;
            store.AddBoughtItemsToInventory(new List<int> { 35 });
            Assert.Equal(Const.STORE_STATUS.OWNED, Shown(store).Single(t => t.Id == 35).Status);
            Assert.Equal(Const.STORE_STATUS.CAN_BUY, Shown(store).Single(t => t.Id == 34).Status);
        }

        private static List<StoreItem> Shown(StoreItemsContainer store)
        {
            // GetField gives null when no private instance field has this name, so renaming
            // shownTiles makes this line throw a NullReferenceException.
            return (List<StoreItem>)typeof(StoreItemsContainer).GetField("shownTiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(store);
        }
    }
}
