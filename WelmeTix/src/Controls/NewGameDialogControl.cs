/*
 * A WinForms dialog control for creating a new game room or showing an existing room's options.
 * The host subscribes to btnOkClick and btnCancelClick, reads the typed values through RoomName,
 * Password, GameMode and MaxPlayers, and sets NewGameMode to choose between editable fields and a
 * read-only view. Each of the three buttons swaps its background image on mouse enter, down, up
 * and leave, using images loaded through Utils.GetImage from the "General" set. The constructor
 * must build the child controls before it applies any presets.
 */
using System;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    public class NewGameDialogControl : UserControl
    {
        /// <summary>
        /// Holds the last value passed to NewGameMode; the setter checks it to pick the editable or
        /// read-only styling.
        /// </summary>
        private bool newGameMode;

        /// <summary>
        /// Raised with no arguments by both the Cancel button and the close link, so the host
        /// handles both the same way.
        /// </summary>
        internal event BtnCancelClick btnCancelClick;

        internal event BtnOkClick btnOkClick;

        //end events definition
        internal delegate void BtnCancelClick();
        internal delegate void BtnOkClick();
        private System.ComponentModel.IContainer components;
        internal Button btnCreateGame;
        private Panel newGamePanel;
        internal ComboBox listMaxPlayers;
        internal ComboBox listGameMode;
        private Label label3;
        private Label label2;
        internal TextBox txtPassword;
        private Label label1;
        internal TextBox txtRoomName;
        private Label lblRoomName;
        private LinkLabel btnCloseDialog;
        private Button btnCancel;
        private Label lblCaption;


        public NewGameDialogControl(string name)
        {
            // Must run first, because every later line reads child controls that are only created
            // here.
            this.InitializeComponent();
            this.ReduceFlickering();

            // Preset button backgrounds
            this.btnCloseDialog.BorderStyle = BorderStyle.None;
            this.btnCreateGame.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.BorderSize = 0;


            // For example, "Ann" gives "Ann's room"; MaxLength only limits typing, so a long name
            // set here is not cut to 26.
            this.txtRoomName.Text = string.Format("{0}'s room", name); //set presets for room name.
            this.listMaxPlayers.SelectedItem = 2;
            // The items are the strings "2", "4" and "6", so index 2 selects "6"; this line
            // decides the starting selection.
            this.listMaxPlayers.SelectedIndex = 2;

            SetDefaultImages();
        }

        private void ReduceFlickering()
        {
            // With UserPaint and AllPaintingInWmPaint, the control paints itself in WM_PAINT into
            // a double buffer, so background swaps don't flash.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        private void SetDefaultImages()
        {
            // The "_up" images are the resting state that the MouseUp and MouseLeave handlers also
            // restore.
            this.BackgroundImage = Utils.GetImage("General", "dialog_bg_320x360.png");
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
            this.btnCreateGame.BackgroundImage = Utils.GetImage("General", "ok_up.png");
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        /// <summary>
        /// The delegate is null when nobody has subscribed, so it is checked before the call.
        /// </summary>
        private void RaiseCloseDialog()
        {
            if (btnCancelClick != null)
                btnCancelClick();
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            RaiseCloseDialog();
        }

        /// <summary>
        /// The image cycle is: enter shows "over", down shows "pressed", and up or leave shows
        /// "up". After a click while the pointer stays on the button, it shows "up" rather than
        /// "over".
        /// </summary>
        private void btnCancel_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_pressed.png");
        }

        private void btnCancel_MouseEnter(object sender, EventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_over.png");
        }

        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
        }

        /// <summary>
        /// Raises btnOkClick without checking the fields; the host reads and checks the values
        /// through the properties.
        /// </summary>
        private void btnCreateGame_Click(object sender, EventArgs e)
        {
            if (btnOkClick != null)
                btnOkClick();
        }

        private void btnCreateGame_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnCreateGame.BackgroundImage = Utils.GetImage("General", "ok_pressed.png");
        }

        private void btnCreateGame_MouseEnter(object sender, EventArgs e)
        {
            this.btnCreateGame.BackgroundImage = Utils.GetImage("General", "ok_over.png");
        }

        private void btnCreateGame_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnCreateGame.BackgroundImage = Utils.GetImage("General", "ok_up.png");
        }

        private void btnCreateGame_MouseLeave(object sender, EventArgs e)
        {
            this.btnCreateGame.BackgroundImage = Utils.GetImage("General", "ok_up.png");
        }

        private void btnCloseDialog_Click(object sender, EventArgs e)
        {
            RaiseCloseDialog();
        }

        private void btnCloseDialog_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_pressed.png");
        }

        private void btnCloseDialog_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void btnCloseDialog_MouseLeave(object sender, EventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        private void btnCloseDialog_MouseEnter(object sender, EventArgs e)
        {
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_over.png");
        }


        internal string RoomName //maximum length = 26.
        {
            get { return this.txtRoomName.Text; }
        }

        internal string Password
        { //maximum length = 10.
            get { return this.txtPassword.Text; }

        }

        /// <summary>
        /// Raw combo index: 0 Clash, 1 Team Clash, 2 Crystal Run, or -1 before anything is
        /// selected, since the constructor never selects a game mode.
        /// </summary>
        internal int SelectedGameType
        {
            get { return this.listGameMode.SelectedIndex; }
        }

        internal Const.GAME_TYPES GameMode
        {
            get
            {
                // The index goes through two Utils conversions, so the mapping from index to enum
                // depends entirely on them.
                return Utils.ConvertRoomTypeIntToGameDisplayMode(Utils.ConvertToRealmGameType(this.listGameMode.SelectedIndex));
            }
            set
            {
                // CLASH maps to index 0; any other value maps to its integer minus 2, so an enum
                // integer of 3 selects index 1. Results below -1 or above 2 make SelectedIndex
                // throw ArgumentOutOfRangeException.
                if (value == Const.GAME_TYPES.CLASH)
                    this.listGameMode.SelectedIndex = 0;
                else
                    //select the item at the enum value minus 2.
                    this.listGameMode.SelectedIndex = ((int)value) - 2;
            }
        }


        /// <summary>
        /// Write-only. true gives "NEW GAME" with white, editable 3D boxes; false gives "ROOM
        /// OPTIONS" with read-only text boxes. The combo boxes stay usable in both modes.
        /// </summary>
        internal bool NewGameMode
        {
            set
            {
                this.newGameMode = value;
                if (this.newGameMode)
                {
                    this.lblCaption.Text = "NEW GAME";
                    this.txtRoomName.BackColor = System.Drawing.Color.White;
                    this.txtRoomName.BorderStyle = BorderStyle.Fixed3D;
                    this.txtRoomName.ReadOnly = false;

                    this.txtPassword.BackColor = System.Drawing.Color.White;
                    this.txtPassword.BorderStyle = BorderStyle.Fixed3D;
                    this.txtPassword.ReadOnly = false;
                }
                else
                {
                    this.lblCaption.Text = "ROOM OPTIONS";
                    // Giving the box the panel's colour and no border makes it look like a plain
                    // label.
                    this.txtRoomName.BackColor = this.newGamePanel.BackColor;
                    this.txtRoomName.BorderStyle = BorderStyle.None;
                    this.txtRoomName.ReadOnly = true;

                    this.txtPassword.BackColor = this.newGamePanel.BackColor;
                    this.txtPassword.BorderStyle = BorderStyle.None;
                    this.txtPassword.ReadOnly = true;
                }
            }
        }

        internal int MaxPlayers
        {
            // Converts the selected string, such as "4", to 4; with no selection, SelectedItem is
            // null and Convert.ToInt32 returns 0.
            get { return Convert.ToInt32(this.listMaxPlayers.SelectedItem); }
            // Written as a string so that it matches the string items in the list.
            set { this.listMaxPlayers.SelectedItem = value.ToString(); }
        }

        /// <summary>
        /// While this is false, the button raises no Click, so btnOkClick cannot fire.
        /// </summary>
        public bool EnableOkButton
        {
            set { this.btnCreateGame.Enabled = value; }
            get { return this.btnCreateGame.Enabled; }

        }

        /// <summary>
        /// Any ROOM_CHANGE value other than GAME_TYPE or MAX_PLAYERS leaves the focus where it is.
        /// </summary>
        internal void SetFocus(Const.ROOM_CHANGE paramToChange)
        {

            switch (paramToChange)
            {
                case Const.ROOM_CHANGE.GAME_TYPE:
                    this.listGameMode.Focus();
                    break;

                case Const.ROOM_CHANGE.MAX_PLAYERS:
                    this.listMaxPlayers.Focus();
                    break;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places all child controls and wires their mouse handlers; layout is
        /// suspended until the end so that each property change does not trigger a relayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCreateGame = new System.Windows.Forms.Button();
            this.newGamePanel = new System.Windows.Forms.Panel();
            this.listMaxPlayers = new System.Windows.Forms.ComboBox();
            this.listGameMode = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRoomName = new System.Windows.Forms.TextBox();
            this.lblRoomName = new System.Windows.Forms.Label();
            this.btnCloseDialog = new System.Windows.Forms.LinkLabel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.newGamePanel.SuspendLayout();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(158, 302);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 40);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnCancel_MouseLeave);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseDown);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnCancel_MouseEnter);
            this.btnCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseUp);
            //
            // btnCreateGame
            //
            this.btnCreateGame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCreateGame.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCreateGame.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCreateGame.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCreateGame.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateGame.Location = new System.Drawing.Point(49, 302);
            this.btnCreateGame.Name = "btnCreateGame";
            this.btnCreateGame.Size = new System.Drawing.Size(104, 40);
            this.btnCreateGame.TabIndex = 0;
            this.btnCreateGame.UseVisualStyleBackColor = true;
            this.btnCreateGame.MouseLeave += new System.EventHandler(this.btnCreateGame_MouseLeave);
            this.btnCreateGame.Click += new System.EventHandler(this.btnCreateGame_Click);
            this.btnCreateGame.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCreateGame_MouseDown);
            this.btnCreateGame.MouseEnter += new System.EventHandler(this.btnCreateGame_MouseEnter);
            this.btnCreateGame.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCreateGame_MouseUp);
            //
            // newGamePanel
            //
            this.newGamePanel.BackColor = System.Drawing.Color.FromArgb(222, 236, 255);
            this.newGamePanel.Controls.Add(this.listMaxPlayers);
            this.newGamePanel.Controls.Add(this.listGameMode);
            this.newGamePanel.Controls.Add(this.label3);
            this.newGamePanel.Controls.Add(this.label2);
            this.newGamePanel.Controls.Add(this.txtPassword);
            this.newGamePanel.Controls.Add(this.label1);
            this.newGamePanel.Controls.Add(this.txtRoomName);
            this.newGamePanel.Controls.Add(this.lblRoomName);
            this.newGamePanel.Location = new System.Drawing.Point(11, 38);
            this.newGamePanel.Margin = new System.Windows.Forms.Padding(0);
            this.newGamePanel.Name = "newGamePanel";
            this.newGamePanel.Size = new System.Drawing.Size(289, 252);
            this.newGamePanel.TabIndex = 22;
            //
            // listMaxPlayers
            //
            this.listMaxPlayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listMaxPlayers.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.listMaxPlayers.FormattingEnabled = true;
            this.listMaxPlayers.Items.AddRange(new object[] {
            "2",
            "4",
            "6"});
            this.listMaxPlayers.Location = new System.Drawing.Point(147, 119);
            this.listMaxPlayers.Name = "listMaxPlayers";
            this.listMaxPlayers.Size = new System.Drawing.Size(130, 24);
            this.listMaxPlayers.TabIndex = 23;
            //
            // listGameMode
            //
            this.listGameMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listGameMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.listGameMode.FormattingEnabled = true;
            this.listGameMode.Items.AddRange(new object[] {
            "Clash",
            "Team Clash",
            "Crystal Run"});
            this.listGameMode.Location = new System.Drawing.Point(147, 84);
            this.listGameMode.Name = "listGameMode";
            this.listGameMode.Size = new System.Drawing.Size(130, 24);
            this.listGameMode.TabIndex = 22;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(12, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 16);
            this.label3.TabIndex = 27;
            this.label3.Text = "Maximum Players:";
            this.label3.BackColor = System.Drawing.Color.Transparent;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(12, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 16);
            this.label2.TabIndex = 26;
            this.label2.Text = "Game Mode:";
            this.label2.BackColor = System.Drawing.Color.Transparent;
            //
            // txtPassword
            //
            this.txtPassword.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtPassword.Location = new System.Drawing.Point(147, 50);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(0);
            this.txtPassword.MaxLength = 10;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(130, 22);
            this.txtPassword.TabIndex = 21;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(12, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 16);
            this.label1.TabIndex = 25;
            this.label1.Text = "Password (optional):";
            this.label1.BackColor = System.Drawing.Color.Transparent;
            //
            // txtRoomName
            //
            this.txtRoomName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.txtRoomName.Location = new System.Drawing.Point(147, 18);
            this.txtRoomName.Margin = new System.Windows.Forms.Padding(0);
            this.txtRoomName.MaxLength = 26;
            this.txtRoomName.Name = "txtRoomName";
            this.txtRoomName.Size = new System.Drawing.Size(130, 22);
            this.txtRoomName.TabIndex = 20;
            //
            // lblRoomName
            //
            this.lblRoomName.AutoSize = true;
            this.lblRoomName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblRoomName.Location = new System.Drawing.Point(12, 21);
            this.lblRoomName.Name = "lblRoomName";
            this.lblRoomName.Size = new System.Drawing.Size(90, 16);
            this.lblRoomName.TabIndex = 24;
            this.lblRoomName.Text = "Room Name:";
            this.lblRoomName.BackColor = System.Drawing.Color.Transparent;
            //
            // btnCloseDialog
            //
            this.btnCloseDialog.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseDialog.BorderStyle = BorderStyle.FixedSingle;
            this.btnCloseDialog.Location = new System.Drawing.Point(277, 2);
            this.btnCloseDialog.Margin = new System.Windows.Forms.Padding(0);
            this.btnCloseDialog.Name = "btnCloseDialog";
            this.btnCloseDialog.Size = new System.Drawing.Size(23, 23);
            this.btnCloseDialog.TabIndex = 23;
            this.btnCloseDialog.MouseLeave += new System.EventHandler(this.btnCloseDialog_MouseLeave);
            this.btnCloseDialog.Click += new System.EventHandler(this.btnCloseDialog_Click);
            this.btnCloseDialog.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnCloseDialog_MouseDown);
            this.btnCloseDialog.MouseEnter += new System.EventHandler(this.btnCloseDialog_MouseEnter);
            this.btnCloseDialog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnCloseDialog_MouseUp);
            //
            // lblCaption
            //
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold);
            this.lblCaption.ForeColor = System.Drawing.Color.FromArgb(25, 108, 228);
            this.lblCaption.Location = new System.Drawing.Point(11, 3);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(111, 21);
            this.lblCaption.TabIndex = 24;
            this.lblCaption.Text = "NEW GAME";
            //
            // NewGameDialogControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.btnCloseDialog);
            this.Controls.Add(this.newGamePanel);
            this.Controls.Add(this.btnCreateGame);
            this.Controls.Add(this.btnCancel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NewGameDialogControl";
            this.Size = new System.Drawing.Size(311, 354);
            this.newGamePanel.ResumeLayout(false);
            this.newGamePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
