using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    /// <summary>
    /// The hub's news banner: one image, scaled to fit the control.
    /// </summary>
    public class NewsControl : UserControl
    {
        private PictureBox newsPicture;

        public NewsControl()
        {
            this.newsPicture = new PictureBox();
            this.SuspendLayout();
            this.newsPicture.BackColor = Color.Transparent;
            this.newsPicture.Dock = DockStyle.Fill;
            this.newsPicture.Margin = new Padding(0);
            this.newsPicture.Name = "newsPicture";
            // Zoom scales the image to fit while keeping its aspect ratio, so a banner of another
            // shape leaves transparent bands instead of being stretched.
            this.newsPicture.SizeMode = PictureBoxSizeMode.Zoom;
            this.Controls.Add(this.newsPicture);
            this.Margin = new Padding(0);
            this.Name = "NewsControl";
            this.Size = new Size(597, 140);
            // Passing false skips an immediate layout pass; the docked picture is sized on the
            // next layout.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Write-only: callers can swap the banner image, but there is no way to read it back.
        /// </summary>
        internal Image NewsImage
        {
            set { this.newsPicture.Image = value; }
        }
    }
}
