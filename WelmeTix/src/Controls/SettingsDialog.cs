namespace WelmeTix.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Settings dialog: graphics level (0 low, 1 medium, 2 high) and window mode. Reports through
    /// onReply, true for OK and false for Cancel or Close; the host closes it.
    /// </summary>
    public class SettingsDialog : UserControl
    {
        #region Fields

        private Label lblCaption;
        private Label lblGraphics;
        private Label lblWindowMode;
        private ComboBox cmbGraphicsLevel;
        private RadioButton rdoWindowed;
        private RadioButton rdoFullScreen;
        private Panel controlsPanel;
        private LinkLabel btnCloseDialog;
        private Button btnOk;
        private Button btnCancel;

        internal delegate void SettingsReply(SettingsDialog sender, bool save);
        internal event SettingsReply onReply;

        #endregion

        public SettingsDialog()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackgroundImage = Utils.GetImage("General", "dialog_bg_420x250.png");
            btnOk.BackgroundImage = Utils.GetImage("General", "ok_up.png");
            btnCancel.BackgroundImage = Utils.GetImage("General", "cancel_up.png");
            btnCloseDialog.BackgroundImage = Utils.GetImage("General", "close_up.png");
        }

        #region Properties

        /// <summary>
        /// A level outside the list's range shows as the nearest one.
        /// </summary>
        internal int GraphicsLevel
        {
            // Reads -1 until a level has been set or picked, since the list starts with nothing
            // selected.
            get { return cmbGraphicsLevel.SelectedIndex; }
            // With the three levels, 7 becomes 2 (High) and -3 becomes 0 (Low).
            set { cmbGraphicsLevel.SelectedIndex = Math.Max(0, Math.Min(cmbGraphicsLevel.Items.Count - 1, value)); }
        }

        internal bool FullScreen
        {
            get { return rdoFullScreen.Checked; }
            set
            {
                rdoFullScreen.Checked = value;
                // Set explicitly, because unchecking rdoFullScreen does not check rdoWindowed,
                // which would leave neither selected.
                rdoWindowed.Checked = !value;
            }
        }

        #endregion

        #region Events

        private void btnOk_Click(object sender, EventArgs e)
        {
            RaiseReply(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            RaiseReply(false);
        }

        private void RaiseReply(bool save)
        {
            // The click sound plays even when nobody listens to onReply, and for the Close link as
            // well as for Cancel.
            Utils.PlaySound(TalsaTo.SharedConst.SOUNDS.BTN_CLICK);
            if (onReply != null)
                onReply(this, save);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblCaption = new Label();
            this.lblGraphics = new Label();
            this.lblWindowMode = new Label();
            this.cmbGraphicsLevel = new ComboBox();
            this.rdoWindowed = new RadioButton();
            this.rdoFullScreen = new RadioButton();
            this.controlsPanel = new Panel();
            this.btnCloseDialog = new LinkLabel();
            this.btnOk = Utils.NewImageButton("btnOk", 103, 196, 104, 40);
            this.btnCancel = Utils.NewImageButton("btnCancel", 212, 196, 104, 40);
            this.controlsPanel.SuspendLayout();
            this.SuspendLayout();
            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = Color.Transparent;
            this.lblCaption.Font = new Font("Arial", 13F, FontStyle.Bold);
            this.lblCaption.ForeColor = Color.FromArgb(25, 108, 228);
            this.lblCaption.Location = new Point(8, 4);
            this.lblCaption.Text = "SETTINGS";
            this.lblGraphics.AutoSize = true;
            this.lblGraphics.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.lblGraphics.Location = new Point(20, 22);
            this.lblGraphics.Text = "Graphics level";
            this.cmbGraphicsLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGraphicsLevel.Items.AddRange(new object[] { "Low", "Medium", "High" });
            this.cmbGraphicsLevel.Location = new Point(160, 19);
            this.cmbGraphicsLevel.Name = "cmbGraphicsLevel";
            this.cmbGraphicsLevel.Size = new Size(180, 21);
            this.lblWindowMode.AutoSize = true;
            this.lblWindowMode.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.lblWindowMode.Location = new Point(20, 70);
            this.lblWindowMode.Text = "Window mode";
            this.rdoWindowed.AutoSize = true;
            this.rdoWindowed.Location = new Point(160, 68);
            this.rdoWindowed.Name = "rdoWindowed";
            this.rdoWindowed.Text = "Windowed";
            this.rdoFullScreen.AutoSize = true;
            this.rdoFullScreen.Location = new Point(260, 68);
            this.rdoFullScreen.Name = "rdoFullScreen";
            this.rdoFullScreen.Text = "Full screen";
            this.controlsPanel.BackColor = Color.FromArgb(222, 236, 255);
            this.controlsPanel.Controls.Add(this.lblGraphics);
            this.controlsPanel.Controls.Add(this.cmbGraphicsLevel);
            this.controlsPanel.Controls.Add(this.lblWindowMode);
            this.controlsPanel.Controls.Add(this.rdoWindowed);
            this.controlsPanel.Controls.Add(this.rdoFullScreen);
            this.controlsPanel.Location = new Point(11, 40);
            this.controlsPanel.Size = new Size(394, 142);
            this.btnCloseDialog.BackColor = Color.Transparent;
            this.btnCloseDialog.Location = new Point(383, 2);
            this.btnCloseDialog.Margin = new Padding(0);
            this.btnCloseDialog.Size = new Size(23, 23);
            this.btnCloseDialog.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.BackgroundImageLayout = ImageLayout.None;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.BackgroundImageLayout = ImageLayout.None;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.controlsPanel);
            this.Controls.Add(this.btnCloseDialog);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCaption);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "SettingsDialog";
            this.Size = new Size(416, 246);
            this.controlsPanel.ResumeLayout(false);
            this.controlsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
