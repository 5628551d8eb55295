namespace WelmeTix.Controls
{
    partial class ChatMessageLine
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
            this.SuspendLayout();
            // 
            // ChatMessageLine
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ChatMessageLine";
            this.Size = new System.Drawing.Size(290, 31);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChatMessageLine_MouseClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChatMessageLine_Paint);
            this.ResumeLayout(false);
        }
    }
}
