namespace WelmeTix.Controls
{
    partial class Store
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Store));
            this.navBar = new WelmeTix.Controls.NavBar();
            this.headerPanel1 = new WelmeTix.Controls.HeaderPanel();
            this.storeItemsContainer = new WelmeTix.Controls.StoreItemsContainer();
            this.charItemOnDisplayControl = new WelmeTix.Controls.CharItemOnDisplayControl();
            this.SuspendLayout();
            // 
            // navBar
            // 
            this.navBar.BackColor = System.Drawing.Color.Transparent;
            this.navBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.navBar.Location = new System.Drawing.Point(11, 715);
            this.navBar.Margin = new System.Windows.Forms.Padding(0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(1009, 59);
            this.navBar.TabIndex = 5;
            // 
            // headerPanel1
            // 
            this.headerPanel1.BackColor = System.Drawing.Color.Transparent;
            this.headerPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.headerPanel1.Location = new System.Drawing.Point(15, 13);
            this.headerPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.Size = new System.Drawing.Size(1009, 72);
            this.headerPanel1.TabIndex = 4;
            // 
            // storeItemsContainer
            // 
            this.storeItemsContainer.BackColor = System.Drawing.Color.Transparent;
            this.storeItemsContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.storeItemsContainer.Location = new System.Drawing.Point(625, 96);
            this.storeItemsContainer.Margin = new System.Windows.Forms.Padding(0);
            this.storeItemsContainer.Name = "storeItemsContainer";
            this.storeItemsContainer.Size = new System.Drawing.Size(397, 611);
            this.storeItemsContainer.TabIndex = 3;
            // 
            // charItemOnDisplayControl
            // 
            this.charItemOnDisplayControl.BackColor = System.Drawing.Color.Transparent;
            this.charItemOnDisplayControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.charItemOnDisplayControl.Location = new System.Drawing.Point(11, 96);
            this.charItemOnDisplayControl.Margin = new System.Windows.Forms.Padding(0);
            this.charItemOnDisplayControl.Name = "charItemOnDisplayControl";
            this.charItemOnDisplayControl.Size = new System.Drawing.Size(612, 610);
            this.charItemOnDisplayControl.TabIndex = 7;
            // 
            // Store
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.navBar);
            this.Controls.Add(this.headerPanel1);
            this.Controls.Add(this.storeItemsContainer);
            this.Controls.Add(this.charItemOnDisplayControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Store";
            this.Size = new System.Drawing.Size(1024, 768);
            this.ResumeLayout(false);

        }

        #endregion

        private WelmeTix.Controls.NavBar navBar;
        private WelmeTix.Controls.HeaderPanel headerPanel1;
        private WelmeTix.Controls.StoreItemsContainer storeItemsContainer;
        private WelmeTix.Controls.CharItemOnDisplayControl charItemOnDisplayControl;






    }
}
