using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using WelmeTix.Controls;

namespace WelmeTix.Forms
{
    /// <summary>
    /// The store (buying items with crystals) and the character page (choosing the worn look
    /// among the owned items), both reached from the hub's nav bar.
    /// </summary>
    internal partial class ClientMain
    {
        #region Fields

        private Store store;
        private PurchaseConfirmControl purchaseDialog;
        /// <summary>The items of the open purchase dialog the player may have.</summary>
        private List<StoreItemsMeta> itemsToBuy;
        private CharacterPage characterPage;

        #endregion

        #region Hub hooks

        partial void RegisterToHubStoreEvents(HubControl hub)
        {
            hub.onStoreRequest += ShowStore;
        }

        partial void RegisterToHubCharacterPageEvents(HubControl hub)
        {
            hub.onCharacterPageRequest += ShowCharacterPage;
        }

        #endregion

        #region Store

        private void ShowStore()
        {
            store = new Store();
            store.OwnedItems = Utils.GetInventoryItems();
            store.Crystals = crystals;
            store.Achievements = Utils.GetCharAchievements();
            store.Rank = UserDataRoot.GetAttribute("rank");
            store.CharacterName = characterName;
            store.CharacterImage = CharacterFace;
            store.onBuyItemsRequest += OnBuyItemsRequest;
            store.onLobbyRequest += OnStoreLobbyRequest;
            store.onExitRequest += CloseApplication;
            ShowScreen(store, true);
            store.InitStore();
        }

        /// <summary>
        /// The store is locked (ActiveDialog) until the dialog closes.
        /// </summary>
        private void OnBuyItemsRequest(List<StoreItemsMeta> items)
        {
            List<StoreItemsMeta> notValid;
            itemsToBuy = SplitPurchase(CatalogueEntries(items), Convert.ToInt32(store.Rank), store.Achievements, out notValid);
            purchaseDialog = new PurchaseConfirmControl();
            // The balance first: each list assigned checks the total against it.
            purchaseDialog.CurrentCrystalCount = crystals;
            purchaseDialog.ValidItemsList = itemsToBuy;
            purchaseDialog.NotValidItems = notValid;
            purchaseDialog.btnOkClick += OnPurchaseOk;
            purchaseDialog.btnCancelClick += ClosePurchaseDialog;
            ShowDialog(purchaseDialog);
        }

        /// <summary>
        /// Buys the valid items; they become the worn parts, here and in the saved look.
        /// </summary>
        private void OnPurchaseOk(int total)
        {
            List<StoreItemsMeta> bought = itemsToBuy;
            ClosePurchaseDialog();
            if (bought.Count == 0)
                return;

            List<int> ids = new List<int>();
            foreach (StoreItemsMeta item in bought)
                ids.Add(item.ItemId);
            int balance = webService.BuyItems(token, ids.ToArray());
            if (balance == -1)
            {
                ShowMessage("The purchase was refused. No crystals were spent.", "Store");
                return;
            }
            crystals = balance;
            UserDataRoot.SetAttribute("crystals", balance.ToString());
            store.Crystals = balance;
            webService.UpdateCharLook(token, BuildCharInfoXml(Utils.GetplayerDataDictionary(), ids.ConvertAll(Convert.ToString)));
            Utils.UpdateUserData(ids);
            store.SetDefaultItems(bought);
        }

        private void ClosePurchaseDialog()
        {
            CloseDialog(purchaseDialog);
            purchaseDialog = null;
            store.ActiveDialog = false;
        }

        private void OnStoreLobbyRequest(bool hasItemInShoppingCart)
        {
            if (hasItemInShoppingCart)
            {
                AskQuestion("You have items you did not buy. Leave without buying?", "Store", false, 0).onReply += OnLeaveStoreReply;
            }
            else
            {
                LeaveStore();
            }
        }

        private void OnLeaveStoreReply(MessageDisplayControl2Buttons sender, bool accept)
        {
            if (accept)
                LeaveStore();
            else
                store.ActiveDialog = false;
        }

        private void LeaveStore()
        {
            store.ClearItems();
            store = null;
            ShowHub();
        }

