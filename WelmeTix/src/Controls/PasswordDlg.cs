/*
 * Asks for a room password and reports the user's choice through onClosePaswordScreenRequest. The
 * host sets RoomName before showing the control. OK raises the event with that name and true,
 * while Cancel and the close link raise it with false. The entered text is not carried by the
 * event and is read through Password. The remaining handlers only swap button images for the hover
 * and pressed states.
 */
namespace WelmeTix.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PasswordDlg : UserControl
    {
        private IContainer components;
        private TextBox txtPassword;
        private Label label1;
        private LinkLabel btnCloseDialog;
        private Button btnCancel;
        private Button btnOk;
        private Label lblCaption;
        private Panel controlsPanel;
        /// <summary>
        /// Set by the host through RoomName and passed back unchanged in every callback, so the
        /// listener knows which room the answer is for.
        /// </summary>
        private string roomName;

        public PasswordDlg()
        {
            this.InitializeComponent();
            this.ReduceFlickering();
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.BorderSize = 0;
            // Replaces the FixedSingle border set in InitializeComponent, so only the close image
            // shows.
            this.btnCloseDialog.BorderStyle = BorderStyle.None;
            this.setDefaultImages();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.RaiseOnCancel();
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
        /// Release returns to the up image even if the pointer is still over the button.
        /// </summary>
        private void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
        }

        private void btnCloseDialog_Click(object sender, EventArgs e)
        {
            this.RaiseOnCancel();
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

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.onClosePaswordScreenRequest != null)
            {
                // Carries only the room name and true; the typed text stays in the box for
                // Password to return.
                this.onClosePaswordScreenRequest(this.roomName, true);
            }
        }

        private void btnOk_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnOk.BackgroundImage = Utils.GetImage("General", "ok_pressed.png");
        }

        private void btnOk_MouseEnter(object sender, EventArgs e)
        {
            this.btnOk.BackgroundImage = Utils.GetImage("General", "ok_over.png");
        }

        private void btnOk_MouseLeave(object sender, EventArgs e)
        {
            this.btnOk.BackgroundImage = Utils.GetImage("General", "ok_up.png");
        }

        private void btnOk_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnOk.BackgroundImage = Utils.GetImage("General", "ok_up.png");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtPassword = new TextBox();
            this.label1 = new Label();
            this.btnCloseDialog = new LinkLabel();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.lblCaption = new Label();
            this.controlsPanel = new Panel();
            this.controlsPanel.SuspendLayout();
            base.SuspendLayout();
            this.txtPassword.Location = new Point(113, 75);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(165, 20);
            this.txtPassword.TabIndex = 6;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            this.label1.Location = new Point(85, 47);
            this.label1.Name = "label1";
            this.label1.Size = new Size(225, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Enter password to join this session";
            this.btnCloseDialog.BackColor = Color.Transparent;
            this.btnCloseDialog.BorderStyle = BorderStyle.FixedSingle;
            this.btnCloseDialog.Location = new Point(383, 2);
            this.btnCloseDialog.Margin = new Padding(0);
            this.btnCloseDialog.Name = "btnCloseDialog";
            this.btnCloseDialog.Size = new Size(23, 23);
            this.btnCloseDialog.TabIndex = 26;
            this.btnCloseDialog.MouseLeave += new EventHandler(this.btnCloseDialog_MouseLeave);
            this.btnCloseDialog.Click += new EventHandler(this.btnCloseDialog_Click);
            this.btnCloseDialog.MouseDown += new MouseEventHandler(this.btnCloseDialog_MouseDown);
            this.btnCloseDialog.MouseEnter += new EventHandler(this.btnCloseDialog_MouseEnter);
            this.btnCloseDialog.MouseUp += new MouseEventHandler(this.btnCloseDialog_MouseUp);
            this.btnCancel.BackgroundImageLayout = ImageLayout.None;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Location = new Point(212, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(104, 40);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.MouseLeave += new EventHandler(this.btnCancel_MouseLeave);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseDown += new MouseEventHandler(this.btnCancel_MouseDown);
            this.btnCancel.MouseEnter += new EventHandler(this.btnCancel_MouseEnter);
            this.btnCancel.MouseUp += new MouseEventHandler(this.btnCancel_MouseUp);
            this.btnOk.BackgroundImageLayout = ImageLayout.None;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.Location = new Point(103, 196);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(104, 40);
            this.btnOk.TabIndex = 24;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.MouseLeave += new EventHandler(this.btnOk_MouseLeave);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnOk.MouseDown += new MouseEventHandler(this.btnOk_MouseDown);
            this.btnOk.MouseEnter += new EventHandler(this.btnOk_MouseEnter);
            this.btnOk.MouseUp += new MouseEventHandler(this.btnOk_MouseUp);
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = Color.Transparent;
            this.lblCaption.Font = new Font("Arial", 13f, FontStyle.Bold);
            this.lblCaption.ForeColor = Color.FromArgb(25, 108, 228);
            this.lblCaption.Location = new Point(8, 4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(196, 21);
            this.lblCaption.TabIndex = 23;
            this.lblCaption.Text = "PASSWORD NEEDED";
            this.controlsPanel.BackColor = Color.FromArgb(222, 236, 255);
            this.controlsPanel.Controls.Add(this.txtPassword);
            this.controlsPanel.Controls.Add(this.label1);
            this.controlsPanel.Location = new Point(11, 40);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new Size(394, 142);
            this.controlsPanel.TabIndex = 27;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.Controls.Add(this.controlsPanel);
            base.Controls.Add(this.btnCloseDialog);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.lblCaption);
            base.DoubleBuffered = true;
            base.Margin = new Padding(0);
            base.Name = "PasswordDlg";
            base.Size = new Size(416, 246);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Full painting in WM_PAINT with double buffering reduces flicker when button images are
        /// swapped.
        /// </summary>
        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// The cancel button and the close link both end here, reporting the room with ok false.
        /// </summary>
        private void RaiseOnCancel()
        {
            if (this.onClosePaswordScreenRequest != null)
            {
                this.onClosePaswordScreenRequest(this.roomName, false);
            }
        }

        private void setDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("General", "dialog_bg_420x250.png");
            this.btnOk.BackgroundImage = Utils.GetImage("General", "ok_up.png");
            this.btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
            this.btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        /// <summary>
        /// Read from the text box on each access, with no trimming or checks, so it returns an
        /// empty string when nothing was typed.
        /// </summary>
        public string Password
        {
            get
            {
                return this.txtPassword.Text;
            }
        }

        public string RoomName
        {
            get
            {
                return this.roomName;
            }
            set
            {
                this.roomName = value;
            }
        }

        /// <summary>
        /// A field-like event that is null until a listener subscribes, which is why both places
        /// that raise it check it first.
        /// </summary>
        internal event ClosePaswordScreenRequest onClosePaswordScreenRequest;

        internal delegate void ClosePaswordScreenRequest(string roomName, bool ok);
    }
}
