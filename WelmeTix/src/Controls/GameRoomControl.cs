using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ChatBridge;
using TalsaTo;

namespace WelmeTix.Controls
{
    /// <summary>
    /// The room screen: header, the team boxes with a tile per player and per free seat, the
    /// Start/Ready and switch-team buttons, the room's name, mode, count and arena, Invite and
    /// Options, the room chat and the nav bar (Lobby, Exit). It only raises requests; ClientMain
    /// acts on them and feeds it the room's state.
    /// </summary>
    public class GameRoomControl : UserControl
    {
        #region Handlers

        internal delegate void RoomRequest();
        internal event RoomRequest onLobbyRequest;
        internal event RoomRequest onExitRequest;
        /// <summary>The Start button of the room master, or the Ready toggle of the others.</summary>
        internal event RoomRequest onStartReadyRequest;
        internal event RoomRequest onInviteRequest;
        internal event RoomRequest onOptionsRequest;

        /// <summary>Both names empty: the sender moves to the other team; else the master swaps the two.</summary>
        internal delegate void SwitchTeamRequest(string player0, string player1);
        internal event SwitchTeamRequest onSwitchTeamRequest;

        /// <summary>The master picked an arena in the list (not raised when the list is set by code).</summary>
        internal delegate void ArenaChangeRequest(int arenaIndex);
        internal event ArenaChangeRequest onArenaChangeRequest;

        internal delegate void KickRequest(string playerName);
        internal event KickRequest onKickRequest;

        /// <summary>A right click on a player's tile; location is in sender's coordinates.</summary>
        internal delegate void ParticipantMenuRequest(Control sender, Point location, string playerName);
        internal event ParticipantMenuRequest onParticipantMenuRequest;

        #endregion

        #region Fields

        /// <summary>Tiles a clash box holds side by side.</summary>
        internal const int CLASH_SEATS_PER_BOX = 4;

        internal HeaderPanel headerPanel;
        internal ChatControl chatControl;
        internal GameParticipantsContainer participants;
        internal ComboBox cmbArena;
        internal Button btnInvite;
        internal Button btnOptions;
        private NavBar navBar;
        private Label lblRoomName;
        private Label lblRoomInfo;
        private Label lblArena;

        private bool isMaster;
        private bool teamGame;
        private bool canSwitchSelf;
        private string startReadyState;
        private bool startEnabled;
        /// <summary>Tiles the master picked for a swap, at most one per team.</summary>
        private readonly List<GameParticipant> selected = new List<GameParticipant>();

        #endregion

        #region Seats

        /// <summary>A seat of the team boxes: its player (null for a free seat), box and colour.</summary>
        internal sealed class Seat
        {
            internal playerTeamReady Player;
            internal bool Upper;
            internal int Team;

            internal Seat(playerTeamReady player, bool upper, int team)
            {
                Player = player;
                Upper = upper;
                Team = team;
            }
        }

        /// <summary>
        /// Team games (realm types 3 and 4): team 0 in the upper box and team 1 in the lower, each
        /// filled with free seats up to half the room. Clash (and a type not known yet): one colour,
        /// the upper box first, free seats up to the room's size.
        /// </summary>
        internal static List<Seat> PlaceParticipants(int roomType, int maxPlayers, List<playerTeamReady> players)
        {
            List<Seat> seats = new List<Seat>();
            if (IsTeamGame(roomType))
            {
                for (int team = 0; team < 2; team++)
                {
                    int count = 0;
                    foreach (playerTeamReady p in players)
                    {
                        if ((p.team == 0 ? 0 : 1) == team)
                        {
                            seats.Add(new Seat(p, team == 0, team));
                            count++;
                        }
                    }
                    for (; count < (maxPlayers + 1) / 2; count++)
                        seats.Add(new Seat(null, team == 0, team));
                }
            }
            else
            {
                for (int i = 0; i < Math.Max(maxPlayers, players.Count); i++)
                    seats.Add(new Seat(i < players.Count ? players[i] : null, i < CLASH_SEATS_PER_BOX, 0));
            }
            return seats;
        }

        internal static bool IsTeamGame(int roomType)
        {
            return roomType == 3 || roomType == 4;
        }

        #endregion

        #region C'tor

        public GameRoomControl(IList<string> arenaNames)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackgroundImage = Utils.GetImage("General", "gui_bg.jpg");
            navBar.AddButton(Const.NAVBAR_BUTTONS.LOBBY);
            navBar.AddButton(Const.NAVBAR_BUTTONS.EXIT);
            foreach (string name in arenaNames)
                cmbArena.Items.Add(name);
            if (cmbArena.Items.Count > 0)
                cmbArena.SelectedIndex = 0;

