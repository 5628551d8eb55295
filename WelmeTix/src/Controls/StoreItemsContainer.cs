using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    /// <summary>
    /// StoreItem tiles of one part type at a time, a page of them at once. Tab and scroll clicks
    /// only raise events; the host answers with SwitchToPartView, ShowPrevItem or ShowNextItem.
    /// </summary>
    public class StoreItemsContainer : UserControl
    {
        #region Events Definitions

        internal delegate void TryIOnItemRequest(StoreItemsMeta itemMetaData, Const.STORE_STATUS status);
        internal event TryIOnItemRequest onTryOnItemRequest;

        internal delegate void BuyRequest(int itemId, String itemType, String itemName, int price);
        internal event BuyRequest onBuyRequest;

        internal delegate void SwitchPartView(Const.CHAR_PARAMS partType);
        internal event SwitchPartView onSwitchPartView;

        /// <summary>
        /// The direction is "prev" or "next".
        /// </summary>
        internal delegate void ScrollRequest(String scrollDirection);
        internal event ScrollRequest onScrollRequest;

        /// <summary>
        /// Raised when a tried-on item that is not owned changes status (bought, or the balance
        /// moved it between CAN_BUY and CANT_BUY).
        /// </summary>
        internal delegate void ChangeTryOnItemStatus(Const.CHAR_PARAMS bodyPart, Const.STORE_STATUS status);
        internal event ChangeTryOnItemStatus onChangeTryOnItemStatus;

        #endregion

        /// <summary>
        /// The part tabs, in display order. Their names equal the Items.xml types; items of other
        /// types get no tile.
        /// </summary>
        private static readonly Const.CHAR_PARAMS[] PARTS = { Const.CHAR_PARAMS.Hair, Const.CHAR_PARAMS.Face, Const.CHAR_PARAMS.Torso, Const.CHAR_PARAMS.Legs, Const.CHAR_PARAMS.Glider };
        private const int TILE_HEIGHT = 145;

        private Panel pnlItems;
        private Button btnPrev;
        private Button btnNext;
        private Dictionary<Const.CHAR_PARAMS, Button> partTabs = new Dictionary<Const.CHAR_PARAMS, Button>();

        private int crystals;
        private List<int> ownedItems = new List<int>();
        private List<int> achievements = new List<int>();
        /// <summary>
        /// Tiles by item type. Each tile keeps its item's id, type, name, price and prerequisites.
        /// </summary>
        private Dictionary<String, List<StoreItem>> tiles = new Dictionary<String, List<StoreItem>>();
        /// <summary>
        /// The tiles shown now; each holds a 3D view of its item in ViewerID.
        /// </summary>
        private List<StoreItem> shownTiles = new List<StoreItem>();
        /// <summary>
        /// The not-owned tile last tried on for each part, i.e. the item in the cart.
        /// </summary>
        private Dictionary<Const.CHAR_PARAMS, StoreItem> pendingTiles = new Dictionary<Const.CHAR_PARAMS, StoreItem>();
        private Const.CHAR_PARAMS currentPart = Const.CHAR_PARAMS.Hair;
        private int firstShownIndex;

        #region C'tor

        public StoreItemsContainer()
        {
            InitializeComponent();
            ReduceFlickering();
            SetDefaultImages();
        }

        private void InitializeComponent()
        {
            this.pnlItems = new Panel();
            this.btnPrev = Utils.NewImageButton("btnPrev", 342, 31, 52, 52);
            this.btnNext = Utils.NewImageButton("btnNext", 342, 559, 52, 52);
            this.SuspendLayout();

            int tabWidth = 336 / PARTS.Length;
            for (int i = 0; i < PARTS.Length; i++)
            {
                Button tab = Utils.NewImageButton("btn" + PARTS[i], i * tabWidth, 0, tabWidth, 31);
                tab.BackgroundImageLayout = ImageLayout.Stretch;
                tab.Font = new Font("Arial", 9F, FontStyle.Bold);
                tab.ForeColor = Color.FromArgb(23, 99, 210);
                tab.Margin = new Padding(0);
                tab.Text = PARTS[i].ToString().ToUpper();
                tab.Tag = PARTS[i];
                tab.Click += new EventHandler(this.partTab_Click);
                this.partTabs.Add(PARTS[i], tab);
                this.Controls.Add(tab);
            }

            // Four 145 px tiles fill the 580 px under the tabs.
            this.pnlItems.BackColor = Color.Transparent;
            this.pnlItems.Location = new Point(0, 31);
            this.pnlItems.Margin = new Padding(0);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new Size(336, 580);

            this.btnPrev.BackgroundImageLayout = ImageLayout.Center;
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);

            this.btnNext.BackgroundImageLayout = ImageLayout.Center;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "StoreItemsContainer";
            this.Size = new Size(397, 611);
            this.ResumeLayout(false);
        }

        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void SetDefaultImages()
        {
            this.btnPrev.BackgroundImage = Utils.GetImage("Store", "scroll_up.png");
            this.btnNext.BackgroundImage = Utils.GetImage("Store", "scroll_down.png");
            foreach (Button tab in this.partTabs.Values)
            {
                tab.BackgroundImage = Utils.GetImage("Store", "tab_up.png");
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Drops the old tiles and makes one per item whose type has a tab. Statuses are set by
        /// the caller.
        /// </summary>
        private void CreateTiles(List<StoreItemsMeta> items, bool isCharManagmentDisplay)
        {
            Clear3D();
            foreach (List<StoreItem> partTiles in this.tiles.Values)
            {
                foreach (StoreItem tile in partTiles)
                {
                    tile.Dispose();
                }
            }
            this.tiles.Clear();
            foreach (Const.CHAR_PARAMS part in PARTS)
            {
                this.tiles.Add(part.ToString(), new List<StoreItem>());
            }

            foreach (StoreItemsMeta item in items)
            {
                if (this.tiles.ContainsKey(item.ItemType))
                {
                    StoreItem tile = new StoreItem(isCharManagmentDisplay);
                    tile.Id = item.ItemId;
                    tile.ItemType = item.ItemType;
                    tile.ItemName = item.ItemName;
                    tile.Price = item.Crystals;
                    tile.PreRequisites = item.Achievements;
                    tile.FilePath = item.FilePath;
                    tile.ViewerID = -1;
                    tile.Visible = false;
                    tile.onTryOnItemRequest += new StoreItem.TryIOnItemRequest(this.tile_onTryOnItemRequest);
                    tile.onBuyRequest += new StoreItem.BuyRequest(this.tile_onBuyRequest);
                    this.tiles[item.ItemType].Add(tile);
                    this.pnlItems.Controls.Add(tile);
                }
            }
        }

        /// <summary>
        /// OWNED when owned; otherwise CAN_BUY only with enough crystals and every prerequisite
        /// achievement.
        /// </summary>
        private Const.STORE_STATUS GetStatus(StoreItem tile)
        {
            if (this.ownedItems.Contains(tile.Id))
            {
                return Const.STORE_STATUS.OWNED;
            }
            if (this.crystals < tile.Price)
            {
                return Const.STORE_STATUS.CANT_BUY;
            }
            if (null != tile.PreRequisites)
            {
                foreach (int achievementId in tile.PreRequisites.Keys)
                {
                    if (!this.achievements.Contains(achievementId))
                    {
                        return Const.STORE_STATUS.CANT_BUY;
                    }
                }
            }
            return Const.STORE_STATUS.CAN_BUY;
        }

        /// <summary>
        /// Sets a new status and, when the tile is the one in the cart for its part, tells the
        /// listener; an owned tile leaves the cart.
        /// </summary>
        private void SetStatus(StoreItem tile, Const.STORE_STATUS status)
        {
            if (tile.Status == status)
            {
                return;
            }
            tile.Status = status;
            Const.CHAR_PARAMS part = GetPart(tile.ItemType);
            StoreItem pendingTile;
            if (this.pendingTiles.TryGetValue(part, out pendingTile) && pendingTile == tile)
            {
                if (status == Const.STORE_STATUS.OWNED)
                {
                    this.pendingTiles.Remove(part);
                }
                if (null != this.onChangeTryOnItemStatus)
                {
                    this.onChangeTryOnItemStatus(part, status);
                }
            }
        }

        private static Const.CHAR_PARAMS GetPart(String itemType)
        {
            return (Const.CHAR_PARAMS)Enum.Parse(typeof(Const.CHAR_PARAMS), itemType);
        }

        /// <summary>
        /// Shows the page of the current part starting at firstShownIndex. Only the shown tiles
        /// hold a 3D view.
        /// </summary>
        private void ShowPage()
        {
            foreach (Control tile in this.pnlItems.Controls)
            {
                tile.Visible = false;
            }
            Clear3D();
            List<StoreItem> partTiles = CurrentTiles;

            this.pnlItems.SuspendLayout();
            for (int i = this.firstShownIndex; i < Math.Min(this.firstShownIndex + PageSize, partTiles.Count); i++)
            {
                StoreItem tile = partTiles[i];
                tile.Location = new Point(0, (i - this.firstShownIndex) * TILE_HEIGHT);
                tile.Visible = true;
                tile.ViewerID = RealmClient.CreateCharacterView(tile.ItemDisplayPanel.Handle, tile.FilePath, tile.ItemType);
                this.shownTiles.Add(tile);
            }
            this.pnlItems.ResumeLayout();

            this.btnPrev.Enabled = this.firstShownIndex > 0;
            this.btnNext.Enabled = this.firstShownIndex + PageSize < partTiles.Count;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Store view: every store item, with its status from the ownership, the balance and the
        /// achievements. Shows the first page of Hair.
        /// </summary>
        internal void Init(List<int> ownedItems, int crystals, List<StoreItemsMeta> storeItems, List<int> achievements)
        {
            this.ownedItems = new List<int>(ownedItems);
            this.crystals = crystals;
            this.achievements = (null != achievements) ? achievements : new List<int>();
            this.pendingTiles.Clear();
            CreateTiles(storeItems, false);
            foreach (List<StoreItem> partTiles in this.tiles.Values)
            {
                foreach (StoreItem tile in partTiles)
                {
                    tile.Status = GetStatus(tile);
                }
            }
            SwitchToPartView(Const.CHAR_PARAMS.Hair);
        }

        /// <summary>
        /// Character page view: only the owned items. Their Status is left at its default, OWNED,
        /// so the tiles show neither a buy button nor a status image.
        /// </summary>
        internal void Init(List<int> ownedItems)
        {
            this.ownedItems = new List<int>(ownedItems);
            this.pendingTiles.Clear();
            List<StoreItemsMeta> items = new List<StoreItemsMeta>(ownedItems.Count);
            foreach (int itemId in ownedItems)
            {
                items.Add(Utils.GetItemById(itemId));
            }
            CreateTiles(items, true);
            SwitchToPartView(Const.CHAR_PARAMS.Hair);
        }

        internal void SwitchToPartView(Const.CHAR_PARAMS partType)
        {
            this.currentPart = partType;
            this.firstShownIndex = 0;
            foreach (Button tab in this.partTabs.Values)
            {
                tab.BackgroundImage = Utils.GetImage("Store", "tab_up.png");
            }
            if (this.partTabs.ContainsKey(partType))
            {
                this.partTabs[partType].BackgroundImage = Utils.GetImage("Store", "tab_selected.png");
            }
            ShowPage();
        }

        internal void ShowNextItem()
        {
            if (this.firstShownIndex + PageSize < CurrentTiles.Count)
            {
                this.firstShownIndex += PageSize;
                ShowPage();
            }
        }

        internal void ShowPrevItem()
        {
            if (this.firstShownIndex > 0)
            {
                this.firstShownIndex = Math.Max(0, this.firstShownIndex - PageSize);
                ShowPage();
            }
        }

        /// <summary>
        /// Marks the items OWNED; a bought item in the cart raises onChangeTryOnItemStatus.
        /// </summary>
        internal void AddBoughtItemsToInventory(List<int> itemIds)
        {
            foreach (int itemId in itemIds)
            {
                if (!this.ownedItems.Contains(itemId))
                {
                    this.ownedItems.Add(itemId);
                }
            }
            UpdateItemsStatus();
        }

        internal void UpdateItemsStatus()
        {
            foreach (List<StoreItem> partTiles in this.tiles.Values)
            {
                foreach (StoreItem tile in partTiles)
                {
                    SetStatus(tile, GetStatus(tile));
                }
            }
        }

        internal void Clear3D()
        {
            foreach (StoreItem tile in this.shownTiles)
            {
                RealmClient.RemoveCharacterView(tile.ViewerID);
                tile.ViewerID = -1;
            }
            this.shownTiles.Clear();
        }

        internal void ClearPandingItems()
        {
            this.pendingTiles.Clear();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The balance the statuses are computed from; call UpdateItemsStatus after setting it.
        /// </summary>
        internal int Crystals
        {
            get { return crystals; }
            set { crystals = value; }
        }

        /// <summary>
        /// As many tiles as fit the items panel: 4.
        /// </summary>
        private int PageSize
        {
            get { return this.pnlItems.Height / TILE_HEIGHT; }
        }

        private List<StoreItem> CurrentTiles
        {
            get
            {
                List<StoreItem> partTiles;
                return this.tiles.TryGetValue(this.currentPart.ToString(), out partTiles) ? partTiles : new List<StoreItem>();
            }
        }

        #endregion

        #region EventHandling

        private void tile_onTryOnItemRequest(StoreItemsMeta itemMetaData, Const.STORE_STATUS status)
        {
            Const.CHAR_PARAMS part = GetPart(itemMetaData.ItemType);
            if (status == Const.STORE_STATUS.OWNED)
            {
                this.pendingTiles.Remove(part);
            }
            else
            {
                foreach (StoreItem tile in CurrentTiles)
                {
                    if (tile.Id == itemMetaData.ItemId)
                    {
                        this.pendingTiles[part] = tile;
                    }
                }
            }

            if (null != this.onTryOnItemRequest)
            {
                this.onTryOnItemRequest(itemMetaData, status);
            }
        }

        private void tile_onBuyRequest(int itemId, String itemType, String itemName, int price)
        {
            if (null != this.onBuyRequest)
            {
                this.onBuyRequest(itemId, itemType, itemName, price);
            }
        }

        private void partTab_Click(object sender, EventArgs e)
        {
            if (null != this.onSwitchPartView)
            {
                this.onSwitchPartView((Const.CHAR_PARAMS)((Button)sender).Tag);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (null != this.onScrollRequest)
            {
                this.onScrollRequest("prev");
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (null != this.onScrollRequest)
            {
                this.onScrollRequest("next");
            }
        }

        #endregion
    }
}
