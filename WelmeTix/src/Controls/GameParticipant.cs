/*
 * Shows one team slot in a session room, either a player or an empty placeholder, as a panel whose
 * background image depends on team, placeholder flag and selection. Setting Team or Selected picks
 * a PARTICIPANT_STATE and passes it to SetBGImage, which also refreshes the status indicator from
 * Status and team. The constructor sets the placeholder flag first, so later Team and Selected
 * calls already know which image set to use. Clicks on the control, its label or its picture raise
 * participantClick, right-clicks on the picture ask for a context menu, and the kick button
 * reports the player's name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TalsaTo;

namespace WelmeTix.Controls
{
    public partial class GameParticipant : UserControl
    {
        internal delegate void ContextMenuNeeded(Object sender, Point mouseLocation ,string name);
        /// <summary>
        /// Handlers get the picture box as sender, the point relative to it and the displayed
        /// player name.
        /// </summary>
        internal event  ContextMenuNeeded onContextMenuNeeded;
        internal delegate void ParticipantClick(GameParticipant sender);
        internal event ParticipantClick participantClick;
        internal delegate void ParticipantKick(string participantName);
        /// <summary>
        /// Carries the label text from PlayerName, not PlayerId.
        /// </summary>
        internal event ParticipantKick participantKick;


        bool isPlaceHolder = false;
        PlayerCustumizationData playerData;
        String playerId;
        String playerStatus;
        /// <summary>
        /// Zero means the blue team; every other value is treated as red.
        /// </summary>
        int team;



        //states of the control background
        enum PARTICIPANT_STATE
        {
            BLUE_PLAYER,
            BLUE_PLAYER_SELECTED,
            RED_PLAYER,
            RED_PLAYER_SELECTED,
            BLUE_PLACEHOLDER,
            RED_PLACEHOLDER_SELECTED,
            RED_PLACEHOLDER,
            BLUE_PLACEHOLDER_SELECTED
        }

        public GameParticipant(bool isPlaceHolderControl)
        {
            this.InitializeComponent();
            this.ReduceFlickering();
            // Overrides the designer's dark gray so the button's background images show without a
            // filled box behind them.
            this.btnKick.BackColor = Color.Transparent;
            this.IsPlaceHolder = isPlaceHolderControl;
        }

        void ReduceFlickering()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint,true);
        }

        void RaiseParticipantClick()
        {
            if (participantClick != null)
            {
                participantClick(this);
            }
        }

        void RaiseParticipantKick()
        {
            if (participantKick != null)
            {
                participantKick(this.PlayerName);
            }
        }

        void SetBGImage(PARTICIPANT_STATE participantState )
        {
            // The indicator is redrawn on every background change, so it follows a Team change
            // even if Status stays the same.
            this.SetStatusIndicator();
            switch (participantState)
            {
                case PARTICIPANT_STATE.BLUE_PLAYER:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_blue.png");
                    break;
                case PARTICIPANT_STATE.BLUE_PLAYER_SELECTED:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_blue_selected.png");
                    break;
                case PARTICIPANT_STATE.BLUE_PLACEHOLDER:
                    this.participantPanel.BackgroundImage =Utils.GetImage("SessionRoom","player_bg_blue_empty.png");
                    break;
                case PARTICIPANT_STATE.BLUE_PLACEHOLDER_SELECTED:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_blue_empty_selected.png");
                    break;
                case PARTICIPANT_STATE.RED_PLACEHOLDER:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_red_empty.png");
                    break;
                case PARTICIPANT_STATE.RED_PLACEHOLDER_SELECTED:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_red_empty_selected.png");
                    break;
                case PARTICIPANT_STATE.RED_PLAYER:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_red.png");
                    break;
                case PARTICIPANT_STATE.RED_PLAYER_SELECTED:
                    this.participantPanel.BackgroundImage = Utils.GetImage("SessionRoom", "player_bg_red_selected.png");
                    break;
            }
        }

        void SetStatusIndicator()
        {
            // A null or unrecognized status falls to the default case. For example, "Ready" on
            // team 1 gives green_indicator_1.png, and any other text on team 0 gives
            // red_indicator_2.png.
            switch (this.Status)
            {
                case "Ready":
                    if (this.team == 0)
                    {
                        this.statusImage.BackgroundImage = Utils.GetImage("SessionRoom", "green_indicator_2.png");
                    }
                    else
                    {
                        this.statusImage.BackgroundImage = Utils.GetImage("SessionRoom", "green_indicator_1.png");
                    }
                    break;
                case "Room Master":
                    if (this.team == 0)
                    {
                        this.statusImage.BackgroundImage = Utils.GetImage("SessionRoom", "master_indicator_blue.png");
                    }
                    else
                    {
                        this.statusImage.BackgroundImage = Utils.GetImage("SessionRoom", "master_indicator_red.png");
                    }
                    break;
                default:
                    if (this.team == 0)
                    {
                        this.statusImage.BackgroundImage = Utils.GetImage("SessionRoom", "red_indicator_2.png");
                    }
                    else
                    {
                        this.statusImage.BackgroundImage = Utils.GetImage("SessionRoom", "red_indicator_1.png");
                    }
                    break;


            }

        }

        /// <summary>
        /// The name is stored only as the label's text.
        /// </summary>
        internal String PlayerName
        {
            get { return this.lblPlayerName.Text; }
            set { this.lblPlayerName.Text = value; }
        }
        internal String PlayerId
        {
            get { return this.playerId; }
            set { this.playerId = value; }
        }
        bool IsPlaceHolder
        {
            get { return this.isPlaceHolder; }
            // Setting true also renames the control to "placeHolder"; setting false keeps whatever
            // Name it has.
            set { this.isPlaceHolder = value; if (value) { this.Name = "placeHolder"; }}
        }
        internal String Status
        {
            get { return this.playerStatus; }
            // Changing the status redraws the indicator at once, using the team stored at that
            // moment.
            set { this.playerStatus = value; this.SetStatusIndicator(); }
        }
        internal bool IsKickEnabled
        {
            set 
            { 
                // Showing the button resets it to the normal image; hiding it leaves its image as
                // it was.
                this.btnKick.Visible = value;
                if (value)
                {
                    this.btnKick.BackgroundImage = Utils.GetImage("SessionRoom", "kick_btn_up.png");
                }
            }
        }
        internal PlayerCustumizationData PlayerData
        {
            get { return this.playerData; }
            set { this.playerData = value; }
        }
        /// <summary>
        /// Setting the team always applies the unselected background, so any earlier selection look
        /// is lost.
        /// </summary>
        internal int Team
        {
            get { return this.team; }
            set 
            { 
                this.team = value;
                if(value == 0)
                {
                    this.lblPlayerName.ForeColor = Color.FromArgb(19,124,255);
                    if (this.IsPlaceHolder)
                    {
                        SetBGImage(PARTICIPANT_STATE.BLUE_PLACEHOLDER);
                    }
                    else
                    {
                        SetBGImage(PARTICIPANT_STATE.BLUE_PLAYER);
                    }
                }
                else
                {
                    this.lblPlayerName.ForeColor = Color.FromArgb(255,122,36);
                    if (this.IsPlaceHolder)
                    {
                        SetBGImage(PARTICIPANT_STATE.RED_PLACEHOLDER);
                    }
                    else
                    {
                        SetBGImage(PARTICIPANT_STATE.RED_PLAYER);
                    }
                }
            }
        }
        /// <summary>
        /// No selection state is stored; this only swaps the background, using the current Team and
        /// placeholder flag.
        /// </summary>
        internal bool Selected
        {
            set
            {
                if (value)
                {
                    if (this.Team == 0)
                    {
                        if (this.IsPlaceHolder)
                        {
                            SetBGImage(PARTICIPANT_STATE.BLUE_PLACEHOLDER_SELECTED);
                        }
                        else
                        {
                            SetBGImage(PARTICIPANT_STATE.BLUE_PLAYER_SELECTED);
                        }
                    }
                    else
                    {
                        if (this.IsPlaceHolder)
                        {
                            SetBGImage(PARTICIPANT_STATE.RED_PLACEHOLDER_SELECTED);
                        }
                        else
                        {
                            SetBGImage(PARTICIPANT_STATE.RED_PLAYER_SELECTED);
                        }
                    }
                }
                else
                {
                    if (this.Team == 0)
                    {
                        if (this.IsPlaceHolder)
                        {
                            SetBGImage(PARTICIPANT_STATE.BLUE_PLACEHOLDER);
                        }
                        else
                        {
                            SetBGImage(PARTICIPANT_STATE.BLUE_PLAYER);
                        }
                    }
                    else
                    {
                        if (this.IsPlaceHolder)
                        {
                            SetBGImage(PARTICIPANT_STATE.RED_PLACEHOLDER);
                        }
                        else
                        {
                            SetBGImage(PARTICIPANT_STATE.RED_PLAYER);
                        }
                    }

                }
            }
        }


        private void GameParticipant_Click(object sender, EventArgs e)
        {
            this.RaiseParticipantClick();
        }

        private void charImage_MouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                // The sender here is the picture box, so the location is relative to the picture,
                // not to this control.
                RaiseContextMenuNeeded(sender, e.Location); 
            }
            
        }

        void RaiseContextMenuNeeded(object sender, Point mousePosition)
        {
            if (this.onContextMenuNeeded != null)
            {
                onContextMenuNeeded(sender, mousePosition ,this.PlayerName);
            }
        }

        private void btnKick_Click(object sender, EventArgs e)
        {
            Utils.PlaySound(TalsaTo.SharedConst.SOUNDS.BTN_CLICK);
            RaiseParticipantKick();
            // Disabling the button stops repeated kicks for the same player. It stays disabled
            // until Enabled is set again.
            btnKick.Enabled = false;
        }

        private void btnKick_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnKick.BackgroundImage = Utils.GetImage("SessionRoom", "kick_btn_down.png");
        }

        private void btnKick_MouseEnter(object sender, EventArgs e)
        {
            this.btnKick.BackgroundImage = Utils.GetImage("SessionRoom", "kick_btn_over.png");
        }

        private void btnKick_MouseLeave(object sender, EventArgs e)
        {
            this.btnKick.BackgroundImage = Utils.GetImage("SessionRoom", "kick_btn_up.png");
        }

        private void btnKick_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse restores the normal image even while the cursor is still over
            // the button.
            this.btnKick.BackgroundImage = Utils.GetImage("SessionRoom", "kick_btn_up.png");
        }




    }
}
