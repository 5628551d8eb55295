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
    /// <summary>The lists' rules: the players list's and the store's pages and item statuses.</summary>
    public class ControlsTests
    {
        [Fact]
        public void AllPlayersListPagesByThirteen()
        {
            FriendsContainer friends = new FriendsContainer();
            using (Form form = TestEnvironment.Host(friends))
            {
                ArrayList names = new ArrayList();
                for (int i = 0; i < 20; i++)
                    names.Add("Player" + i);
                friends.PopulateAllUsersList(new PlayerQueryArgs { AvailablePlayers = names, NumOfPlayers = 20 });
                TestEnvironment.Click(friends, "btnAllPlayersView");
                Assert.True(friends.btnNextFriend.Enabled);
                Assert.False(friends.btnPrevFriend.Enabled);

                TestEnvironment.Click(friends.btnNextFriend);
                Assert.False(friends.AllPlayersFayoutPanel.Controls[12].Visible);
                Assert.True(friends.AllPlayersFayoutPanel.Controls[19].Visible);
                Assert.False(friends.btnNextFriend.Enabled);

                TestEnvironment.Click(friends.btnPrevFriend);
                Assert.True(friends.AllPlayersFayoutPanel.Controls[0].Visible);
                Assert.False(friends.AllPlayersFayoutPanel.Controls[13].Visible);

                friends.UpdateAllPlayersList("Player3", Const.FRIENDS_STATUS.STATUS_OFFLINE);
                friends.UpdateAllPlayersList("Newcomer", Const.FRIENDS_STATUS.STATUS_ONLINE);
                Assert.Empty(friends.AllPlayersFayoutPanel.Controls.Find("Player3", true));
                Assert.Single(friends.AllPlayersFayoutPanel.Controls.Find("Newcomer", true));
            }
        }

        [Fact]
        public void StoreTilesPageByPartAndFollowTheBalanceAndAchievements()
        {
            TestEnvironment.Init();
            List<StoreItemsMeta> items = Utils.GetStoreItems("male");
            items.AddRange(Utils.GetStoreItems("female"));
            StoreItemsContainer store = new StoreItemsContainer();
            store.Init(new List<int> { 1 }, 60, items, new List<int>());

            Assert.Equal(new[] { 1, 2, 3, 4 }, Shown(store).Select(t => t.Id));
            Assert.Equal(new[] { Const.STORE_STATUS.OWNED, Const.STORE_STATUS.CAN_BUY, Const.STORE_STATUS.CAN_BUY, Const.STORE_STATUS.CANT_BUY }, Shown(store).Select(t => t.Status).ToArray());
            store.ShowNextItem();
            Assert.Equal(new[] { 5, 6, 7, 8 }, Shown(store).Select(t => t.Id));
            store.ShowNextItem();
            Assert.Equal(5, Shown(store)[0].Id);

            store.SwitchToPartView(Const.CHAR_PARAMS.Glider);
            store.Crystals = 200;
            store.UpdateItemsStatus();
            Assert.Equal(Const.STORE_STATUS.CANT_BUY, Shown(store).Single(t => t.Id == 36).Status);
            Assert.Equal(Const.STORE_STATUS.CAN_BUY, Shown(store).Single(t => t.Id == 35).Status);

            store.Crystals = 0;
            store.AddBoughtItemsToInventory(new List<int> { 35 });
            Assert.Equal(Const.STORE_STATUS.OWNED, Shown(store).Single(t => t.Id == 35).Status);
            Assert.Equal(Const.STORE_STATUS.CAN_BUY, Shown(store).Single(t => t.Id == 34).Status);
        }

        private static List<StoreItem> Shown(StoreItemsContainer store)
        {
            return (List<StoreItem>)typeof(StoreItemsContainer).GetField("shownTiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(store);
        }
    }
}
