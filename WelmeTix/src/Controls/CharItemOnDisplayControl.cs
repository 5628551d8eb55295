using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    /// <summary>
    /// The character preview and a slot per outfit part (Hair, Torso, Legs, Glider) naming the
    /// item shown on it. A shown item that is not owned is pending: it is in the cart, with its
    /// price and, in the store, a Buy button.
    /// </summary>
    public class CharItemOnDisplayControl : UserControl
    {
        #region Events Definitions

        internal delegate void BuyRequest(int itemId, String itemType, String itemName, int price);
        internal event BuyRequest onBuyRequest;

        internal delegate void BuyAllRequest(List<StoreItemsMeta> itemsToBuy);
        internal event BuyAllRequest onBuyAllRequest;

        /// <summary>
        /// Raised with the slot's part, or with All by Reset All.
        /// </summary>
        internal delegate void ResetRequest(Const.CHAR_PARAMS bodyPart);
        internal event ResetRequest onRestRequest;

        #endregion

        private sealed class ItemSlot
        {
            internal PictureBox PartIcon;
            internal Label ItemName;
            internal PictureBox ItemImage;
            internal Label Status;
            internal Label Price;
            internal Button Buy;
            internal Button Reset;
        }

        private static readonly Const.CHAR_PARAMS[] SLOTS = { Const.CHAR_PARAMS.Hair, Const.CHAR_PARAMS.Torso, Const.CHAR_PARAMS.Legs, Const.CHAR_PARAMS.Glider };
        /// <summary>
        /// Part icons, as PurchaseConfirmControl shows them, in SLOTS order.
        /// </summary>
        private static readonly String[] SLOT_ICONS = { "face.png", "body.png", "legs.png", "slider.png" };

        internal Character3DDisplay pnlCharacter;
        private Button btnResetAll;
        private Button btnBuyAll;
        private Dictionary<Const.CHAR_PARAMS, ItemSlot> slots = new Dictionary<Const.CHAR_PARAMS, ItemSlot>();

        private Const.ITEMS_DISPLAY_TYPE displayViewType = Const.ITEMS_DISPLAY_TYPE.STORE;
        private Dictionary<Const.CHAR_PARAMS, StoreItemsMeta> shownItems = new Dictionary<Const.CHAR_PARAMS, StoreItemsMeta>();
        /// <summary>
        /// The status (CAN_BUY or CANT_BUY) of each slot's pending item.
        /// </summary>
        private Dictionary<Const.CHAR_PARAMS, Const.STORE_STATUS> pendingItems = new Dictionary<Const.CHAR_PARAMS, Const.STORE_STATUS>();

        #region C'tor

        public CharItemOnDisplayControl()
        {
            InitializeComponent();
            ReduceFlickering();
            SetDefaultImages();
            RefreshDisplay();
        }

        private void InitializeComponent()
        {
            this.pnlCharacter = new Character3DDisplay();
            this.btnResetAll = Utils.NewImageButton("btnResetAll", 405, 500, 98, 40);
            this.btnBuyAll = Utils.NewImageButton("btnBuyAll", 509, 500, 98, 40);
            this.SuspendLayout();

            this.pnlCharacter.BackColor = Color.Transparent;
            this.pnlCharacter.Location = new Point(0, 0);
            this.pnlCharacter.Margin = new Padding(0);
            this.pnlCharacter.Name = "pnlCharacter";
            this.pnlCharacter.Size = new Size(400, 610);

            for (int i = 0; i < SLOTS.Length; i++)
            {
                this.Controls.Add(CreateSlot(SLOTS[i], new Point(405, i * 124)));
            }

            this.btnResetAll.Click += new EventHandler(this.btnResetAll_Click);
            this.btnBuyAll.Click += new EventHandler(this.btnBuyAll_Click);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlCharacter);
            this.Controls.Add(this.btnResetAll);
            this.Controls.Add(this.btnBuyAll);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "CharItemOnDisplayControl";
            this.Size = new Size(612, 610);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds one 202x118 slot: part icon, item name, item image, status, price, Buy and
        /// Reset. The buttons carry the part in Tag.
        /// </summary>
        private Panel CreateSlot(Const.CHAR_PARAMS part, Point location)
        {
            ItemSlot slot = new ItemSlot();
            Panel panel = new Panel();
            slot.PartIcon = new PictureBox();
            slot.ItemName = new Label();
            slot.ItemImage = new PictureBox();
            slot.Status = new Label();
            slot.Price = new Label();
            slot.Buy = Utils.NewImageButton("btnBuy", 76, 76, 62, 31);
            slot.Reset = Utils.NewImageButton("btnReset", 140, 76, 56, 31);

            panel.BackColor = Color.FromArgb(227, 239, 255);
            panel.Location = location;
            panel.Margin = new Padding(0);
            panel.Name = "pnl" + part;
            panel.Size = new Size(202, 118);

            slot.PartIcon.Location = new Point(6, 6);
            slot.PartIcon.Size = new Size(22, 22);

            slot.ItemName.AutoEllipsis = true;
            slot.ItemName.Font = new Font("Arial", 11F, FontStyle.Bold);
            slot.ItemName.ForeColor = Color.FromArgb(23, 99, 210);
            slot.ItemName.Location = new Point(32, 6);
            slot.ItemName.Size = new Size(164, 22);

            slot.ItemImage.BackColor = Color.FromArgb(56, 115, 185);
            slot.ItemImage.Location = new Point(6, 34);
            slot.ItemImage.Size = new Size(64, 64);
            slot.ItemImage.SizeMode = PictureBoxSizeMode.Zoom;

            slot.Status.Font = new Font("Arial", 9F, FontStyle.Bold);
            slot.Status.ForeColor = Color.FromArgb(64, 64, 64);
            slot.Status.Location = new Point(76, 34);
            slot.Status.Size = new Size(120, 18);

            slot.Price.Font = new Font("Arial", 9F, FontStyle.Bold);
            slot.Price.ForeColor = Color.FromArgb(70, 156, 255);
            slot.Price.Location = new Point(76, 54);
            slot.Price.Size = new Size(120, 18);

            slot.Buy.Tag = part;
            slot.Buy.Click += new EventHandler(this.btnBuy_Click);
            slot.Reset.Tag = part;
            slot.Reset.Click += new EventHandler(this.btnReset_Click);

            panel.Controls.Add(slot.PartIcon);
            panel.Controls.Add(slot.ItemName);
            panel.Controls.Add(slot.ItemImage);
            panel.Controls.Add(slot.Status);
            panel.Controls.Add(slot.Price);
            panel.Controls.Add(slot.Buy);
            panel.Controls.Add(slot.Reset);
            this.slots.Add(part, slot);
            return panel;
        }

        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void SetDefaultImages()
        {
            this.btnResetAll.BackgroundImage = Utils.GetImage("Store", "reset_all_up.png");
            this.btnBuyAll.BackgroundImage = Utils.GetImage("Store", "buy_all_up.png");
            for (int i = 0; i < SLOTS.Length; i++)
            {
                ItemSlot slot = this.slots[SLOTS[i]];
                slot.PartIcon.Image = Utils.GetImage("Store", SLOT_ICONS[i]);
                slot.Buy.BackgroundImage = Utils.GetImage("Store", "items_buy_up.png");
                slot.Reset.BackgroundImage = Utils.GetImage("Store", "items_reset_up.png");
            }
        }

        #endregion

        #region Private Functions

        private void SetDisplay(Const.CHAR_PARAMS part, StoreItemsMeta item, Const.STORE_STATUS status)
        {
            this.shownItems[part] = item;
            SetPending(part, status);
        }

        /// <summary>
        /// OWNED takes the slot's item out of the cart; any other status puts it in with that status.
        /// </summary>
        private void SetPending(Const.CHAR_PARAMS part, Const.STORE_STATUS status)
        {
            if (status == Const.STORE_STATUS.OWNED)
            {
                this.pendingItems.Remove(part);
            }
            else
            {
                this.pendingItems[part] = status;
            }
            RefreshDisplay();
        }

        /// <summary>
        /// The item saved on the character for this part, from the user data.
        /// </summary>
        private static StoreItemsMeta GetSavedItem(Const.CHAR_PARAMS part)
        {
            return Utils.GetItemById(Utils.GetplayerDataDictionary()[part.ToString()]);
        }

        /// <summary>
        /// Redraws every slot and the Buy All button from shownItems and pendingItems. The item
        /// image is the Items.xml minorFilePath; items raised by a store tile lack it, so it is
        /// read from Items.xml.
        /// </summary>
        private void RefreshDisplay()
        {
            bool isStore = (this.displayViewType == Const.ITEMS_DISPLAY_TYPE.STORE);
            foreach (KeyValuePair<Const.CHAR_PARAMS, ItemSlot> entry in this.slots)
            {
                ItemSlot slot = entry.Value;
                StoreItemsMeta item;
                this.shownItems.TryGetValue(entry.Key, out item);
                Const.STORE_STATUS status;
                bool isPending = this.pendingItems.TryGetValue(entry.Key, out status);

                slot.ItemName.Text = (null != item) ? item.ItemName : "";
                slot.ItemImage.Image = (null != item) ? Utils.GetImage("Store", item.MinorFilePath ?? Utils.GetItemById(item.ItemId).MinorFilePath) : null;
                slot.Status.Text = (null == item) ? "" : (isPending ? "IN CART" : "OWNED");
                slot.Price.Text = isPending ? item.Crystals + " crystals" : "";
                slot.Buy.Visible = isPending && isStore;
                slot.Buy.Enabled = isPending && (status == Const.STORE_STATUS.CAN_BUY);
                slot.Reset.Visible = (null != item);
            }
            this.btnBuyAll.Visible = isStore;
            this.btnBuyAll.Enabled = this.HasPandingItems;
        }

        #endregion

        #region Functions

        internal void SetHairDisplay(StoreItemsMeta item, Const.STORE_STATUS status)
        {
            SetDisplay(Const.CHAR_PARAMS.Hair, item, status);
        }

        internal void SetTorsoDisplay(StoreItemsMeta item, Const.STORE_STATUS status)
        {
            SetDisplay(Const.CHAR_PARAMS.Torso, item, status);
        }

        internal void SetLegsDisplay(StoreItemsMeta item, Const.STORE_STATUS status)
        {
            SetDisplay(Const.CHAR_PARAMS.Legs, item, status);
        }

        internal void SetSliderDisplay(StoreItemsMeta item, Const.STORE_STATUS status)
        {
            SetDisplay(Const.CHAR_PARAMS.Glider, item, status);
        }

        /// <summary>
        /// New status of the pending item on this slot; OWNED takes it out of the cart. A slot
        /// with no pending item is left as is.
        /// </summary>
        internal void ChangeItemStatus(Const.CHAR_PARAMS part, Const.STORE_STATUS status)
        {
            if (this.pendingItems.ContainsKey(part))
                SetPending(part, status);
        }

        /// <summary>
        /// Shows the saved item on the slot again, taking its pending item out of the cart.
        /// </summary>
        internal void ResetItem(Const.CHAR_PARAMS part)
        {
            if (this.slots.ContainsKey(part))
            {
                this.pendingItems.Remove(part);
                this.shownItems[part] = GetSavedItem(part);
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Empties the cart: every slot that shows an item shows the saved one again, as the 3D
        /// view does after a reset of all parts.
        /// </summary>
        internal void ClearPandingItems()
        {
            this.pendingItems.Clear();
            foreach (Const.CHAR_PARAMS part in new List<Const.CHAR_PARAMS>(this.shownItems.Keys))
            {
                this.shownItems[part] = GetSavedItem(part);
            }
            RefreshDisplay();
        }

        /// <summary>
        /// The ids of the items the slots show, in the order Hair, Torso, Legs, Glider; slots that
        /// show nothing are left out.
        /// </summary>
        internal List<string> GetSelectedItems()
        {
            List<string> selectedItems = new List<string>(SLOTS.Length);
            foreach (Const.CHAR_PARAMS part in SLOTS)
            {
                if (this.shownItems.ContainsKey(part))
                {
                    selectedItems.Add(this.shownItems[part].ItemId.ToString());
                }
            }
            return selectedItems;
        }

        #endregion

        #region Properties

        /// <summary>
        /// STORE shows the Buy and Buy All buttons; CHARACTER_PAGE hides them.
        /// </summary>
        internal Const.ITEMS_DISPLAY_TYPE DisplayViewType
        {
            get { return displayViewType; }
            set
            {
                displayViewType = value;
                RefreshDisplay();
            }
        }

        internal bool HasPandingItems
        {
            get { return this.pendingItems.Count > 0; }
        }

        #endregion

        #region EventHandling

        private void btnBuy_Click(object sender, EventArgs e)
        {
            StoreItemsMeta item = this.shownItems[(Const.CHAR_PARAMS)((Button)sender).Tag];
            if (null != this.onBuyRequest)
            {
                this.onBuyRequest(item.ItemId, item.ItemType, item.ItemName, item.Crystals);
            }
        }

        private void btnBuyAll_Click(object sender, EventArgs e)
        {
            List<StoreItemsMeta> itemsToBuy = new List<StoreItemsMeta>();
            foreach (Const.CHAR_PARAMS part in SLOTS)
            {
                if (this.pendingItems.ContainsKey(part))
                {
                    itemsToBuy.Add(this.shownItems[part]);
                }
            }
            if (null != this.onBuyAllRequest)
            {
                this.onBuyAllRequest(itemsToBuy);
            }
        }

        /// <summary>
        /// The store resets the slot itself (ResetItem) once its dialog check passes; the
        /// character page only redraws the 3D view, so there the slot resets here.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            Const.CHAR_PARAMS part = (Const.CHAR_PARAMS)((Button)sender).Tag;
            if (this.displayViewType == Const.ITEMS_DISPLAY_TYPE.CHARACTER_PAGE)
            {
                ResetItem(part);
            }
            if (null != this.onRestRequest)
            {
                this.onRestRequest(part);
            }
        }

        private void btnResetAll_Click(object sender, EventArgs e)
        {
            if (this.displayViewType == Const.ITEMS_DISPLAY_TYPE.CHARACTER_PAGE)
            {
                ClearPandingItems();
            }
            if (null != this.onRestRequest)
            {
                this.onRestRequest(Const.CHAR_PARAMS.All);
            }
        }

        #endregion
    }
}
