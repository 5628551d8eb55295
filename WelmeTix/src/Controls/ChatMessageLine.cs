/*
 * Draws one chat message as a control that sizes itself to fit the text, and reports right-clicks
 * together with the sender's name. Text, color and font come in through write-only properties. The
 * first paint measures the text and caches the result. MessageHeight turns that width into a line
 * count and a pixel height, and the paint handler applies that height before drawing. Because both
 * values are cached once they are nonzero, the Message, font or width set before the first paint
 * decide the height for the life of the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    public partial class ChatMessageLine : UserControl
    {
        /// <summary>
        /// Handlers receive the control, the click point in this control's coordinates and the
        /// stored ChatterName.
        /// </summary>
        internal delegate void ChatterRightClicked(object sender, Point mouseLocation, string name);
        internal event ChatterRightClicked onChatterRightClick;


        string chatterName;
        Color messageColor;
        /// <summary>
        /// Default font; a font given through MessageFont replaces it only if set before the first
        /// paint, since measurement is cached.
        /// </summary>
        Font messageFont = new Font("Arial", 10f);
        int messageHeight;
        SizeF messageLength;
        string messageText;
        int numberOfLinesToDisplay;


        /// <summary>
        /// Hub chats get a 250-pixel width; otherwise the designer width of 290 is kept.
        /// </summary>
        public ChatMessageLine(bool isChatInHUb)
        {
            this.InitializeComponent();
            this.ReduceFlickering();
            if (isChatInHUb)
            {
                this.Width = 250;
            }

        }


        internal Color MessageColor
        {
            set { messageColor = value; }
        }
        internal string ChatterName
        {
            get { return chatterName; }
            set { chatterName = value; }
        }
        internal string Message
        {
            set { messageText = value; }
        }
        internal Font MessageFont
        {
            set { messageFont = value; }
        }
        int MessageHeight
        {
            get
            {
                if (numberOfLinesToDisplay == 0)
                {
                    // Unwrapped text width divided by control width, rounded up: a 600-pixel
                    // message in a 290-pixel line gives ceiling(2.07) = 3 lines.
                    numberOfLinesToDisplay = (int)Math.Ceiling(messageLength.Width / this.Width);
                }
                if (messageHeight == 0)
                {
                    // Three lines give a height of three times the font's line height.
                    messageHeight = numberOfLinesToDisplay * messageFont.Height;
                }
                return messageHeight;
            }
        }
        internal int LineWidth
        {
            set { this.Width = value; }
        }


        private void ChatMessageLine_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.RaiseChatterRightClicked(this, e.Location);
            }
        }

        private void ChatMessageLine_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A zero width means nothing has been measured yet, so the text is measured only once.
            if (this.messageLength.Width == 0)
            {
                messageLength = g.MeasureString(this.messageText, this.messageFont);
            }
            SolidBrush brush = new SolidBrush(this.messageColor);
            // The height must be set before drawing so that the wrapped lines fit inside
            // ClientRectangle.
            this.Height = this.MessageHeight;
            g.DrawString(this.messageText, this.messageFont, brush, this.ClientRectangle);
            brush.Dispose();
        }

        void ReduceFlickering()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        void RaiseChatterRightClicked(Object sender, Point mouseLocation)
        {
            if (this.onChatterRightClick != null)
            {
                // Raised only when at least one handler is attached.
                this.onChatterRightClick(sender, mouseLocation, ChatterName);
            }
        }
    }
}
