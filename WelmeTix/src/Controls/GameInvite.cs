/*
 * A dialog control for picking one player to invite. On load it shows the host-supplied Friends
 * list as the first group, subscribes to player-query replies and sends a lobby query. A
 * successful reply adds a second group of lobby players who are not already listed as friends.
 * Selecting a player node enables the invite button. Both invite and close report through the
 * single onInvite callback, and its executeInvite flag tells them apart.
 */
namespace WelmeTix.Controls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TalsaTo;
    using WelmeTix.Interfaces;

    public class GameInvite : UserControl
    {
        /// <summary>
        /// Names shown in the first group; the host must assign them through Friends before the
        /// control loads, because InviteDialog_Load reads their Count.
        /// </summary>
        private ArrayList friends;
        /// <summary>
        /// Backing delegate for the onInvite event; it stays private so the class can null-check it
        /// and invoke it directly, and one listener gets both invite (name, true) and close (null,
        /// false) calls.
        /// </summary>
        private OnInvite inviteHandler;
        private IContainer components;
        private TreeView playersTree;
        private LinkLabel btnCloseDialog;
        internal Button btnInvite;
        private Label lblCaption;
        private Button btnCancel;

        public GameInvite()
        {
            this.InitializeComponent();
            this.ReduceFlickering();
            // Overrides the FixedSingle border that InitializeComponent gives the close link, so
            // only its background image shows.
            this.btnCloseDialog.BorderStyle = BorderStyle.None;
            this.btnInvite.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.SetDefaultImages();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.RaiseCloseDialog();
        }

        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_pressed.png");
        }

        private void btnCancel_MouseEnter(object sender, EventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_over.png");
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
        }

        /// <summary>
        /// Releasing restores the up image, not the hover image, even while the pointer is still
        /// over the button; the next MouseEnter shows the hover image again.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
        }

        private void btnCloseDialog_Click(object sender, EventArgs e)
        {
            this.RaiseCloseDialog();
        }

        private void btnCloseDialog_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_pressed.png");
        }

        private void btnCloseDialog_MouseEnter(object sender, EventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_over.png");
        }

        private void btnCloseDialog_MouseLeave(object sender, EventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void btnCloseDialog_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void btnInvite_Click(object sender, EventArgs e)
        {
            WelmeTix.Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
            if (this.inviteHandler != null)
            {
                // The button only becomes enabled once a level-1 player node is selected, so the
                // selected node's text is passed as the player name with executeInvite set to
                // true.
                this.inviteHandler(this.playersTree.SelectedNode.Text, true);
            }
        }

        private void btnInvite_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnInvite.BackgroundImage = Utils.GetImage("General", "ok_pressed.png");
        }

        private void btnInvite_MouseEnter(object sender, EventArgs e)
        {
            this.btnInvite.BackgroundImage = Utils.GetImage("General", "ok_over.png");
        }

        private void btnInvite_MouseLeave(object sender, EventArgs e)
        {
            this.btnInvite.BackgroundImage = Utils.GetImage("General", "ok_up.png");
        }

        private void btnInvite_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnInvite.BackgroundImage = Utils.GetImage("General", "ok_up.png");
        }

        protected override void Dispose(bool disposing)
        {
            // MessageParser.OnPlayersQuery is a static event, so without this removal it would
            // keep a reference to this control and keep calling its handler after disposal.
            MessageParser.OnPlayersQuery -= new MessageParser.OnPlayerQuery(this.MessageParser_onPlayerQuery);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.playersTree = new TreeView();
            this.btnCloseDialog = new LinkLabel();
            this.btnInvite = new Button();
            this.lblCaption = new Label();
            this.btnCancel = new Button();
            base.SuspendLayout();
            this.playersTree.BackColor = Color.FromArgb(231, 242, 255);
            this.playersTree.BorderStyle = BorderStyle.None;
            this.playersTree.Location = new Point(12, 40);
            this.playersTree.Name = "playersTree";
            this.playersTree.Size = new Size(287, 245);
            this.playersTree.TabIndex = 1;
            this.playersTree.AfterSelect += new TreeViewEventHandler(this.playersTree_AfterSelect);
            this.btnCloseDialog.BackColor = Color.Transparent;
            this.btnCloseDialog.BorderStyle = BorderStyle.FixedSingle;
            this.btnCloseDialog.Location = new Point(277, 2);
            this.btnCloseDialog.Margin = new Padding(0);
            this.btnCloseDialog.Name = "btnCloseDialog";
            this.btnCloseDialog.Size = new Size(23, 23);
            this.btnCloseDialog.TabIndex = 24;
            this.btnCloseDialog.MouseLeave += new EventHandler(this.btnCloseDialog_MouseLeave);
            this.btnCloseDialog.Click += new EventHandler(this.btnCloseDialog_Click);
            this.btnCloseDialog.MouseDown += new MouseEventHandler(this.btnCloseDialog_MouseDown);
            this.btnCloseDialog.MouseEnter += new EventHandler(this.btnCloseDialog_MouseEnter);
            this.btnCloseDialog.MouseUp += new MouseEventHandler(this.btnCloseDialog_MouseUp);
            this.btnInvite.BackColor = Color.Transparent;
            this.btnInvite.BackgroundImageLayout = ImageLayout.None;
            this.btnInvite.Enabled = false;
            this.btnInvite.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnInvite.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnInvite.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnInvite.FlatStyle = FlatStyle.Flat;
            this.btnInvite.Location = new Point(49, 302);
            this.btnInvite.Name = "btnInvite";
            this.btnInvite.Size = new Size(104, 40);
            this.btnInvite.TabIndex = 25;
            this.btnInvite.UseVisualStyleBackColor = false;
            this.btnInvite.MouseLeave += new EventHandler(this.btnInvite_MouseLeave);
            this.btnInvite.Click += new EventHandler(this.btnInvite_Click);
            this.btnInvite.MouseDown += new MouseEventHandler(this.btnInvite_MouseDown);
            this.btnInvite.MouseEnter += new EventHandler(this.btnInvite_MouseEnter);
            this.btnInvite.MouseUp += new MouseEventHandler(this.btnInvite_MouseUp);
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = Color.FromArgb(233, 233, 233);
            this.lblCaption.Font = new Font("Arial", 13f, FontStyle.Bold);
            this.lblCaption.ForeColor = Color.FromArgb(25, 108, 228);
            this.lblCaption.Location = new Point(11, 3);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(160, 21);
            this.lblCaption.TabIndex = 26;
            this.lblCaption.Text = "INVITE PLAYERS";
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BackgroundImageLayout = ImageLayout.None;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(158, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(104, 40);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.MouseLeave += new EventHandler(this.btnCancel_MouseLeave);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseDown += new MouseEventHandler(this.btnCancel_MouseDown);
            this.btnCancel.MouseEnter += new EventHandler(this.btnCancel_MouseEnter);
            this.btnCancel.MouseUp += new MouseEventHandler(this.btnCancel_MouseUp);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.lblCaption);
            base.Controls.Add(this.btnInvite);
            base.Controls.Add(this.btnCloseDialog);
            base.Controls.Add(this.playersTree);
            base.DoubleBuffered = true;
            base.Margin = new Padding(0);
            base.Name = "GameInvite";
            base.Size = new Size(311, 354);
            base.Load += new EventHandler(this.InviteDialog_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InviteDialog_Load(object sender, EventArgs e)
        {
            // Subscribed before the query is sent, so the handler is in place for the reply;
            // Dispose removes it.
            MessageParser.OnPlayersQuery += new MessageParser.OnPlayerQuery(this.MessageParser_onPlayerQuery);
            RealmClient.LobbyPlayersQuery(0, 25, true);
            // The friends group is added first, so it is the first node keyed GroupNode, which
            // MessageParser_onPlayerQuery looks up to filter the lobby names.
            this.PopulateTree("Friends in Lobby", this.Friends.Count, this.Friends);
        }

        /// <summary>
        /// On REPLY_OK, drops each name already in the friends group from the reply's own
        /// AvailablePlayers list, then adds what is left as a Lobby group. For example, friends a,
        /// b and available a, c, d give Lobby(2) with c and d. Any other error code leaves the tree
        /// unchanged.
        /// </summary>
        private void MessageParser_onPlayerQuery(IPlayerQueryArgs args)
        {
            if (args.ErrorCode == "REPLY_OK")
            {
                // The key indexer of TreeNodeCollection returns the first node with that name,
                // which is the friends group even though the Lobby group is given the same name.
                foreach (TreeNode node in this.playersTree.Nodes["GroupNode"].Nodes)
                {
                    if (args.AvailablePlayers.Contains(node.Text))
                    {
                        args.AvailablePlayers.Remove(node.Text);
                    }
                }
                this.PopulateTree("Lobby", args.AvailablePlayers.Count, args.AvailablePlayers);
            }
        }

        /// <summary>
        /// Level 0 nodes are group headers, so invite is enabled only while a player node is
        /// selected.
        /// </summary>
        private void playersTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Level == 0)
            {
                this.btnInvite.Enabled = false;
            }
            else
            {
                this.btnInvite.Enabled = true;
            }
        }

        /// <summary>
        /// Adds one expanded top-level node captioned as, for example, Friends in Lobby(3), with
        /// one child per name in players. numberOfPlayers only feeds the caption and is not checked
        /// against the list.
        /// </summary>
        private void PopulateTree(string groupCaption, int numberOfPlayers, ArrayList players)
        {
            TreeNode node = new TreeNode(string.Format("{0}({1})", groupCaption, numberOfPlayers));
            node.Name = "GroupNode";
            foreach (string playerName in players)
            {
                node.Nodes.Add(new TreeNode(playerName));
            }
            node.Expand();
            this.playersTree.Nodes.Add(node);
        }

        private void RaiseCloseDialog()
        {
            if (this.inviteHandler != null)
            {
                // A null name with executeInvite false tells the listener to close without
                // inviting; both the cancel button and the close link end here.
                this.inviteHandler(null, false);
            }
        }

        /// <summary>
        /// Paints everything in WM_PAINT with double buffering, in addition to the DoubleBuffered
        /// flag set in InitializeComponent.
        /// </summary>
        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("General", "dialog_bg_320x360.png");
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
            this.btnInvite.BackgroundImage = Utils.GetImage("General", "ok_up.png");
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
        }

        internal ArrayList Friends
        {
            get
            {
                return this.friends;
            }
            set
            {
                this.friends = value;
            }
        }

        internal event OnInvite onInvite
        {

            add
            {
                this.inviteHandler += value;
            }
            remove
            {
                this.inviteHandler -= value;
            }
        }

        internal delegate void OnInvite(string playerName, bool executeInvite);
    }
}