        /// <summary>
        /// The Items.xml entries (rank, prerequisites) of the requested items: a tile or the cart
        /// gives only some of their details.
        /// </summary>
        private static List<StoreItemsMeta> CatalogueEntries(List<StoreItemsMeta> items)
        {
            string gender = Utils.GetCharacters()[Utils.GetplayerDataDictionary()[Const.CHAR_PARAMS.Character.ToString()]].Gender;
            List<StoreItemsMeta> catalogue = Utils.GetStoreItems(gender);
            List<StoreItemsMeta> entries = new List<StoreItemsMeta>();
            foreach (StoreItemsMeta item in items)
            {
                StoreItemsMeta found = null;
                foreach (StoreItemsMeta entry in catalogue)
                {
                    if (entry.ItemId == item.ItemId)
                    {
                        found = entry;
                        break;
                    }
                }
                entries.Add(found != null ? found : Utils.GetItemById(item.ItemId));
            }
            return entries;
        }

        /// <summary>
        /// The items the player may have: a rank at least the item's and every prerequisite
        /// achievement; the others go to notValid. The price is left to the dialog, which disables
        /// OK when the valid total exceeds the balance.
        /// </summary>
        internal static List<StoreItemsMeta> SplitPurchase(List<StoreItemsMeta> items, int rank, List<int> achievements, out List<StoreItemsMeta> notValid)
        {
            List<StoreItemsMeta> valid = new List<StoreItemsMeta>();
            notValid = new List<StoreItemsMeta>();
            foreach (StoreItemsMeta item in items)
            {
                bool canHave = Convert.ToInt32(item.Rank) <= rank;
                if (item.Achievements != null)
                {
                    foreach (int achievementId in item.Achievements.Keys)
                        canHave &= achievements.Contains(achievementId);
                }
                (canHave ? valid : notValid).Add(item);
            }
            return valid;
        }

        #endregion

        #region Character page

        /// <summary>
        /// Rendering starts once the page has put the saved look on its view (onPageReady).
        /// </summary>
        private void ShowCharacterPage()
        {
            characterPage = new CharacterPage();
            characterPage.OwnedItems = Utils.GetInventoryItems();
            characterPage.Crystals = crystals;
            characterPage.Rank = UserDataRoot.GetAttribute("rank");
            characterPage.CharacterName = characterName;
            characterPage.CharacterImage = CharacterFace;
            characterPage.onLobbyRequest += OnCharacterPageLobbyRequest;
            characterPage.onExitRequest += CloseApplication;
            characterPage.onPageReady += new CharacterPage.PageReady(OnCharacterPageReady);
            ShowScreen(characterPage, false);
            characterPage.InitCharPage();
        }

        private void OnCharacterPageReady()
        {
            render3D = true;
        }

        private void OnCharacterPageLobbyRequest(List<string> selectedItems)
        {
            bool saved = webService.UpdateCharLook(token, BuildCharInfoXml(Utils.GetplayerDataDictionary(), selectedItems));
            if (saved)
            {
                Utils.UpdateUserData(selectedItems.ConvertAll(Convert.ToInt32));
            }
            characterPage.ClearItems();
            characterPage = null;
            ShowHub();
            if (!saved)
            {
                ShowMessage("Your new look could not be saved.", "Character");
            }
        }

        /// <summary>
        /// &lt;CharInfo type hair face torso legs glider background/&gt; of the character's parts
        /// (Utils.GetplayerDataDictionary), each selected item id replacing the part of its type.
        /// </summary>
        internal static string BuildCharInfoXml(Dictionary<string, int> charData, List<string> selectedItems)
        {
            Dictionary<string, int> parts = new Dictionary<string, int>(charData);
            foreach (string id in selectedItems)
            {
                int itemId = Convert.ToInt32(id);
                parts[Utils.GetItemById(itemId).ItemType] = itemId;
            }
            XmlElement charInfo = new XmlDocument().CreateElement("CharInfo");
            foreach (KeyValuePair<string, int> part in parts)
            {
                charInfo.SetAttribute(part.Key == Const.CHAR_PARAMS.Character.ToString() ? "type" : part.Key.ToLower(), part.Value.ToString());
            }
            return charInfo.OuterXml;
        }

        #endregion

        #region User data

        /// <summary>The UserData element of the document loaded at sign-in (crystals, rank).</summary>
        private static XmlElement UserDataRoot
        {
            get { return (XmlElement)Utils.GetCharInfoNode().ParentNode; }
        }

        #endregion
    }
}
