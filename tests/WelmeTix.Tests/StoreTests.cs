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
    /// Jobs 20 and 21: the store's can-have rule and purchase dialog, the worn parts a reset
    /// returns to, and the CharInfo the character page sends with UpdateCharLook.
    /// </summary>
    public class StoreTests
    {
        public StoreTests()
        {
            TestEnvironment.Init();
            Utils.LoadDataUserXML(TestEnvironment.UserData);
            // The CharInfo node is cached from the first document read; a test starts from its own.
            typeof(Utils).GetField("charInfoNode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static T Call<T>(object target, string method, params object[] args)
        {
            return (T)target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
        }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        private static Dictionary<string, string> View(int viewId)
        {
            ChatClient bridge = (ChatClient)typeof(RealmClient).GetField("chatClient", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return bridge.CharacterViews.ContainsKey(viewId) ? bridge.CharacterViews[viewId] : null;
        }

        private static List<StoreItemsMeta> Catalogue(params int[] ids)
        {
            List<StoreItemsMeta> items = Utils.GetStoreItems("male");
            return ids.Select(id => items.Single(i => i.ItemId == id)).ToList();
        }

        #region Store (job 20)

        [Fact]
        public void Store_can_have_rule_needs_the_rank_and_every_prerequisite()
        {
            // 3 and 35: rank 1; 4: rank 2; 36: rank 2 and achievement 1.
            List<StoreItemsMeta> items = Catalogue(3, 4, 35, 36);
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

        [Fact]
        public void Store_buy_request_opens_the_dialog_with_the_valid_total_and_cancel_unlocks()
        {
            using (ClientMain main = new ClientMain(new[] { "bob", "pw" }))
            {
                Call<object>(main, "ShowStore");
                Store store = main.Controls.OfType<Store>().Single();
                // A tile gives only id, type, name and price; rank and prerequisites come from Items.xml.
                List<StoreItemsMeta> request = Catalogue(3, 4, 19).Select(i => new StoreItemsMeta { ItemId = i.ItemId, ItemType = i.ItemType, ItemName = i.ItemName, Crystals = i.Crystals }).ToList();

                foreach (int balance in new[] { 0, 100 })
                {
                    Set(main, "crystals", balance);
                    store.ActiveDialog = true;
                    Call<object>(main, "OnBuyItemsRequest", request);
                    PurchaseConfirmControl dialog = main.Controls.OfType<PurchaseConfirmControl>().Single();

                    Assert.Equal(new[] { 3, 19 }, dialog.ValidItemsList.Select(i => i.ItemId));
                    Assert.Equal(new[] { 4 }, dialog.NotValidItems.Select(i => i.ItemId));
                    Assert.Equal(100, (int)typeof(PurchaseConfirmControl).GetField("total", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                    Assert.Equal(balance >= 100, dialog.btnOK.Enabled);

                    TestEnvironment.Call(dialog, "btnCancel_Click", null, System.EventArgs.Empty);
                    Assert.Empty(main.Controls.OfType<PurchaseConfirmControl>());
                    Assert.False(store.ActiveDialog);
                }
                store.ClearItems();
            }
        }

        [Fact]
        public void Store_bought_items_become_the_parts_a_reset_returns_to()
        {
            using (ClientMain main = new ClientMain(new[] { "bob", "pw" }))
            {
                Call<object>(main, "ShowStore");
                Store store = main.Controls.OfType<Store>().Single();
                Dictionary<string, string> view = View(store.CharViewId);
                Assert.Equal("hair_male_1.mesh", view["Hair"]);

                // What a granted purchase does locally, as OnPurchaseOk does after BuyItems.
                Utils.UpdateUserData(new List<int> { 3 });
                store.SetDefaultItems(Catalogue(3));
                RealmClient.ReplaceBodyPart(store.CharViewId, "Hair", "hair_male_4.mesh");
                TestEnvironment.Call(store, "charItemOnDisplayControl_onResetRequest", Const.CHAR_PARAMS.All);

                Assert.Equal("hair_male_3.mesh", view["Hair"]);
                Assert.Contains(3, Utils.GetInventoryItems());
                store.ClearItems();
                Assert.Null(View(store.CharViewId));
            }
        }

        #endregion

        #region Character page (job 21)

        [Fact]
        public void CharacterPage_charinfo_replaces_the_selected_parts_and_keeps_the_rest()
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
            Assert.Equal(3, Utils.SetData(info)[Const.CHAR_PARAMS.Hair.ToString()]);
        }

        [Fact]
        public void CharacterPage_shows_the_worn_look_and_a_reset_puts_it_back()
        {
            using (ClientMain main = new ClientMain(new[] { "bob", "pw" }))
            {
                Utils.UpdateUserData(new List<int> { 3 });
                Call<object>(main, "ShowCharacterPage");
                CharacterPage page = main.Controls.OfType<CharacterPage>().Single();
                Dictionary<string, string> view = View(page.CharViewID);
                Assert.Equal("hair_male_3.mesh", view["Hair"]);
                Assert.True((bool)typeof(ClientMain).GetField("render3D", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main));

                RealmClient.ReplaceBodyPart(page.CharViewID, "Hair", "hair_male_1.mesh");
                TestEnvironment.Call(page, "charItemOnDisplayControl_onResetRequest", Const.CHAR_PARAMS.Hair);
                Assert.Equal("hair_male_3.mesh", view["Hair"]);
                page.ClearItems();
            }
        }

        #endregion
    }
}
