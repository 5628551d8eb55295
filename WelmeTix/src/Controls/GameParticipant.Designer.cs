namespace WelmeTix.Controls
{
    partial class GameParticipant
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnKick = new System.Windows.Forms.Button();
            this.charImage = new System.Windows.Forms.PictureBox();
            this.participantPanel = new System.Windows.Forms.Panel();
            this.statusImage = new System.Windows.Forms.PictureBox();
            this.lblPlayerName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.charImage)).BeginInit();
            this.participantPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusImage)).BeginInit();
            this.SuspendLayout();
            // 
            // btnKick
            // 
            this.btnKick.BackColor = System.Drawing.Color.DarkGray;
            this.btnKick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnKick.FlatAppearance.BorderSize = 0;
            this.btnKick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnKick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnKick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnKick.Location = new System.Drawing.Point(20, 239);
            this.btnKick.Margin = new System.Windows.Forms.Padding(0);
            this.btnKick.Name = "btnKick";
            this.btnKick.Size = new System.Drawing.Size(109, 23);
            this.btnKick.TabIndex = 0;
            this.btnKick.UseVisualStyleBackColor = false;
            this.btnKick.Visible = false;
            this.btnKick.MouseLeave += new System.EventHandler(this.btnKick_MouseLeave);
            this.btnKick.Click += new System.EventHandler(this.btnKick_Click);
            this.btnKick.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnKick_MouseDown);
            this.btnKick.MouseEnter += new System.EventHandler(this.btnKick_MouseEnter);
            this.btnKick.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnKick_MouseUp);
            // 
            // charImage
            // 
            this.charImage.BackColor = System.Drawing.Color.Transparent;
            this.charImage.Location = new System.Drawing.Point(4, 20);
            this.charImage.Name = "charImage";
            this.charImage.Size = new System.Drawing.Size(132, 184);
            this.charImage.TabIndex = 1;
            this.charImage.TabStop = false;
            this.charImage.Click += new System.EventHandler(this.GameParticipant_Click);
            this.charImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.charImage_MouseClick);
            // 
            // participantPanel
            // 
            this.participantPanel.BackColor = System.Drawing.Color.Transparent;
            this.participantPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.participantPanel.Controls.Add(this.statusImage);
            this.participantPanel.Controls.Add(this.lblPlayerName);
            this.participantPanel.Controls.Add(this.charImage);
            this.participantPanel.Location = new System.Drawing.Point(4, 7);
            this.participantPanel.Margin = new System.Windows.Forms.Padding(0);
            this.participantPanel.Name = "participantPanel";
            this.participantPanel.Size = new System.Drawing.Size(141, 227);
            this.participantPanel.TabIndex = 2;
            // 
            // statusImage
            // 
            this.statusImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.statusImage.Location = new System.Drawing.Point(4, 1);
            this.statusImage.Margin = new System.Windows.Forms.Padding(0);
            this.statusImage.Name = "statusImage";
            this.statusImage.Size = new System.Drawing.Size(110, 19);
            this.statusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.statusImage.TabIndex = 3;
            this.statusImage.TabStop = false;
            // 
            // lblPlayerName
            // 
            this.lblPlayerName.AutoSize = true;
            this.lblPlayerName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblPlayerName.Location = new System.Drawing.Point(6, 205);
            this.lblPlayerName.Margin = new System.Windows.Forms.Padding(0);
            this.lblPlayerName.Name = "lblPlayerName";
            this.lblPlayerName.Size = new System.Drawing.Size(85, 16);
            this.lblPlayerName.TabIndex = 2;
            this.lblPlayerName.Text = "playerName";
            this.lblPlayerName.Click += new System.EventHandler(this.GameParticipant_Click);
            // 
            // GameParticipant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.participantPanel);
            this.Controls.Add(this.btnKick);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GameParticipant";
            this.Size = new System.Drawing.Size(156, 274);
            this.Click += new System.EventHandler(this.GameParticipant_Click);
            ((System.ComponentModel.ISupportInitialize)(this.charImage)).EndInit();
            this.participantPanel.ResumeLayout(false);
            this.participantPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusImage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnKick;
        public System.Windows.Forms.PictureBox charImage;
        private System.Windows.Forms.Panel participantPanel;
        private System.Windows.Forms.Label lblPlayerName;
        private System.Windows.Forms.PictureBox statusImage;
    }
}
