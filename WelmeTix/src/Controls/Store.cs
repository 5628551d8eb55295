/*
 * Runs the store screen: a header showing name, image and crystal balance, a list of items for
 * sale, a preview of the character wearing tried-on items, and a navigation bar. The host sets
 * OwnedItems, Crystals and Achievements before calling InitStore. InitStore hands these to
 * storeItemsContainer and creates the 3D character view whose id every later RealmClient call
 * uses; ClearItems removes that view. Events from the item list and the preview panel are routed
 * through here. A try-on swaps a body part on the view, and buy requests are wrapped in a list and
 * raised as onBuyItemsRequest. The isDialogActive flag blocks most input once a buy request, or a
 * lobby request with items in the cart, has gone out, until the host clears it through
 * ActiveDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using TalsaTo;

namespace WelmeTix.Controls
{
    public partial class Store : UserControl
    {
        #region Events Definitions

        internal delegate void TryOnItemRequest();
        internal event TryOnItemRequest onTryonItemRequest;

        internal delegate void BuyItemsRequest(List<StoreItemsMeta> itemsToBuy);
        internal event BuyItemsRequest onBuyItemsRequest;

        internal delegate void LobbyRequest(Boolean hasItemInShoppingCart);
        internal event LobbyRequest onLobbyRequest;

        internal delegate void ExitRequest();
        internal event ExitRequest onExitRequest;



        #endregion


        /// <summary>
        /// Holds the id returned by RealmClient.CreateCharacterView in InitStore. It is meaningful
        /// only between InitStore and ClearItems, because every ReplaceBodyPart and
        /// RemoveCharacterView call here passes it.
        /// </summary>
        private int charViewId;
        private int crystals;
        private String gender;
        /// <summary>
        /// Set to true by RaiseBuyEvent, and by a lobby click while items are pending. It goes back
        /// to false only through the ActiveDialog setter. While it is true, scroll, part switch,
        /// try-on, reset, exit and lobby input are ignored.
        /// </summary>
        private Boolean isDialogActive;
        private List<int> achievements = new List<int>(); 
        /// <summary>
        /// Maps part names, written as Const.CHAR_PARAMS names, to ids of the character's saved
        /// parts. The "Character" entry is an index into the character list, and the reset handler
        /// restores parts from this map.
        /// </summary>
        private Dictionary<String, int> charData = new Dictionary<String, int>();
        /// <summary>
        /// Stays null until the host sets OwnedItems. InitStore and SetDefaultItems both read it.
        /// </summary>
        private List<int> ownedItems;
        private String rank;

        private List<StoreItemsMeta> storeItems;

        #region C'tor

        public Store()
        {
            InitializeComponent();
            ReduceFlickering();
            // This switches the preview panel into its store display mode before any items reach
            // it.
            charItemOnDisplayControl.DisplayViewType = Const.ITEMS_DISPLAY_TYPE.STORE;

            RegisterToEvents();
            SetNavBarButtonsLayout();
            SetDefaultImages();
        }



        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("General", "gui_bg.jpg");
        }



        #endregion

        #region Private Functions


        private void SetNavBarButtonsLayout()
        {
            this.navBar.AddButton(Const.NAVBAR_BUTTONS.LOBBY);
        }


        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }


        private void RegisterToEvents()
        {
            this.navBar.btnLobby.Click += new EventHandler(this.btnLobby_Click);
            this.navBar.btnExit.Click += new EventHandler(this.btnExit_Click);

            this.storeItemsContainer.onTryOnItemRequest += new StoreItemsContainer.TryIOnItemRequest(storeItemsContainer_onTryOnItemRequest);
            this.storeItemsContainer.onBuyRequest += new StoreItemsContainer.BuyRequest(this.storeItemsContainer_onBuyRequest);
            this.storeItemsContainer.onSwitchPartView += new StoreItemsContainer.SwitchPartView(this.storeItemsContainer_onSwitchPartView);
            this.storeItemsContainer.onScrollRequest += new StoreItemsContainer.ScrollRequest(this.storeItemsContainer_onScrollRequest);
            this.storeItemsContainer.onChangeTryOnItemStatus += new StoreItemsContainer.ChangeTryOnItemStatus(storeItemsContainer_onChangeTryOnItemStatus);


            // A single-item buy from the preview panel uses the same handler as the item list.
            // Both pass id, type, name and price, and both are wrapped in a list the same way.
            this.charItemOnDisplayControl.onBuyRequest += new CharItemOnDisplayControl.BuyRequest(storeItemsContainer_onBuyRequest);
            this.charItemOnDisplayControl.onBuyAllRequest += new CharItemOnDisplayControl.BuyAllRequest(charItemOnDisplayControl_onBuyAllRequest);
            this.charItemOnDisplayControl.onRestRequest += new CharItemOnDisplayControl.ResetRequest(charItemOnDisplayControl_onResetRequest);
        }




        /// <summary>
        /// At most one purchase request goes out until the host sets ActiveDialog back to false.
        /// The flag is set before the event is raised, so the host must clear it when its dialog
        /// ends, or scrolling, try-on and navigation stay blocked.
        /// </summary>
        private void RaiseBuyEvent(List<StoreItemsMeta> itemsTobuy)
        {
            if (!this.ActiveDialog)
            {
                this.ActiveDialog = true;
                if (null != this.onBuyItemsRequest)
                {
                    this.onBuyItemsRequest(itemsTobuy);
                }
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Gender must be known before StoreItems is first read, because StoreItems caches its list
        /// by gender. The character entry is picked by the index stored under "Character": if
        /// player data maps Character to 2, the third entry's Gender and FilePath are used.
        /// </summary>
        internal void InitStore()
        {
            List<CharacterMetaData> charDataFromXml = Utils.GetCharacters();
            charData = Utils.GetplayerDataDictionary();
            gender = (charDataFromXml[charData[Const.CHAR_PARAMS.Character.ToString()]].Gender);

            Dictionary<String, String> charParts = Utils.GetCurrentParts(charData);

            // OwnedItems, Crystals and Achievements must already be set by the host, since they
            // are passed on here as they stand.
            storeItemsContainer.Init(OwnedItems, Crystals, StoreItems, Achievements);
            // The character view is drawn into the native window handle of the preview panel. Its
            // id is kept both here and on the panel.
            charViewId = this.charItemOnDisplayControl.pnlCharacter.CharacterViewID = RealmClient.CreateCharacterView(this.charItemOnDisplayControl.pnlCharacter.displayCharacterPanel.Handle, charDataFromXml[charData[Const.CHAR_PARAMS.Character.ToString()]].FilePath, charParts);
        }


        /// <summary>
        /// Makes the given items the character's new saved parts. It updates charData so that reset
        /// restores them, swaps each part on the view, and passes ids missing from ownedItems to
        /// the container as newly bought. For example, items 5 and 9 with only 5 owned leads to
        /// AddBoughtItemsToInventory([9]).
        /// </summary>
        internal void SetDefaultItems(List<StoreItemsMeta> newDefaultItems)
        {
            List<int> newUnownedItems = new List<int>();

            foreach (StoreItemsMeta itemMetaData in newDefaultItems)
            {
                StoreItemsMeta storeItem = Utils.GetItemById(itemMetaData.ItemId);

                // The charData key comes from the incoming item's type, while the part swapped on
                // the view uses the type and file path looked up by id.
                charData[itemMetaData.ItemType] = itemMetaData.ItemId;

                RealmClient.ReplaceBodyPart(this.charViewId, storeItem.ItemType, storeItem.FilePath);


                if (!ownedItems.Contains(itemMetaData.ItemId))
                {
                    newUnownedItems.Add(itemMetaData.ItemId);
                }
            }

            storeItemsContainer.AddBoughtItemsToInventory(newUnownedItems);
        }




        /// <summary>
        /// After the view is removed, charViewId still holds the old id, so InitStore must run
        /// again before any call that uses the view.
        /// </summary>
        internal void ClearItems()
        {

            RealmClient.RemoveCharacterView(charViewId);
            storeItemsContainer.Clear3D();
            storeItemsContainer.ClearPandingItems();
            charItemOnDisplayControl.ClearPandingItems();
        }


        #endregion

        #region Properties


        /// <summary>
        /// The list is loaded on first read using the gender set at that moment, and later reads
        /// return that same list.
        /// </summary>
        private List<StoreItemsMeta> StoreItems
        {
            get
            {
                if (null == this.storeItems)
                {
                    this.storeItems = Utils.GetStoreItems(gender);
                }
                return this.storeItems;
            }
        }

        internal List<int> OwnedItems
        {
            get { return ownedItems; }
            set { ownedItems = value; }
        }

        /// <summary>
        /// Setting the balance pushes it to the item list, asks the list to recompute item status,
        /// and shows it in the header. A value of 150 is displayed as "150".
        /// </summary>
        internal int Crystals
        {
            get { return crystals; }
            set
            {
                crystals = value;
                // The getter is read after the field was assigned, so the container gets the new
                // value.
                this.storeItemsContainer.Crystals = this.Crystals;
                this.storeItemsContainer.UpdateItemsStatus();
                this.headerPanel1.CrystalBalance = value.ToString();
            }
        }

        internal String Rank
        {
            get { return rank; }
            set
            {
                rank = value;

            }
        }

        internal List<int> Achievements
        {
            get { return achievements; }
            set { achievements = value; }
        }

        internal String CharacterName
        {
            set
            {
                this.headerPanel1.NameDisplay = value;
            }
        }

        internal Image CharacterImage
        {
            set
            {
                this.headerPanel1.CharacterImage = value;
            }
        }

        internal int CharViewId
        {
            get { return charViewId; }
        }

        internal bool ActiveDialog
        {
            get { return isDialogActive; }
            set
            {
                this.isDialogActive = value;
            }
        }
        #endregion




        #region storeItemsContainer EventHandling

        private void storeItemsContainer_onChangeTryOnItemStatus(Const.CHAR_PARAMS bodyPart, Const.STORE_STATUS status)
        {
            this.charItemOnDisplayControl.ChangeItemStatus(bodyPart, status);
        }

        /// <summary>
        /// Switching part views is ignored while a dialog is active.
        /// </summary>
        private void storeItemsContainer_onSwitchPartView(Const.CHAR_PARAMS partType)
        {
            if (!this.ActiveDialog)
            {
                this.storeItemsContainer.SwitchToPartView(partType);
            }
        }

        private void storeItemsContainer_onScrollRequest(String scrollDirection)
        {

            if (!this.ActiveDialog)
            {
                // Any string other than "prev" scrolls forward.
                if (scrollDirection == "prev")
                {
                    this.storeItemsContainer.ShowPrevItem();
                }
                else
                {
                    this.storeItemsContainer.ShowNextItem();
                }
            }
        }

        private void storeItemsContainer_onTryOnItemRequest(StoreItemsMeta itemMetaData, Const.STORE_STATUS status)
        {
            if (null != this.onTryonItemRequest)
            {
                // This event is raised before the dialog check, so it fires even when the try-on
                // itself is then ignored.
                this.onTryonItemRequest();
            }
            if (!isDialogActive)
            {
                // Only these four types update a slot in the preview panel. An item of any other
                // type still has its body part replaced on the character view below.
                switch (itemMetaData.ItemType)
                {
                    case "Hair":
                        this.charItemOnDisplayControl.SetHairDisplay(itemMetaData, status);
                        break;
                    case "Torso":
                        this.charItemOnDisplayControl.SetTorsoDisplay(itemMetaData, status);
                        break;
                    case "Legs":
                        this.charItemOnDisplayControl.SetLegsDisplay(itemMetaData, status);
                        break;
                    case "Glider":
                        this.charItemOnDisplayControl.SetSliderDisplay(itemMetaData, status);
                        break;
                }


                RealmClient.ReplaceBodyPart(this.charViewId, itemMetaData.ItemType, itemMetaData.FilePath);
            }

        }

        private void storeItemsContainer_onBuyRequest(int itemId, String itemType, String itemName, int price)
        {
            // A single item is wrapped in a one-element list so that single buys and buy-all both
            // pass through RaiseBuyEvent's dialog guard. Only price, type, id and name are filled
            // in.
            List<StoreItemsMeta> itemsTobuy = new List<StoreItemsMeta>(1);
            StoreItemsMeta itemMetadata = new StoreItemsMeta();
            itemMetadata.Crystals = price;
            itemMetadata.ItemType = itemType;
            itemMetadata.ItemId = itemId;
            itemMetadata.ItemName = itemName;

            itemsTobuy.Add(itemMetadata);

            RaiseBuyEvent(itemsTobuy);
        }

        #endregion

        #region charItemOnDisplayControl EventHandling

        private void charItemOnDisplayControl_onBuyAllRequest(List<StoreItemsMeta> itemsToBuy)
        {
            RaiseBuyEvent(itemsToBuy);
        }

        private void charItemOnDisplayControl_onResetRequest(Const.CHAR_PARAMS bodyPart)
        {
            if (!isDialogActive)
            {

                // For All, the pending items are cleared and every saved part in charData is
                // applied again. For one part, such as Torso, that slot is reset and the item
                // whose id is stored under "Torso" is put back on the view.
                if (bodyPart == Const.CHAR_PARAMS.All)
                {
                    this.charItemOnDisplayControl.ClearPandingItems();
                    Dictionary<String, String> charStyle = Utils.GetCurrentParts(charData);
                    foreach (KeyValuePair<String, String> entry in charStyle)
                    {
                        RealmClient.ReplaceBodyPart(this.charViewId, entry.Key, entry.Value);
                    }
                }
                else
                {
                    this.charItemOnDisplayControl.ResetItem(bodyPart);
                    StoreItemsMeta storeItem = Utils.GetItemById(this.charData[bodyPart.ToString()]);
                    RealmClient.ReplaceBodyPart(this.charViewId, storeItem.ItemType, storeItem.FilePath);
                }
            }
        }

        #endregion

        #region NavBar EventHandling

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Exit is ignored while a dialog is active, or if nothing is subscribed.
            if ((!isDialogActive) && (null != this.onExitRequest))
            {
                this.onExitRequest();
            }
        }


        private void btnLobby_Click(object sender, System.EventArgs e)
        {
            if ((!isDialogActive) && (null != this.onLobbyRequest))
            {
                Boolean hasItemInShoppingCart = this.charItemOnDisplayControl.HasPandingItems;
                // Only a cart with pending items sets the dialog flag, so the store blocks input
                // while the host handles them. An empty cart leaves the flag unchanged.
                if (hasItemInShoppingCart)
                {
                    this.isDialogActive = true;
                }

                this.onLobbyRequest(hasItemInShoppingCart);
            }
        }




        #endregion
    }


}
