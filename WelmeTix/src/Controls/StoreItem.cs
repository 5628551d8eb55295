/*
 * Shows one store item as a row with a picture, a name, a crystal price and either a buy link or a
 * status image, and reports user actions through two events. The owner fills in the item data
 * through the properties, and Status also switches between the buy link and the status image.
 * Clicking the buy link raises onBuyRequest. Clicking the row or most of its children raises
 * onTryOnItemRequest with a StoreItemsMeta built from the current values.
 */
namespace WelmeTix.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using TalsaTo;

    sealed public partial class StoreItem : UserControl
    {

        #region delegates & events

        internal delegate void BuyRequest(int itemId, string itemType, string itemName, int price);
        internal delegate void TryIOnItemRequest(StoreItemsMeta itemMetaData, Const.STORE_STATUS status);

        internal event BuyRequest onBuyRequest;
        internal event TryIOnItemRequest onTryOnItemRequest;
        #endregion

        #region variables
        /// <summary>
        /// The item name is kept only in lblItemName.Text. The price is kept both here and, through
        /// the Price setter, as label text.
        /// </summary>
        int id;
        int viewerId;
        string itemType;
        Dictionary<int, string> PreRequisitesList;
        int price;
        Const.STORE_STATUS status;
        string filePath;
        #endregion

        #region constructor

        public StoreItem(bool isCharManagmentDisplay)
        {
            InitializeComponent();

            ReduceFlickering();

            // A character-management row hides the buy link and the status image, but a later
            // Status assignment sets their visibility again.
            if (isCharManagmentDisplay)
            {
                btnBuy.Visible = false;
                statusImage.Visible = false;
            }
            // Clears the designer's line-break text so that only the assigned image shows in the
            // link.
            btnBuy.Text = "";

            SetDefaultImages();
        }
        #endregion

        #region private methods
        private void SetDefaultImages()
        {
            lineSepratorImage.Image = Utils.GetImage("Store", "separation_line.png");
            ItemPictureBoxBG.Image = Utils.GetImage("Store", "avatar_placeholder.png");
            lblCrystalIcon.BorderStyle = BorderStyle.None;
            lblCrystalIcon.BackgroundImage = Utils.GetImage("Store", "crystal_icon_light.png");
        }

        private void ReduceFlickering()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void RaiseTryOnItemEvent()
        {
            // The metadata is built only when there is a subscriber. Values are read at click
            // time, so property changes made after creation are carried.
            if (onTryOnItemRequest != null)
            {
                StoreItemsMeta meta = new StoreItemsMeta();
                meta.ItemId = this.Id;
                meta.ItemType = this.ItemType;
                meta.ItemName = this.ItemName;
                // Prerequisites are sent as Achievements and the price as Crystals.
                meta.Achievements = this.PreRequisites;
                meta.Crystals = this.price;
                meta.FilePath = this.filePath;

                onTryOnItemRequest(meta, this.Status);
            }
        }
        #endregion

        #region public methods

        internal int ViewerID
        {
            get
            {
                return this.viewerId;
            }
            set
            {
                this.viewerId = value;
            }
        }

        internal string ItemName
        {
            get
            {
                // Reads the label back, so a name that was never set yields the designer's "name".
                return this.lblItemName.Text;
            }
            set
            {
                lblItemName.Text = value;
            }
        }

        /// <summary>
        /// Gives the owner direct access to the designer's display panel.
        /// </summary>
        internal Panel ItemDisplayPanel
        {
            get
            {
                return this.itemDisplayPanel;
            }
        }

        internal int Price
        {
            get
            {
                return this.price;
            }
            set
            {
                // Keeps the number and its displayed text in step; 250 shows as "250".
                this.price = value;
                lblItemPrice.Text = value.ToString();
            }
        }

        internal Dictionary<int, string> PreRequisites
        {
            get
            {
                return this.PreRequisitesList;
            }
            set
            {
                this.PreRequisitesList = value;
            }
        }

        internal Const.STORE_STATUS Status
        {
            get
            {
                return status;
            }
            set
            {
                this.status = value;
                // CAN_BUY shows the buy link at its resting image. CANT_BUY and OWNED show the
                // matching status image in its place. Any other value only updates the stored
                // status.
                switch (value)
                {
                    case Const.STORE_STATUS.CAN_BUY:
                        btnBuy.Image = Utils.GetImage("Store", "items_buy_up.png");
                        btnBuy.Visible = true;
                        statusImage.Visible = false;
                        break;

                    case Const.STORE_STATUS.CANT_BUY:
                        statusImage.Image = Utils.GetImage("Store", "cant_buy.png");
                        btnBuy.Visible = false;
                        statusImage.Visible = true;
                        break;

                    case Const.STORE_STATUS.OWNED:
                        statusImage.Image = Utils.GetImage("Store", "owned.png");
                        statusImage.Visible = true;
                        btnBuy.Visible = false;
                        break;
                }
            }
        }

        internal int Id
        {
            get
            {
                return id;
            }
            set
            {
                this.id = value;
            }
        }

        public string ItemType
        {
            get
            {
                return this.itemType;
            }
            set
            {
                this.itemType = value;
            }
        }

        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        #endregion

        #region UI events

        private void btnBuy_Click(object sender, EventArgs e)
        {
            // With no subscriber the click is ignored. The link is not wired to StoreItem_Click,
            // so it never also requests a try-on.
            if (onBuyRequest != null)
                onBuyRequest(Id, ItemType, ItemName, Price);
        }
        
        private void btnBuy_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed, hover and resting images follow the mouse state, and both leaving and
            // releasing restore the resting image.
            btnBuy.Image = Utils.GetImage("Store", "items_buy_pressed.png");
        }

        private void btnBuy_MouseEnter(object sender, EventArgs e)
        {
            btnBuy.Image = Utils.GetImage("Store", "items_buy_over.png");
        }

        private void btnBuy_MouseLeave(object sender, EventArgs e)
        {
            btnBuy.Image = Utils.GetImage("Store", "items_buy_up.png");
        }

        private void btnBuy_MouseUp(object sender, MouseEventArgs e)
        {
            btnBuy.Image = Utils.GetImage("Store", "items_buy_up.png");
        }

        private void StoreItem_Click(object sender, EventArgs e)
        {
            // Wired to the control itself, its labels, the display panel and the picture boxes
            // except the separator, so a click anywhere other than the buy link or the separator
            // requests a try-on.
            RaiseTryOnItemEvent();
        }
        #endregion
    }
}
