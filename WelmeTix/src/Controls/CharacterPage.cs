/*
 * Shows the player's character in a 3D view beside a store list, lets items be tried on, and
 * reports navigation to its host through events. InitCharPage reads the player data, creates the
 * character view inside the display panel's window, and puts on the saved hair, torso, legs and
 * glider through the same try-on handler the store uses. The try-on and reset handlers both send
 * the change to RealmClient using the stored view id, so InitCharPage must run before either
 * handler fires. ClearItems removes that view again. OwnedItems must be set before InitCharPage,
 * which passes it to the store.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Collections.Generic;

namespace WelmeTix.Controls
{
    public class CharacterPage : UserControl
    {
        #region defenition
        
        /// <summary>
        /// Signatures of the events the page raises to its host.
        /// </summary>
        internal delegate void TryOnItemRequest();
        internal delegate void LobbyRequest(List<string> selectedItems);
        internal delegate void ExitRequest();
        internal delegate void PageReady();
        System.ComponentModel.IContainer components;
        NavBar navBar;
        HeaderPanel headerPanel1;
        StoreItemsContainer storeItemsContainer;
        CharItemOnDisplayControl charItemOnDisplayControl;
        /// <summary>
        /// Player data keyed by CHAR_PARAMS names: the Character value is an index into the
        /// character list, and the Hair, Torso, Legs and Glider values are item ids; replaced in
        /// InitCharPage.
        /// </summary>
        Dictionary<string,int> charData = new Dictionary<string,int>();
        int crystals;
        List<int> ownedItems;
        string rank;
        string gender;
        /// <summary>
        /// Id returned by CreateCharacterView; every ReplaceBodyPart call and RemoveCharacterView
        /// use it.
        /// </summary>
        int charViewId;

        #endregion

        #region ctor

        public CharacterPage()
        {
            // Must run first, since every later step reads the child controls created here.
            InitializeComponent();
            ReduceFlickering();
            SetDefaultImages();
            this.charItemOnDisplayControl.DisplayViewType = Const.ITEMS_DISPLAY_TYPE.CHARACTER_PAGE;
            RegisterToEvents();
            SetNavBarButtonsLayout();
            
        }


        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("General", "gui_bg.jpg");
        }

        private void SetNavBarButtonsLayout()
        {
            this.navBar.AddButton(Const.NAVBAR_BUTTONS.LOBBY);
        }

        private void ReduceFlickering()
        {
            // Painting happens only in WM_PAINT and through a back buffer, so the background image
            // is not drawn separately and does not flash.
            SetStyle(ControlStyles.UserPaint |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void RegisterToEvents()
        {
            this.navBar.btnLobby.Click += new EventHandler(btnLobby_Click);
            this.navBar.btnExit.Click += new EventHandler(btnExit_Click);
            this.storeItemsContainer.onTryOnItemRequest += new StoreItemsContainer.TryIOnItemRequest(storeItemsContainer_onTryOnItemRequest);
            this.storeItemsContainer.onSwitchPartView += new StoreItemsContainer.SwitchPartView(storeItemsContainer_onSwitchPartView);
            this.storeItemsContainer.onScrollRequest += new StoreItemsContainer.ScrollRequest(storeItemsContainer_onScrollRequest);
            // A reset from the display control restores the saved parts from charData.
            this.charItemOnDisplayControl.onRestRequest += new CharItemOnDisplayControl.ResetRequest(charItemOnDisplayControl_onResetRequest);
        }


        internal void InitCharPage()
        {
            List<CharacterMetaData> availableCharacters = Utils.GetCharacters();
            this.charData = Utils.GetplayerDataDictionary();
            // The Character value indexes the list from GetCharacters, so a missing key throws
            // KeyNotFoundException and a bad index throws ArgumentOutOfRangeException.
            this.gender = availableCharacters[this.charData[Const.CHAR_PARAMS.Character.ToString()]].Gender;


            Dictionary<string, string> characterCurrentparts = Utils.GetCurrentParts(this.charData);
            // OwnedItems is read here and is null unless the host set it beforehand.
            this.storeItemsContainer.Init(this.OwnedItems);
            // The chained assignment stores one id in both the panel and charViewId; the view
            // renders into the panel's window handle.
            charViewId = this.charItemOnDisplayControl.pnlCharacter.CharacterViewID = RealmClient.CreateCharacterView(
                this.charItemOnDisplayControl.pnlCharacter.displayCharacterPanel.Handle,
                availableCharacters[this.charData[Const.CHAR_PARAMS.Character.ToString()]].FilePath,
                characterCurrentparts
            );

            // Each saved item goes through the try-on handler with OWNED status, which updates the
            // display control and replaces the part in the 3D view; onTryonItemRequest is raised
            // once for each of the four items.
            StoreItemsMeta item = Utils.GetItemById(charData[Const.CHAR_PARAMS.Hair.ToString()]);
            this.storeItemsContainer_onTryOnItemRequest(item, Const.STORE_STATUS.OWNED);
            item = Utils.GetItemById(charData[Const.CHAR_PARAMS.Torso.ToString()]);
            this.storeItemsContainer_onTryOnItemRequest(item, Const.STORE_STATUS.OWNED);
            item = Utils.GetItemById(charData[Const.CHAR_PARAMS.Legs.ToString()]);
            this.storeItemsContainer_onTryOnItemRequest(item, Const.STORE_STATUS.OWNED);
            item = Utils.GetItemById(charData[Const.CHAR_PARAMS.Glider.ToString()]);
            this.storeItemsContainer_onTryOnItemRequest(item, Const.STORE_STATUS.OWNED);
            // Unlike the other events, this one is invoked without a null check, so the host
            // subscribes before calling InitCharPage.
            this.onPageReady();
        }

        internal void ClearItems()
        {
            // Removes the 3D view and then clears pending items in both child controls; charViewId
            // keeps its old value until the next InitCharPage.
            RealmClient.RemoveCharacterView(charViewId);
            this.storeItemsContainer.Clear3D();
            this.storeItemsContainer.ClearPandingItems();
            this.charItemOnDisplayControl.ClearPandingItems();
        }

        internal List<int> OwnedItems
        {
            get { return ownedItems; }
            set { ownedItems = value; }
        }

        internal int Crystals
        {
            get { return crystals; }
            set
            {
                this.crystals = value;
                // The header shows the balance as decimal text, for example 250 becomes "250".
                this.headerPanel1.CrystalBalance = value.ToString();
            }
        }

        internal string Rank
        {
            get { return rank; }
            set { rank = value; }
        }

        public string CharacterName
        {
            set
            {
                this.headerPanel1.NameDisplay = value;
            }
        }

        public Image CharacterImage
        {
            set
            {
                this.headerPanel1.CharacterImage = value;
            }
        }

        public int CharViewID
        {
            get { return charViewId; }
        }
        internal event TryOnItemRequest onTryonItemRequest;
        internal event LobbyRequest onLobbyRequest;
        internal event ExitRequest onExitRequest;
        internal event PageReady onPageReady;
        #endregion defenition

        #region WidowsGenericCode
        protected override void Dispose( bool disposing )
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if( disposing && (components != null) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.navBar = new WelmeTix.Controls.NavBar();
            this.headerPanel1 = new WelmeTix.Controls.HeaderPanel();
            this.storeItemsContainer = new WelmeTix.Controls.StoreItemsContainer();
            this.charItemOnDisplayControl = new WelmeTix.Controls.CharItemOnDisplayControl();
            this.SuspendLayout();
            // 
            // navBar
            // 
            this.navBar.BackColor = System.Drawing.Color.Transparent;
            this.navBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.navBar.Location = new System.Drawing.Point( 8, 715 );
            this.navBar.Margin = new System.Windows.Forms.Padding( 0 );
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size( 1009, 59 );
            this.navBar.TabIndex = 10;
            // 
            // headerPanel1
            // 
            this.headerPanel1.BackColor = System.Drawing.Color.Transparent;
            this.headerPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.headerPanel1.Location = new System.Drawing.Point( 7, 13 );
            this.headerPanel1.Margin = new System.Windows.Forms.Padding( 0 );
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.Size = new System.Drawing.Size( 1009, 72 );
            this.headerPanel1.TabIndex = 9;
            // 
            // storeItemsContainer
            // 
            this.storeItemsContainer.BackColor = System.Drawing.Color.Transparent;
            this.storeItemsContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.storeItemsContainer.Location = new System.Drawing.Point( 621, 98 );
            this.storeItemsContainer.Margin = new System.Windows.Forms.Padding( 0 );
            this.storeItemsContainer.Name = "storeItemsContainer";
            this.storeItemsContainer.Size = new System.Drawing.Size( 397, 611 );
            this.storeItemsContainer.TabIndex = 8;
            // 
            // charItemOnDisplayControl
            // 
            this.charItemOnDisplayControl.BackColor = System.Drawing.Color.Transparent;
            this.charItemOnDisplayControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.charItemOnDisplayControl.Location = new System.Drawing.Point( 10, 98 );
            this.charItemOnDisplayControl.Margin = new System.Windows.Forms.Padding( 0 );
            this.charItemOnDisplayControl.Name = "charItemOnDisplayControl";
            this.charItemOnDisplayControl.Size = new System.Drawing.Size( 612, 610 );
            this.charItemOnDisplayControl.TabIndex = 11;
            // 
            // CharacterPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add( this.navBar );
            this.Controls.Add( this.headerPanel1 );
            this.Controls.Add( this.storeItemsContainer );
            this.Controls.Add( this.charItemOnDisplayControl );
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding( 0 );
            this.Name = "CharacterPage";
            this.Size = new System.Drawing.Size( 1024, 768 );
            this.ResumeLayout( false );
        }
        #endregion WidowsGenericCode

        #region onEvents

        void storeItemsContainer_onSwitchPartView(Const.CHAR_PARAMS partType)
        {
            this.storeItemsContainer.SwitchToPartView(partType);
        }

        private void storeItemsContainer_onScrollRequest(string scrollDirection)
        {
            // Only the exact string "prev" steps back; any other value, including null, steps
            // forward.
            if(scrollDirection == "prev")
            {
                storeItemsContainer.ShowPrevItem();
            }
            else
            {
                storeItemsContainer.ShowNextItem();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (onExitRequest != null)
            {
                onExitRequest();
            }
        }

        private void btnLobby_Click(object sender, EventArgs e)
        {
            // The selection is read before the subscriber check, so GetSelectedItems runs even
            // with no listener.
            List<string> items = this.charItemOnDisplayControl.GetSelectedItems();
            if (onLobbyRequest != null)
            {

                this.onLobbyRequest(items);
            }

        }
        void storeItemsContainer_onTryOnItemRequest(StoreItemsMeta itemMetaData, Const.STORE_STATUS status)
        {
            if (this.onTryonItemRequest != null)
            {
                this.onTryonItemRequest();
            }

            // ItemType picks which display slot to update; "Glider" goes to SetSliderDisplay. For
            // any other type no slot is updated, but the part is still replaced below.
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
            // Runs for every item, whatever its type or status.
            RealmClient.ReplaceBodyPart(this.charViewId, itemMetaData.ItemType, itemMetaData.FilePath);
        }

        void charItemOnDisplayControl_onResetRequest(Const.CHAR_PARAMS bodyPart)
        {
            // All re-applies every saved part from GetCurrentParts. Any other part looks up its
            // own item id; for example, Torso reads charData["Torso"] and replaces that item's
            // type with its file path.
            if(bodyPart == Const.CHAR_PARAMS.All)
            {
                Dictionary<string, string> parts = Utils.GetCurrentParts(this.charData);
                foreach(KeyValuePair<string,string> part in parts)
                {
                    RealmClient.ReplaceBodyPart(this.charViewId, part.Key, part.Value);
                }
            }
            else
            {
                StoreItemsMeta item = Utils.GetItemById(charData[bodyPart.ToString()]);
                RealmClient.ReplaceBodyPart(this.charViewId, item.ItemType, item.FilePath);
            }
        }


        #endregion onEvents
    }
}
