using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>The first commit's list and dialog rules: the players list's pages and the purchase totals.</summary>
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
                TestEnvironment.Call(friends, "btnAllPlayersView_Click", null, System.EventArgs.Empty);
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
        public void PurchaseTotalCountsOnlyTheItemsThePlayerMayHave()
        {
            PurchaseConfirmControl enough = Confirm(100);
            PurchaseConfirmControl tooFew = Confirm(60);

            Assert.True(enough.btnOK.Enabled);
            Assert.False(tooFew.btnOK.Enabled);
        }

        private static PurchaseConfirmControl Confirm(int balance)
        {
            TestEnvironment.Init();
            PurchaseConfirmControl dialog = new PurchaseConfirmControl();
            dialog.CurrentCrystalCount = balance;
            dialog.ValidItemsList = new List<StoreItemsMeta> { Item(3, 50), Item(19, 30) };
            dialog.NotValidItems = new List<StoreItemsMeta> { Item(4, 120) };
            return dialog;
        }

        private static StoreItemsMeta Item(int id, int crystals)
        {
            StoreItemsMeta item = Utils.GetItemById(id);
            item.Crystals = crystals;
            return item;
        }
    }
}
