/*
 * Shows a top bar with the character's name, avatar and crystal balance over a background image.
 * Text and image setters write straight into the child controls. SessionRewardPoints is only
 * stored and is not displayed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TalsaTo;

namespace WelmeTix.Controls
{
    public partial class HeaderPanel : UserControl
    {
        private String rewardPoints;

        public HeaderPanel()
        {
            InitializeComponent();
            this.ReduceFlickering();
            this.SetDefaultImages();
        }

        void ReduceFlickering()
        {
            // Custom painting with double buffering draws the background image without flicker.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);            
        }

        void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("HUB", "top_bar.png");
        }

        internal String NameDisplay
        {
            set
            {
                this.lblCharacterName.Text = value;
            }
        }
        internal Image CharacterImage
        {
            set
            {
                this.characterImage.BackgroundImage = value;
            }
        }
        internal String CrystalBalance
        {
            get { return this.lblCrystalBalance.Text; }
            // The balance is kept only as label text, so callers pass a string that is already
            // formatted.
            set { this.lblCrystalBalance.Text = value; }
        }

        internal string SessionRewardPoints
        {
            get { return rewardPoints; }
            set { rewardPoints = value; }
        }
        /// <summary>
        /// Removes and disposes the avatar and both labels. Nothing here adds them back, so later
        /// name or balance updates change labels that are no longer shown.
        /// </summary>
        internal void HideuserInfo()
        {
            // Walking backwards keeps the indices valid while disposing each child, which also
            // takes it out of the collection.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
                this.Controls[i].Dispose();
            // Clears anything still left after disposal.
            this.Controls.Clear();
            
        }
    }
}
