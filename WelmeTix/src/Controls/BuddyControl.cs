/*
 * Shows one friend as a fixed-size row: the friend's name, an optional game line, an avatar with a
 * status icon drawn over it, a join link and a lock icon. The owner pushes state in through
 * FriendStatus, RoomType, RoomName and PasswordNeeded, and each setter updates the matching child
 * control at once. User actions go back out through two events. A right-click on the row, the
 * name, the game line or the avatar raises onContextMenuNeeded. A click on the visible join link
 * raises onJoinFrienRoomRequest with the stored room name and password flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls {
    public class BuddyControl : UserControl {
        /// <summary>
        /// Folder name passed to Utils.GetImage for every image this control loads, the status
        /// icons included.
        /// </summary>
        private const string RESOURCE_FOLDER = "BuddiesControl";

        #region 'Constructors'

        /// <summary>
        /// Builds the child controls with their designer text and the flicker settings, but fills
        /// in no friend data.
        /// </summary>
        public BuddyControl() {
            InitializeComponent();
            ReduceFlickering();
        }

        /// <summary>
        /// Name is set after InitializeComponent because that method assigns Name = "BuddyControl",
        /// and Name is what onContextMenuNeeded reports. The status images are readonly field
        /// initializers, which run before any constructor body, so statusOffLineImage is already
        /// loaded here.
        /// </summary>
        public BuddyControl(string friendName, Image friendImage) {
            InitializeComponent();
            ReduceFlickering();
            this.Name = friendName;

            lblBuddyName.Text = friendName;
            lblGameType.Text = "";
            Avatar = friendImage;
            buddyImagePanel.Image = statusOffLineImage;

            SetDefaultImages();
        }

        /// <summary>
        /// Shared by the row, the name label and the avatar. e.Location is relative to whichever
        /// control raised the click, so a right-click on the avatar gives a point inside the avatar
        /// box, not inside this row.
        /// </summary>
        private void BuddyControl_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                RaiseOnContextMenuNeeded(this, e.Location);
            }
        }

        private void lblGameType_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                RaiseOnContextMenuNeeded(this, e.Location);
            }
        }
        #endregion

        #region 'Properties'

        private Image Avatar {
            set {
                // Avatar
                buddyImagePanel.BackgroundImage = value;
            }
        }

        private Const.FRIENDS_STATUS friendStatus = Const.FRIENDS_STATUS.STATUS_OFFLINE;
        /// <summary>
        /// Every set redraws the status icon, even when the value has not changed.
        /// </summary>
        internal Const.FRIENDS_STATUS FriendStatus {
            get {
                return friendStatus;
            }
            set {
                friendStatus = value;
                ChangeStatusDisplay();
            }
        }

        /// <summary>
        /// A null value clears the game text and hides the join link. Any other string, an empty
        /// one included, shows the link and resets it to its "up" image, so no leftover hover or
        /// pressed look remains.
        /// </summary>
        internal string RoomType {
            set {
                if (value == null) {
                    // no games
                    lblGameType.Text = String.Empty;
                    btnJoin.Hide();
                } else {

                    lblGameType.Text = value;
                    btnJoin.BackgroundImage = Utils.GetImage(RESOURCE_FOLDER, "friends_join_btn_up.png");
                    btnJoin.Show();
                }
            }
        }

        private string roomName;
        /// <summary>
        /// Only stored here, then passed to onJoinFrienRoomRequest when the join link is clicked.
        /// </summary>
        internal string RoomName {
            get {
                return roomName;
            }
            set {
                roomName = value;
            }
        }

        private bool isPasswordNeeded;
        /// <summary>
        /// Shows or hides the lock icon, and the flag is sent with RoomName on a join request.
        /// </summary>
        internal bool PasswordNeeded {
            get {
                return isPasswordNeeded;
            }
            set {
                isPasswordNeeded = value;
                if (value) {
                    imgPasswordProtected.BackgroundImage = Utils.GetImage(RESOURCE_FOLDER, "gamePasswordProtected.PNG");
                    imgPasswordProtected.Show();
                } else {
                    imgPasswordProtected.Hide();
                }
            }
        }
        #endregion

        #region 'Events'

        internal delegate void JoinFriendRoomRequest(string roomName, bool passwordNeeded);
        internal event JoinFriendRoomRequest onJoinFrienRoomRequest;

        internal delegate void ContextMenuNeeded(object sender, Point mousePointer, string name);
        /// <summary>
        /// The sender is always this row. The name is the control's Name, which is the friend name
        /// when the two-argument constructor is used.
        /// </summary>
        internal event ContextMenuNeeded onContextMenuNeeded;
        #endregion

        #region 'Methods'

        private void SetDefaultImages() {
            imgSeperationLine.Image = Utils.GetImage(RESOURCE_FOLDER, "friends_separation_line.png");
        }

        /// <summary>
        /// UserPaint together with AllPaintingInWmPaint and OptimizedDoubleBuffer paints into an
        /// off-screen buffer, which cuts flicker when the status icon changes.
        /// </summary>
        private void ReduceFlickering() {
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void RaiseOnContextMenuNeeded(Object sender, Point mouseLocation) {
            if (onContextMenuNeeded != null)
                onContextMenuNeeded(sender, mouseLocation, this.Name);
        }

        private void RaiseJoinFrienRoomRequest() {
            if (onJoinFrienRoomRequest != null)
                onJoinFrienRoomRequest(roomName, isPasswordNeeded);
        }

        /// <summary>
        /// Image is drawn over the avatar held in BackgroundImage. A status with no case here keeps
        /// the previous icon.
        /// </summary>
        private void ChangeStatusDisplay() {
            switch (friendStatus) {
                case Const.FRIENDS_STATUS.STATUS_BUSY:
                    buddyImagePanel.Image = statusBusyImage;

                    break;
                case Const.FRIENDS_STATUS.STATUS_IN_ROOM:
                    buddyImagePanel.Image = statusInRoomImage;

                    break;
                case Const.FRIENDS_STATUS.STATUS_ONLINE:
                    buddyImagePanel.Image = statusOnLineImage;
                    break;
                case Const.FRIENDS_STATUS.STATUS_OFFLINE:
                    buddyImagePanel.Image = statusOffLineImage;
                    break;
                default:
                    break;
            }

            Invalidate(); // update the control
        }
        #endregion

        #region 'Events... Are just that... events... Nothing more, nothing less.'

        /// <summary>
        /// The link stays hidden until RoomType receives a non-null value.
        /// </summary>
        private void btnJoin_Click(object sender, EventArgs e) {
            if (btnJoin.Visible) {
                RaiseJoinFrienRoomRequest();
            }
        }

        /// <summary>
        /// The button uses the down image on press and the over image on enter, and goes back to
        /// the up image on release or leave.
        /// </summary>
        private void btnJoin_MouseDown(object sender, MouseEventArgs e) {
            btnJoin.BackgroundImage = Utils.GetImage(RESOURCE_FOLDER, "friends_join_btn_down.png");
        }

        private void btnJoin_MouseEnter(object sender, EventArgs e) {
            btnJoin.BackgroundImage = Utils.GetImage(RESOURCE_FOLDER, "friends_join_btn_over.png");
        }

        private void btnJoin_MouseUp(object sender, MouseEventArgs e) {
            btnJoin.BackgroundImage = Utils.GetImage(RESOURCE_FOLDER, "friends_join_btn_up.png");
        }

        private void btnJoin_MouseLeave(object sender, EventArgs e) {
            btnJoin.BackgroundImage = Utils.GetImage(RESOURCE_FOLDER, "friends_join_btn_up.png");
        }
        #endregion

        #region 'Images'

        /// <summary>
        /// Loaded once for each instance, when that instance is constructed.
        /// </summary>
        private readonly Image statusBusyImage = Utils.GetImage(RESOURCE_FOLDER, "busy_icon.png");
        private readonly Image statusInRoomImage = Utils.GetImage(RESOURCE_FOLDER, "room_icon.PNG");
        private readonly Image statusOffLineImage = Utils.GetImage(RESOURCE_FOLDER, "offline_icon.png");
        private readonly Image statusOnLineImage = Utils.GetImage(RESOURCE_FOLDER, "online_icon.png");
        #endregion

        #region 'Cleanup'

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 194 x 62 row. The 44 x 44 avatar is at the left, the name and game lines sit
        /// at x = 50, and the join link and lock icon share y of about 32. The separator is at y =
        /// 58. The right-click handlers are attached to the row, the name, the game line and the
        /// avatar, but not to the join link.
        /// </summary>
        private void InitializeComponent() {
            lblBuddyName = new System.Windows.Forms.Label();
            lblGameType = new System.Windows.Forms.Label();
            imgSeperationLine = new System.Windows.Forms.PictureBox();
            imgPasswordProtected = new System.Windows.Forms.Label();
            buddyImagePanel = new System.Windows.Forms.PictureBox();
            btnJoin = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(imgSeperationLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buddyImagePanel)).BeginInit();
            SuspendLayout();

            lblBuddyName.AutoEllipsis = true;
            lblBuddyName.AutoSize = true;
            lblBuddyName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblBuddyName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(124)))), ((int)(((byte)(255)))));
            lblBuddyName.Location = new System.Drawing.Point(50, 0);
            lblBuddyName.Margin = new System.Windows.Forms.Padding(0);
            lblBuddyName.Name = "lblBuddyName";
            lblBuddyName.Size = new System.Drawing.Size(86, 16);
            lblBuddyName.TabIndex = 1;
            lblBuddyName.Text = "friend Name";
            lblBuddyName.MouseClick += BuddyControl_MouseClick;

            lblGameType.AutoEllipsis = true;
            lblGameType.AutoSize = true;
            lblGameType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            lblGameType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(124)))), ((int)(((byte)(255)))));
            lblGameType.Location = new System.Drawing.Point(50, 15);
            lblGameType.Name = "lblGameType";
            lblGameType.Size = new System.Drawing.Size(69, 14);
            lblGameType.TabIndex = 3;
            lblGameType.Text = "GAME TYPE";
            lblGameType.MouseClick += lblGameType_MouseClick;

            imgSeperationLine.Location = new System.Drawing.Point(0, 58);
            imgSeperationLine.Name = "imgSeperationLine";
            imgSeperationLine.Size = new System.Drawing.Size(194, 1);
            imgSeperationLine.TabIndex = 5;
            imgSeperationLine.TabStop = false;

            imgPasswordProtected.BackColor = System.Drawing.Color.Transparent;
            imgPasswordProtected.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            imgPasswordProtected.Location = new System.Drawing.Point(88, 33);
            imgPasswordProtected.Margin = new System.Windows.Forms.Padding(0);
            imgPasswordProtected.Name = "imgPasswordProtected";
            imgPasswordProtected.Size = new System.Drawing.Size(12, 12);
            imgPasswordProtected.TabIndex = 6;

            buddyImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            buddyImagePanel.Location = new System.Drawing.Point(3, 3);
            buddyImagePanel.Name = "buddyImagePanel";
            buddyImagePanel.Size = new System.Drawing.Size(44, 44);
            buddyImagePanel.TabIndex = 7;
            buddyImagePanel.TabStop = false;
            buddyImagePanel.MouseClick += BuddyControl_MouseClick;

            btnJoin.Location = new System.Drawing.Point(53, 32);
            btnJoin.Name = "btnJoin";
            btnJoin.Size = new System.Drawing.Size(32, 14);
            btnJoin.TabIndex = 8;
            btnJoin.Visible = false;
            btnJoin.MouseLeave += btnJoin_MouseLeave;
            btnJoin.Click += btnJoin_Click;
            btnJoin.MouseDown += btnJoin_MouseDown;
            btnJoin.MouseEnter += btnJoin_MouseEnter;
            btnJoin.MouseUp += btnJoin_MouseUp;

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            Controls.Add(btnJoin);
            Controls.Add(buddyImagePanel);
            Controls.Add(imgPasswordProtected);
            Controls.Add(imgSeperationLine);
            Controls.Add(lblGameType);
            Controls.Add(lblBuddyName);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(0);
            Name = "BuddyControl";
            Size = new System.Drawing.Size(194, 62);
            MouseClick += BuddyControl_MouseClick;
            ((System.ComponentModel.ISupportInitialize)(imgSeperationLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buddyImagePanel)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region 'Private Fields'

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblBuddyName;
        private System.Windows.Forms.Label lblGameType;
        private System.Windows.Forms.PictureBox imgSeperationLine;
        /// <summary>
        /// A Label used only to show the lock image as its background.
        /// </summary>
        private System.Windows.Forms.Label imgPasswordProtected;
        private System.Windows.Forms.PictureBox buddyImagePanel;
        private System.Windows.Forms.LinkLabel btnJoin;
        #endregion
    }
}
