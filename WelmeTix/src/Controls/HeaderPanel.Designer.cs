namespace WelmeTix.Controls
{
    partial class HeaderPanel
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
            this.lblCrystalBalance = new System.Windows.Forms.Label();
            this.lblCharacterName = new System.Windows.Forms.Label();
            this.characterImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.characterImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCrystalBalance
            // 
            this.lblCrystalBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblCrystalBalance.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblCrystalBalance.ForeColor = System.Drawing.Color.White;
            this.lblCrystalBalance.Location = new System.Drawing.Point(852, 11);
            this.lblCrystalBalance.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.lblCrystalBalance.Name = "lblCrystalBalance";
            this.lblCrystalBalance.Size = new System.Drawing.Size(126, 40);
            this.lblCrystalBalance.TabIndex = 1;
            this.lblCrystalBalance.Text = "0";
            this.lblCrystalBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCharacterName
            // 
            this.lblCharacterName.AutoEllipsis = true;
            this.lblCharacterName.AutoSize = true;
            this.lblCharacterName.BackColor = System.Drawing.Color.Transparent;
            this.lblCharacterName.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblCharacterName.ForeColor = System.Drawing.Color.White;
            this.lblCharacterName.Location = new System.Drawing.Point(627, 20);
            this.lblCharacterName.Name = "lblCharacterName";
            this.lblCharacterName.Size = new System.Drawing.Size(172, 24);
            this.lblCharacterName.TabIndex = 2;
            this.lblCharacterName.Text = "Character Name";
            // 
            // characterImage
            // 
            this.characterImage.BackColor = System.Drawing.Color.White;
            this.characterImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.characterImage.Location = new System.Drawing.Point(582, 12);
            this.characterImage.Margin = new System.Windows.Forms.Padding(0);
            this.characterImage.Name = "characterImage";
            this.characterImage.Size = new System.Drawing.Size(40, 40);
            this.characterImage.TabIndex = 3;
            this.characterImage.TabStop = false;
            // 
            // HeaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.characterImage);
            this.Controls.Add(this.lblCharacterName);
            this.Controls.Add(this.lblCrystalBalance);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HeaderPanel";
            this.Size = new System.Drawing.Size(1009, 72);
            ((System.ComponentModel.ISupportInitialize)(this.characterImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCrystalBalance;
        private System.Windows.Forms.Label lblCharacterName;
        private System.Windows.Forms.PictureBox characterImage;
    }
}