            // The container is drawn for a taller screen: its boxes and buttons move up to fit
            // between the header and the nav bar.
            participants.Size = new Size(676, 622);
            participants.upperTeamContainer.Top = 8;
            participants.lowerTeamContainer.Top = 296;
            participants.btnSwitchTeam.Top = 582;
            participants.btnGameStart.Top = 582;
            participants.btnSwitchTeam.Text = "Switch Team";
            participants.btnGameStart.Paint += new PaintEventHandler(btnGameStart_Paint);

            navBar.btnLobby.Click += new EventHandler(btnLobby_Click);
            navBar.btnExit.Click += new EventHandler(btnExit_Click);
            participants.btnGameStart.Click += new EventHandler(btnGameStart_Click);
            participants.btnSwitchTeam.Click += new EventHandler(btnSwitchTeam_Click);
            btnInvite.Click += new EventHandler(btnInvite_Click);
            btnOptions.Click += new EventHandler(btnOptions_Click);
            cmbArena.SelectionChangeCommitted += new EventHandler(cmbArena_SelectionChangeCommitted);
        }

        #endregion

        #region Properties

        /// <summary>The arena shown in the list; setting it raises nothing.</summary>
        internal int ArenaIndex
        {
            get { return cmbArena.SelectedIndex; }
            set
            {
                if (value >= 0 && value < cmbArena.Items.Count)
                    cmbArena.SelectedIndex = value;
            }
        }

        #endregion

        #region Methods

        internal void SetRoomInfo(string roomName, int roomType, int playerCount, int maxPlayers)
        {
            lblRoomName.Text = roomName;
            lblRoomInfo.Text = string.Format("{0}   {1} / {2} players", Utils.TranslateRoomType(roomType), playerCount, maxPlayers);
        }

        /// <summary>
        /// Replaces the tiles of both boxes, each with a status caption. Player tiles raise kick,
        /// menu and (for the master of a team game) swap selection through this screen.
        /// </summary>
        internal void ShowParticipants(List<GameParticipant> upper, List<GameParticipant> lower)
        {
            selected.Clear();
            FillBox(participants.upperTeamContainer, upper);
            FillBox(participants.lowerTeamContainer, lower);
        }

        private void FillBox(FlowLayoutPanel box, List<GameParticipant> tiles)
        {
            box.SuspendLayout();
            while (box.Controls.Count > 0)
                box.Controls[0].Dispose();
            foreach (GameParticipant tile in tiles)
            {
                Label status = new Label();
                status.AutoSize = false;
                status.BackColor = Color.FromArgb(20, 40, 80);
                status.ForeColor = Color.White;
                status.Font = new Font("Arial", 8.25F, FontStyle.Bold);
                status.TextAlign = ContentAlignment.MiddleCenter;
                status.SetBounds(8, 190, 132, 16);
                status.Text = tile.PlayerName == "" ? "Free seat" : tile.Status;
                tile.Controls.Add(status);
                status.BringToFront();
                if (tile.PlayerName != "")
                {
                    tile.participantKick += new GameParticipant.ParticipantKick(tile_participantKick);
                    tile.onContextMenuNeeded += new GameParticipant.ContextMenuNeeded(tile_onContextMenuNeeded);
                    tile.participantClick += new GameParticipant.ParticipantClick(tile_participantClick);
                }
                box.Controls.Add(tile);
            }
            box.ResumeLayout();
        }

        /// <summary>
        /// The buttons for this player: the master's Start (enabled when startEnabled) or the
        /// others' Ready toggle, switch team in team games, arena and options for the master.
        /// </summary>
        internal void SetControls(bool master, bool isTeamGame, bool canStart, bool ready, bool switchSelfAllowed, bool canInvite)
        {
            isMaster = master;
            teamGame = isTeamGame;
            canSwitchSelf = switchSelfAllowed;
            // The ready toggle offers the change: "Ready" while not ready, "Not Ready" while ready.
            string state = master ? "Start!" : ready ? "Not Ready" : "Ready";
            bool enabled = !master || canStart;
            if (state != startReadyState || enabled != startEnabled)
            {
                startReadyState = state;
                startEnabled = enabled;
                participants.btnGameStart.Text = state;
                if (master)
                {
                    participants.StartReadyButtonImage = state;
                    participants.StartButtonEnabled = enabled;
                }
                else
                {
                    participants.StartButtonEnabled = true;
                    participants.StartReadyButtonImage = state;
                }
            }
            participants.btnSwitchTeam.Visible = isTeamGame;
            UpdateSwitchButton();
            cmbArena.Enabled = master;
            btnOptions.Enabled = master;
            btnInvite.Enabled = canInvite;
        }

        private void UpdateSwitchButton()
        {
            bool swap = selected.Count == 2;
            participants.SwitchTeamImage = swap ? Const.SWITCH_TEAM_BUTTON.SWITCH_MEMBERS : Const.SWITCH_TEAM_BUTTON.SWITCH_TEAM;
            participants.SwitchTeamEnabled = swap || canSwitchSelf;
            participants.btnSwitchTeam.Text = swap ? "Switch Members" : "Switch Team";
        }

