using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ChatBridge;
using WelmeTix.Controls;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// The store and the character page, both from the hub's nav bar: the can-have rule, the
    /// purchase dialog, the worn parts a reset returns to, and the CharInfo sent with UpdateCharLook.
    /// </summary>
    [Collection("Client")]
    public class StoreTests
    {
        public StoreTests()
        {
            TestEnvironment.Init();
            Utils.LoadDataUserXML(TestEnvironment.UserData);
            // The CharInfo node is cached from the first document read; a test starts from its own.
            typeof(Utils).GetField("charInfoNode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static Dictionary<string, string> View(int viewId)
        {
            ChatClient bridge = (ChatClient)typeof(RealmClient).GetField("chatClient", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return bridge.CharacterViews[viewId];
        }

        /// <summary>A click on an item's tile tries it on.</summary>
        private static void TryOn(Control screen, int itemId)
        {
            TestEnvironment.Click(screen.Controls.Find("pnlItems", true)[0].Controls.OfType<StoreItem>().Single(t => t.Id == itemId));
        }

        #region Store

        [Fact]
        public void StoreCanHaveRuleNeedsTheRankAndEveryPrerequisite()
        {
            // 3 and 35: rank 1; 4: rank 2; 36: rank 2 and achievement 1.
            List<StoreItemsMeta> catalogue = Utils.GetStoreItems("male");
            List<StoreItemsMeta> items = new[] { 3, 4, 35, 36 }.Select(id => catalogue.Single(i => i.ItemId == id)).ToList();
            List<StoreItemsMeta> notValid;

            List<StoreItemsMeta> valid = ClientMain.SplitPurchase(items, 1, new List<int>(), out notValid);
            Assert.Equal(new[] { 3, 35 }, valid.Select(i => i.ItemId));
            Assert.Equal(new[] { 4, 36 }, notValid.Select(i => i.ItemId));

            valid = ClientMain.SplitPurchase(items, 2, new List<int>(), out notValid);
            Assert.Equal(new[] { 36 }, notValid.Select(i => i.ItemId));

            valid = ClientMain.SplitPurchase(items, 2, new List<int> { 1 }, out notValid);
            Assert.Equal(4, valid.Count);
            Assert.Empty(notValid);
        }

        /// <summary>
        /// Buy All on a cart of a rank-2 hair and a jacket offers the jacket only, within the balance;
        /// OK buys it and a reset of all parts keeps it. A cart beyond the new balance (0, as the
        /// tests' web service answers) has OK off, and Cancel unlocks the store.
        /// </summary>
        [Fact]
        public void StoreBuysTheCartsValidItemsWhichAResetThenKeeps()
        {
            ClientMain main = TestEnvironment.Lobby();
            TestEnvironment.Click(main.hubControl, "btnStore");
            Store store = main.Controls.OfType<Store>().Single();
            TryOn(store, 4);
            TestEnvironment.Click(store, "btnTorso");
            TryOn(store, 19);
            TestEnvironment.Click(store, "btnBuyAll");

            PurchaseConfirmControl dialog = main.Controls.OfType<PurchaseConfirmControl>().Single();
            Assert.Equal(new[] { 19 }, dialog.ValidItemsList.Select(i => i.ItemId));
            Assert.Equal(new[] { 4 }, dialog.NotValidItems.Select(i => i.ItemId));
            Assert.Equal("50", dialog.Controls.Find("lblTotalCost", true)[0].Text);
            Assert.True(dialog.btnOK.Enabled);
            TestEnvironment.Click(dialog.btnOK);
            TestEnvironment.Click(store, "btnResetAll");
            Assert.Equal("torso_male_3.mesh", View(store.CharViewId)["Torso"]);
            Assert.Equal("hair_male_1.mesh", View(store.CharViewId)["Hair"]);

            TestEnvironment.Click(store, "btnLegs");
            TryOn(store, 27);
            TestEnvironment.Click(store, "btnBuyAll");
            dialog = main.Controls.OfType<PurchaseConfirmControl>().Single();
            Assert.False(dialog.btnOK.Enabled);
            TestEnvironment.Click(dialog, "btnCancel");
            Assert.Empty(main.Controls.OfType<PurchaseConfirmControl>());
            Assert.False(store.ActiveDialog);
            store.ClearItems();
        }

        #endregion

        #region Character page

        [Fact]
        public void CharacterPageCharInfoReplacesTheSelectedPartsAndKeepsTheRest()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ClientMain.BuildCharInfoXml(Utils.GetplayerDataDictionary(), new List<string> { "3", "19" }));
            XmlElement info = doc.DocumentElement;

            Assert.Equal("CharInfo", info.Name);
            Assert.Equal(7, info.Attributes.Count);
            Assert.Equal("0", info.GetAttribute("type"));
            Assert.Equal("3", info.GetAttribute("hair"));
            Assert.Equal("19", info.GetAttribute("torso"));
            Assert.Equal("25", info.GetAttribute("legs"));
            Assert.Equal("41", info.GetAttribute("background"));
            Assert.Equal(3, Utils.ReadPlayerData(info)[Const.CHAR_PARAMS.Hair.ToString()]);
        }

        [Fact]
        public void CharacterPageShowsTheWornLookAndAResetPutsItBack()
        {
            ClientMain main = TestEnvironment.Lobby();
            Utils.UpdateUserData(new List<int> { 3 });
            TestEnvironment.Click(main.hubControl, "btnCharacter");
            CharacterPage page = main.Controls.OfType<CharacterPage>().Single();
            Dictionary<string, string> view = View(page.CharViewID);
            Assert.Equal("hair_male_3.mesh", view["Hair"]);
            Assert.True((bool)typeof(ClientMain).GetField("render3D", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main));

            TryOn(page, 1);
            Assert.Equal("hair_male_1.mesh", view["Hair"]);
            TestEnvironment.Click(page, "btnResetAll");
            Assert.Equal("hair_male_3.mesh", view["Hair"]);
            page.ClearItems();
        }

        #endregion
    }
}
