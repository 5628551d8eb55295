/*
 * Draws the session-room players panel: two team lists above a Start/Ready button and a Switch
 * Team button, both skinned with images from Utils.GetImage. Callers store the button states
 * through the SwitchTeamImage and StartReadyButtonImage setters, and each mouse handler picks the
 * up, over, down or pressed image from whichever state is stored. The Start/Ready button animates
 * a GIF: ImageAnimator calls Animate, which invalidates the button, and btnGameStart_Paint draws
 * the next frame while animateButton is true. Dispose in the designer part stops both GIF
 * animations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    public partial class GameParticipantsContainer : UserControl
    {
        /// <summary>
        /// While true, btnGameStart_Paint draws an animation frame over the button; the setters and
        /// mouse handlers toggle it.
        /// </summary>
        private bool animateButton;
        /// <summary>
        /// Last value given to StartReadyButtonImage; only "Start!", "Ready" and "Not Ready" select
        /// images, so any other value, including null before the first set, matches no handler
        /// branch.
        /// </summary>
        private string startReadyButtonState;
        /// <summary>
        /// Selects the image family for btnSwitchTeam; it holds the enum's default value until
        /// SwitchTeamImage is set.
        /// </summary>
        private Const.SWITCH_TEAM_BUTTON switchTeamButtonStatus;

        public GameParticipantsContainer()
        {
            InitializeComponent();

            ReduceFlickering();

            SetDefaultImages();
        }

        #region reset flickering behavior
        private void ReduceFlickering()
        {
            // Paints everything in WM_PAINT through an off-screen buffer, skipping the separate
            // background erase that would otherwise flash between frames.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region assign button images
        private void SetDefaultImages()
        {
            this.BackgroundImage = Utils.GetImage("SessionRoom", "players_box.png");
        }

        /// <summary>
        /// Set this before SwitchTeamEnabled, since that setter chooses the disabled or up image
        /// from the status stored here.
        /// </summary>
        internal Const.SWITCH_TEAM_BUTTON SwitchTeamImage
        {
            set
            {
                switchTeamButtonStatus = value;

                switch (value)
                {
                    case Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM:
                        {
                            this.btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switch_btn_up.png");

                            break;
                        }
                    case Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS:
                        {
                            this.btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switchmember_btn_up.png");

                            break;
                        }
                }
            }
        }

        public bool SwitchTeamEnabled
        {
            get { return this.btnSwitchTeam.Enabled; }
            // Also swaps to the up or disabled image of the current family; if the status is
            // neither enum value, only Enabled changes.
            set
            {
                this.btnSwitchTeam.Enabled = value;

                if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM)
                {
                    this.btnSwitchTeam.BackgroundImage = (!value ? Utils.GetImage("SessionRoom", "switch_btn_disabled.png") : Utils.GetImage("SessionRoom", "switch_btn_up.png"));
                }

                if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS)
                {
                    this.btnSwitchTeam.BackgroundImage = (!value ? Utils.GetImage("SessionRoom", "switchmember_btn_disabled.png") : Utils.GetImage("SessionRoom", "switchmember_btn_up.png"));
                }

            }
        }

        public bool StartButtonEnabled
        {
            get { return this.btnGameStart.Enabled; }
            set
            {
                this.btnGameStart.Enabled = value;

                // Enabling starts the start GIF and gives the button the panel's BackColor, so the
                // Graphics.Clear in btnGameStart_Paint blends with the panel; disabling stops
                // frame drawing and shows a static disabled image.
                if (value == true)
                {
                    animateButton = true;
                    ImageAnimator.Animate(Utils.GetImage("SessionRoom", "start_btn_animation.gif"), new EventHandler(this.Animate));
                    btnGameStart.BackColor = BackColor;
                }
                else
                {
                    animateButton = false;
                    this.btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "start_btn_disabled.png");
                }
            }
        }

        /// <summary>
        /// "Ready" starts the ready GIF animating, "Start!" sets the start GIF as background and
        /// turns frame drawing on, and "Not Ready" shows a static image with drawing off.
        /// </summary>
        internal string StartReadyButtonImage
        {
            set
            {
                startReadyButtonState = value;

                if (value == "Ready")
                {
                    ImageAnimator.Animate(Utils.GetImage("SessionRoom", "ready_btn_animation.gif"), new EventHandler(this.Animate));
                    animateButton = true;
                }

                if (value == "Not Ready")
                {
                    this.btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "notready_btn_up.png");
                    animateButton = false;
                }

                if (value == "Start!")
                {
                    this.btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "start_btn_animation.gif");
                    animateButton = true;
                }
            }
        }

        /// <summary>
        /// ImageAnimator calls this when a GIF frame is due; invalidating raises Paint on
        /// btnGameStart, where btnGameStart_Paint draws the frame.
        /// </summary>
        private void Animate(object sender, EventArgs e)
        {
            this.btnGameStart.Invalidate();
        }
        #endregion

        #region handle mouse events for buttons (btnGameStart)
        /// <summary>
        /// Turns frame drawing off first so the pressed image is not painted over by the animation.
        /// </summary>
        private void btnGameStart_MouseDown(object sender, MouseEventArgs e)
        {
            animateButton = false;

            if (startReadyButtonState == "Start!")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "start_btn_down.png");
            }
            if (startReadyButtonState == "Not Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "notready_btn_pressed.png");

            }
            if (startReadyButtonState == "Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "ready_btn_down.png");

            }


        }

        private void btnGameStart_MouseEnter(object sender, EventArgs e)
        {        
            animateButton = false;

            if (startReadyButtonState == "Start!")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "start_btn_over.png");
            }
            if (startReadyButtonState == "Not Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "notready_btn_over.png");

            }
            if (startReadyButtonState == "Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "ready_btn_over.png");

            }
        }

        /// <summary>
        /// Animated states resume frame drawing with their GIF; "Not Ready" returns to its static
        /// up image.
        /// </summary>
        private void btnGameStart_MouseLeave(object sender, EventArgs e)
        {
            if (startReadyButtonState == "Start!")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "start_btn_animation.gif");
                animateButton = true;
            }
            if (startReadyButtonState == "Not Ready")
            {
                animateButton = false;
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "notready_btn_up.png");
            }
            if (startReadyButtonState == "Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "ready_btn_animation.gif");
                animateButton = true;
            }
        }

        /// <summary>
        /// After release the static up image stays, animation off, until the pointer leaves or a
        /// setter runs again.
        /// </summary>
        private void btnGameStart_MouseUp(object sender, MouseEventArgs e)
        {
            animateButton = false;

            if (startReadyButtonState == "Start!")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "start_btn_up.png");
            }
            if (startReadyButtonState == "Not Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "notready_btn_up.png");
            }
            if (startReadyButtonState == "Ready")
            {
                btnGameStart.BackgroundImage = Utils.GetImage("SessionRoom", "ready_btn_up.png");
            }
        }
        #endregion

        #region handle mouse events for buttons (btnSwitchTeam)
        /// <summary>
        /// The Switch Team handlers only swap images for the current family and never animate.
        /// </summary>
        private void btnSwitchTeam_MouseDown(object sender, MouseEventArgs e)
        {
               if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM)
               {
                   btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switch_btn_down.png");
               }
               if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS)
               {
                   btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switchmember_btn_down.png");

               }
        }

        private void btnSwitchTeam_MouseEnter(object sender, EventArgs e)
        {
            if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM)
            {
                btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switch_btn_over.png");
            }
            if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS)
            {
                btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switchmember_btn_over.png");
            }
        }

        private void btnSwitchTeam_MouseLeave(object sender, EventArgs e)
        {
            if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM)
            {
                btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switch_btn_up.png");
            }
            if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS)
            {
                btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switchmember_btn_up.png");
            }
        }

        /// <summary>
        /// Same images as MouseLeave.
        /// </summary>
        private void btnSwitchTeam_MouseUp(object sender, MouseEventArgs e)
        {
            if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM)
            {
                btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switch_btn_up.png");
            }
            if (switchTeamButtonStatus == Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS)
            {
                btnSwitchTeam.BackgroundImage = Utils.GetImage("SessionRoom", "switchmember_btn_up.png");
            }
        }

        /// <summary>
        /// When animateButton is false nothing is drawn here and the button's own background image
        /// shows. Otherwise the start GIF is chosen for "Start!" and the ready GIF for every other
        /// state, including "Not Ready" or null; it is scaled to the button size, the button is
        /// cleared to its BackColor, and the frame is drawn at the top-left.
        /// </summary>
        private void btnGameStart_Paint(object sender, PaintEventArgs e)
        {

            // Get the next frame ready for rendering.
            if (animateButton == true)
            {
                Bitmap bitmap;

                if (startReadyButtonState == "Start!")
                {
                    bitmap = new Bitmap(Utils.GetImage("SessionRoom", "start_btn_animation.gif"), btnGameStart.Width, btnGameStart.Height);
                }
                else
                {
                    bitmap = new Bitmap(Utils.GetImage("SessionRoom", "ready_btn_animation.gif"), btnGameStart.Width, btnGameStart.Height);
                }
 
                // Advances the frame of every image ImageAnimator is animating.
                ImageAnimator.UpdateFrames();

                // Draw the next frame in the animation.
                e.Graphics.Clear(btnGameStart.BackColor);

                e.Graphics.DrawImage(bitmap, new Point(0, 0));
                // The scaled copy is rebuilt on each paint and released right after drawing.
                bitmap.Dispose();
            }
        }
        #endregion

    }
}