        /// <summary>
        /// The master of a team game picks one player per team; two picked turn the switch button
        /// into a swap of the two.
        /// </summary>
        private void tile_participantClick(GameParticipant sender)
        {
            if (!isMaster || !teamGame)
                return;
            if (selected.Remove(sender))
            {
                sender.Selected = false;
            }
            else
            {
                for (int i = 0; i < selected.Count; i++)
                {
                    if (selected[i].Team == sender.Team)
                    {
                        selected[i].Selected = false;
                        selected.RemoveAt(i);
                        break;
                    }
                }
                selected.Add(sender);
                sender.Selected = true;
            }
            UpdateSwitchButton();
        }

        private void tile_participantKick(string participantName)
        {
            if (onKickRequest != null)
                onKickRequest(participantName);
        }

        private void tile_onContextMenuNeeded(object sender, Point location, string name)
        {
            if (onParticipantMenuRequest != null)
                onParticipantMenuRequest((Control)sender, location, name);
        }

        private void btnSwitchTeam_Click(object sender, EventArgs e)
        {
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
            if (onSwitchTeamRequest == null)
                return;
            if (selected.Count == 2)
                onSwitchTeamRequest(selected[0].PlayerName, selected[1].PlayerName);
            else
                onSwitchTeamRequest("", "");
        }

        /// <summary>
        /// Written after the container's own paint, which may draw an animation frame over it.
        /// </summary>
        private void btnGameStart_Paint(object sender, PaintEventArgs e)
        {
            Button button = participants.btnGameStart;
            TextRenderer.DrawText(e.Graphics, button.Text, button.Font, button.ClientRectangle, button.Enabled ? Color.Black : Color.Gray);
        }

        private void btnLobby_Click(object sender, EventArgs e)
        {
            Raise(onLobbyRequest);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Raise(onExitRequest);
        }

        private void btnGameStart_Click(object sender, EventArgs e)
        {
            Raise(onStartReadyRequest);
        }

        private void btnInvite_Click(object sender, EventArgs e)
        {
            Raise(onInviteRequest);
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            Raise(onOptionsRequest);
        }

        private void cmbArena_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (onArenaChangeRequest != null && cmbArena.SelectedIndex >= 0)
                onArenaChangeRequest(cmbArena.SelectedIndex);
        }

        private static void Raise(RoomRequest request)
        {
            Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
            if (request != null)
                request();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Fixed positions on a 1024x768 surface: the team boxes on the left, room information,
        /// Invite, Options and the chat on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new HeaderPanel();
            this.navBar = new NavBar();
            this.participants = new GameParticipantsContainer();
            this.chatControl = new ChatControl();
            Color textColor = Color.FromArgb(20, 40, 80);
            this.lblRoomName = Utils.NewLabel("lblRoomName", 692, 94, 324, 26, 13F, FontStyle.Bold, textColor);
            this.lblRoomInfo = Utils.NewLabel("lblRoomInfo", 692, 122, 324, 19, 9.75F, FontStyle.Bold, textColor);
            this.lblArena = Utils.NewLabel("lblArena", 692, 152, 60, 19, 9.75F, FontStyle.Bold, textColor);
            this.cmbArena = new ComboBox();
            this.btnInvite = Utils.NewFlatButton("btnInvite", "Invite", 692, 184, 158, 30);
            this.btnOptions = Utils.NewFlatButton("btnOptions", "Options", 858, 184, 158, 30);
            this.SuspendLayout();

            this.headerPanel.BackColor = Color.Transparent;
            this.headerPanel.Location = new Point(7, 13);
            this.headerPanel.Margin = new Padding(0);
            this.headerPanel.Size = new Size(1009, 72);

            this.navBar.BackColor = Color.Transparent;
            this.navBar.Location = new Point(8, 715);
            this.navBar.Margin = new Padding(0);
            this.navBar.Size = new Size(1009, 59);

            this.participants.Location = new Point(8, 88);
            this.participants.Margin = new Padding(0);

            this.lblArena.Text = "Arena:";
            this.cmbArena.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbArena.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            this.cmbArena.SetBounds(754, 149, 262, 24);

            this.chatControl.BackColor = Color.Transparent;
            this.chatControl.Location = new Point(692, 224);
            this.chatControl.Margin = new Padding(0);
            this.chatControl.Size = new Size(324, 481);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.participants);
            this.Controls.Add(this.lblRoomName);
            this.Controls.Add(this.lblRoomInfo);
            this.Controls.Add(this.lblArena);
            this.Controls.Add(this.cmbArena);
            this.Controls.Add(this.btnInvite);
            this.Controls.Add(this.btnOptions);
            this.Controls.Add(this.chatControl);
            this.Controls.Add(this.navBar);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "GameRoomControl";
            this.Size = new Size(1024, 768);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
