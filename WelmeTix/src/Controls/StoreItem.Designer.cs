namespace WelmeTix.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    sealed public partial class StoreItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblCrystalIcon = new System.Windows.Forms.Label();
            lblItemName = new System.Windows.Forms.Label();
            lblItemPrice = new System.Windows.Forms.Label();
            btnBuy = new System.Windows.Forms.LinkLabel();
            itemDisplayPanel = new System.Windows.Forms.Panel();
            ItemPictureBoxBG = new System.Windows.Forms.PictureBox();
            lineSepratorImage = new System.Windows.Forms.PictureBox();
            statusImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(ItemPictureBoxBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSepratorImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(statusImage)).BeginInit();
            SuspendLayout();
            // 
            // lblCrystalIcon
            // 
            lblCrystalIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblCrystalIcon.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblCrystalIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(135)))), ((int)(((byte)(255)))));
            lblCrystalIcon.Location = new System.Drawing.Point(129, 41);
            lblCrystalIcon.Margin = new System.Windows.Forms.Padding(0);
            lblCrystalIcon.Name = "lblCrystalIcon";
            lblCrystalIcon.Size = new System.Drawing.Size(20, 20);
            lblCrystalIcon.TabIndex = 2;
            lblCrystalIcon.Click += StoreItem_Click;
            // 
            // lblItemName
            // 
            lblItemName.AutoEllipsis = true;
            lblItemName.Font = new System.Drawing.Font("Arial", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(99)))), ((int)(((byte)(210)))));
            lblItemName.Location = new System.Drawing.Point(125, 12);
            lblItemName.Margin = new System.Windows.Forms.Padding(0);
            lblItemName.Name = "lblItemName";
            lblItemName.Size = new System.Drawing.Size(162, 29);
            lblItemName.TabIndex = 3;
            lblItemName.Text = "name";
            lblItemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblItemName.Click += StoreItem_Click;
            // 
            // lblItemPrice
            // 
            lblItemPrice.Font = new System.Drawing.Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
            lblItemPrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(156)))), ((int)(((byte)(255)))));
            lblItemPrice.Location = new System.Drawing.Point(151, 42);
            lblItemPrice.Name = "lblItemPrice";
            lblItemPrice.Size = new System.Drawing.Size(107, 17);
            lblItemPrice.TabIndex = 5;
            lblItemPrice.Text = "0";
            lblItemPrice.Click += StoreItem_Click;
            // 
            // btnBuy
            // 
            btnBuy.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            btnBuy.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            btnBuy.Location = new System.Drawing.Point(132, 98);
            btnBuy.Margin = new System.Windows.Forms.Padding(0);
            btnBuy.Name = "btnBuy";
            btnBuy.Size = new System.Drawing.Size(62, 31);
            btnBuy.TabIndex = 6;
            btnBuy.Text = "\r\n";
            btnBuy.MouseLeave += btnBuy_MouseLeave;
            btnBuy.Click += btnBuy_Click;
            btnBuy.MouseDown += btnBuy_MouseDown;
            btnBuy.MouseEnter += btnBuy_MouseEnter;
            btnBuy.MouseUp += btnBuy_MouseUp;
            // 
            // itemDisplayPanel
            // 
            itemDisplayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(185)))));
            itemDisplayPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            itemDisplayPanel.Location = new System.Drawing.Point(21, 23);
            itemDisplayPanel.Margin = new System.Windows.Forms.Padding(0);
            itemDisplayPanel.Name = "itemDisplayPanel";
            itemDisplayPanel.Size = new System.Drawing.Size(99, 102);
            itemDisplayPanel.TabIndex = 7;
            itemDisplayPanel.Click += StoreItem_Click;
            // 
            // ItemPictureBoxBG
            // 
            ItemPictureBoxBG.BackColor = System.Drawing.Color.Transparent;
            ItemPictureBoxBG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ItemPictureBoxBG.Location = new System.Drawing.Point(11, 12);
            ItemPictureBoxBG.Margin = new System.Windows.Forms.Padding(0);
            ItemPictureBoxBG.Name = "ItemPictureBoxBG";
            ItemPictureBoxBG.Size = new System.Drawing.Size(118, 123);
            ItemPictureBoxBG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            ItemPictureBoxBG.TabIndex = 8;
            ItemPictureBoxBG.TabStop = false;
            ItemPictureBoxBG.Click += StoreItem_Click;
            // 
            // lineSepratorImage
            // 
            lineSepratorImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            lineSepratorImage.Location = new System.Drawing.Point(0, 140);
            lineSepratorImage.Margin = new System.Windows.Forms.Padding(0);
            lineSepratorImage.Name = "lineSepratorImage";
            lineSepratorImage.Size = new System.Drawing.Size(351, 1);
            lineSepratorImage.TabIndex = 9;
            lineSepratorImage.TabStop = false;
            // 
            // statusImage
            // 
            statusImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            statusImage.Location = new System.Drawing.Point(129, 96);
            statusImage.Name = "statusImage";
            statusImage.Size = new System.Drawing.Size(67, 27);
            statusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            statusImage.TabIndex = 10;
            statusImage.TabStop = false;
            statusImage.Click += StoreItem_Click;
            // 
            // StoreItem
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            Controls.Add(statusImage);
            Controls.Add(lineSepratorImage);
            Controls.Add(itemDisplayPanel);
            Controls.Add(ItemPictureBoxBG);
            Controls.Add(btnBuy);
            Controls.Add(lblItemPrice);
            Controls.Add(lblItemName);
            Controls.Add(lblCrystalIcon);
            DoubleBuffered = true;
            Margin = new System.Windows.Forms.Padding(0);
            Name = "StoreItem";
            Size = new System.Drawing.Size(336, 145);
            Click += StoreItem_Click;
            ((System.ComponentModel.ISupportInitialize)(ItemPictureBoxBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSepratorImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(statusImage)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Label lblCrystalIcon;
        private Label lblItemName;
        private Label lblItemPrice;
        private LinkLabel btnBuy;
        private Panel itemDisplayPanel;
        private PictureBox ItemPictureBoxBG;
        private PictureBox lineSepratorImage;
        private PictureBox statusImage;
    }
}
