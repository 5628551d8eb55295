/*
 * Hosts the lobby screen: a header, a navigation bar, the open-games list, a news panel, a friends
 * list and a chat panel, each positioned at a fixed spot. Clicks on buttons inside those child
 * controls are caught here and raised again as parameterless request events, so an owner can react
 * without reaching into the children. In the other direction, the owner calls the properties and
 * methods here to push room data, friend status, balances and images into the children. The
 * constructor must build the children in InitializeComponent before any handler is attached. On
 * Load it asks for the full player list, and the reply comes back through PopulateAllUsersList.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WelmeTix.Controls
{
    public class HubControl : UserControl
    {
        #region Handlers

        #region #Enums

        #region (GameViewMode Enum)
        /// <summary>
        /// Holds the game type whose rooms were last requested. RaiseShowGameRooms compares against
        /// it so that clicking the tab already in view raises nothing, and no other member in this
        /// class changes it.
        /// </summary>
        private Const.GAME_TYPES currentGamesDisply = Const.GAME_TYPES.ALL;
        #endregion

        #endregion

        #region #Request Delegates

        #region (PlayersInLobbyRequest Delegate)
        /// <summary>
        /// Raised from the Load handler through RaiseGetAllPlayersRequest. The answer path in this
        /// class is PopulateAllUsersList, which hands the data on to the friends container.
        /// </summary>
        internal delegate void PlayersInLobbyRequest();
        internal event PlayersInLobbyRequest onAllPlayersRequest;
        #endregion

        #region (StoreRequest Delegate)
        internal delegate void StoreRequest();
        internal event StoreRequest onStoreRequest;
        #endregion

        #region (CharacterPageRequest Delegate)
        internal delegate void CharacterPageRequest();
        internal event CharacterPageRequest onCharacterPageRequest;
        #endregion

        #region (DisplayIgnoreDialog Delegate)
        internal delegate void DisplayIgnoreDialog();
        internal event DisplayIgnoreDialog onDisplayIgnoreDialog;
        #endregion

        #region (ViewGameRoomsRequest Delegate)
        /// <summary>
        /// Unlike the other requests here, this one carries an argument: the game type chosen on
        /// the open-games tabs, already filtered by RaiseShowGameRooms.
        /// </summary>
        internal delegate void ViewGameRoomsRequest(Const.GAME_TYPES args);
        internal event ViewGameRoomsRequest onViewGameRoomsRequest;
        #endregion

        #region (ViewClashGames Delegate)
        internal delegate void ViewClashGames();
        #endregion

        #region (ViewTeamClashGames Delegate)
        internal delegate void ViewTeamClashGames();
        #endregion

        #region (ViewFlagGamesRequest Delegate)
        internal delegate void ViewFlagGamesRequest();
        #endregion

        #region (ExitGameRequest Delegate)
        internal delegate void ExitGameRequest();
        internal event ExitGameRequest onExitGameRequest;
        #endregion
        
        #region (OpenNewGameRequest Delegate)
        internal delegate void OpenNewGameRequest();
        internal event OpenNewGameRequest onOpenNewGameRequest;
        #endregion

        #region (NextGameBatchRequest Delegate)
        internal delegate void NextGameBatchRequest();
        internal event NextGameBatchRequest onNextGameBatchRequest;
        #endregion

        #region (PrevGameBatchRequest Delegate)
        internal delegate void PrevGameBatchRequest();
        internal event PrevGameBatchRequest onPrevGameBatchRequest;
        #endregion

        #region (QuickJoinRequest Delegate)
        internal delegate void QuickJoinRequest();
        internal event QuickJoinRequest onQuickJoinRequest;
        #endregion

        #region (AddFriendRequest Delegate)
        internal delegate void AddFriendRequest();
        internal event AddFriendRequest onAddFriendRequest;
        #endregion

        #region (OpenSettingsDialog Delegate)
        internal delegate void OpenSettingsDialog();
        internal event OpenSettingsDialog onOpenSettingDialogRequest;

        #endregion
        #endregion
        #endregion

        #region Designer Fields

        /// <summary>
        /// Disposed in Dispose when not null. InitializeComponent never assigns it, so here it
        /// stays null and that branch is skipped.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Internal rather than private, so the owning code can reach the chat and friends children
        /// directly instead of going through wrapper members.
        /// </summary>
        internal ChatControl chatControl;
        private OpenGames openGames;
        internal FriendsContainer friendsContainer;
        private HeaderPanel headerPanel;
        private NavBar navBar;
        private NewsControl newsControl;

        #endregion

        #region Properties
        #region Navigation Bar

        /// <summary>
        /// Write-only. It switches the exit, character and settings buttons together but leaves the
        /// store and lobby buttons as they are.
        /// </summary>
        public bool EnableNavBar
        {
            set
            {
                navBar.btnExit.Enabled = value;
                navBar.btnCharacter.Enabled = value;
                navBar.btnSettings.Enabled = value;
            }
        }

        /// <summary>
        /// Counts every child of the rooms container, so it is only a room count while that
        /// container holds nothing but room controls. It returns the same value as
        /// DisplayedGameRooms.
        /// </summary>
        internal int NumberOfDisplayedRooms
        {
            get
            {
                return openGames.openGameRoomsContainer.Controls.Count;
            }
        }

        #endregion

        #region Next & Prev

        /// <summary>
        /// Only forwards the flag to the open-games control. Deciding whether another page exists
        /// is left to the caller, which also handles the matching next and previous requests.
        /// </summary>
        internal bool NextPageEnabled
        {
            set
            {
                openGames.NextGameBatchBtnState = value;
            }
        }

        internal bool PrevPageEnabled
        {
            set
            {
                openGames.PrevGameBatchBtnState = value;
            }
        }

        #endregion

        internal System.Drawing.Image CharImage
        {
            set
            {
                headerPanel.CharacterImage = value;
            }
        }

        /// <summary>
        /// An empty string is shown as "0", while any other value, null included, is passed through
        /// unchanged. For example, "" becomes "0" and "15" stays "15".
        /// </summary>
        internal string CrystalCountValue
        {
            get
            {
                return headerPanel.CrystalBalance;
            }
            set
            {
                headerPanel.CrystalBalance = ((value == "") ? "0" : value);
            }
        }

        /// <summary>
        /// Uses the same empty-to-"0" substitution as CrystalCountValue.
        /// </summary>
        internal string SessionRewardPoints
        {
            get
            {
                return headerPanel.SessionRewardPoints;
            }
            set
            {
                headerPanel.SessionRewardPoints = ((value == "") ? "0" : value);                
            }
        }

        internal int DisplayedGameRooms
        {
            get
            {
                return openGames.openGameRoomsContainer.Controls.Count;
            }
        }

        internal bool SetNewRoomButtonEnabled
        {
            set
            {
                openGames.btnNewGame.Enabled = value;
            }
        }

        internal bool QuickJoinEnable
        {
            get
            {
                return openGames.btnQuickJoin.Enabled;
            }

            set
            {
                openGames.btnQuickJoin.Enabled = value;
            }
        }

        /// <summary>
        /// Controls the lobby button on its own, since EnableNavBar does not touch it.
        /// </summary>
        internal bool LobbyButton
        {
            set
            {
                navBar.btnLobby.Enabled = value;
            }
        }

        internal System.Drawing.Image SetNewsImage
        {
            set
            {
                newsControl.NewsImage = value;
            }
        }

        internal bool EnableRoomViewTabs
        {
            set
            {
                openGames.EnableRoomViewTabs = value;
            }
        }
        #endregion

        #region Methods

        #region (Constructor)
        /// <summary>
        /// The order matters here. InitializeComponent creates the child controls that the Register
        /// methods dereference, so it has to run first. The button layout is then added inside
        /// SuspendLayout/ResumeLayout so the control is arranged only once.
        /// </summary>
        public HubControl()
        {
            InitializeComponent();
            
            // Sets user painting with double buffering on this control, on top of the
            // DoubleBuffered flag set in InitializeComponent.
            ReduceFlickering();
            RegisterToGamesControlEvents();
            RegisterToNavBarEvents();
            RegisterToFriendsContainerEvents();
            
            this.SuspendLayout();
            SetDefaultImages();
            SetNavBarButtonsLayout();
            this.ResumeLayout();
        }
        #endregion

        #region (SetPlayerNameDisplay Method)
        internal void SetPlayerNameDisplay(string playerName)
        {
            headerPanel.NameDisplay = playerName;
        }
        #endregion

        #region (RemoveRoomControlFromDisplay Method)
        /// <summary>
        /// The control is looked up by room name through GetRoomByName, which yields null for a
        /// name that is not listed; a removed control is disposed.
        /// </summary>
        internal void RemoveRoomControlFromDisplay(string roomName)
        {
            // Remove is called before the null check. Control.ControlCollection ignores a null
            // argument, so an unknown room name leaves the list unchanged and nothing is disposed.
            RoomDisplayControl roomControl = GetRoomByName(roomName);
            openGames.openGameRoomsContainer.Controls.Remove(roomControl);
            if (roomControl != null)
                roomControl.Dispose();
        }
        #endregion

        #region (SetRoomDisplayControlData Method)
        /// <summary>
        /// Either updates the room control already listed under roomName or creates and adds a new
        /// one, so calling it again for the same room changes that room in place. Lookup is by
        /// RoomName, even though the control's Name is set to the room master. Join is enabled only
        /// when the room has a free seat and its status is FREE: with max 8 and active 8 it is
        /// disabled; with active 3 and FREE it is enabled; with active 3 and any other status it is
        /// disabled.
        /// </summary>
        internal RoomDisplayControl SetRoomDisplayControlData(string roomName, bool password, int maxPlayers, int activePlayers, string roomMasterName, int roomType, Const.ROOM_STATUS roomStatus)
        {
            // Layout is suspended over the add and the property changes, so the container lays out
            // once and not after every change.
            this.SuspendLayout();

            RoomDisplayControl roomControl = GetRoomByName(roomName);

            if (roomControl == null)
            {
                roomControl = new RoomDisplayControl();
                openGames.openGameRoomsContainer.Controls.Add(roomControl);
            }

            roomControl.RoomName = roomName;
            roomControl.MaxPlayers = maxPlayers;
            roomControl.Password = password;
            roomControl.ActivePlayers = activePlayers;
            roomControl.Name = roomMasterName;
            roomControl.RoomMaster = roomMasterName;
            roomControl.RoomType = roomType;
            roomControl.RoomStatus = roomStatus;
            // DisplayData runs after all fields are assigned, so it sees the complete room data at
            // once.
            roomControl.DisplayData();
            
            this.ResumeLayout();

            if (activePlayers == maxPlayers || roomStatus != Const.ROOM_STATUS.ROOM_STATUS_FREE)
            {
                roomControl.EnableJoin = false;
            }
            else
            {
                roomControl.EnableJoin = true;
            }
            return roomControl;
        }
        #endregion

        #region (GetDisplayedGames Method)
        /// <summary>
        /// Returns the container's live collection, not a copy. Adding to it or removing from it
        /// changes what is displayed.
        /// </summary>
        internal Control.ControlCollection GetDisplayedGames()
        {
            return openGames.openGameRoomsContainer.Controls;
        }
        #endregion

        #region (ClearGameRoomDisplay Method)
        internal void ClearGameRoomDisplay()
        {
            // Disposing a child removes it from its parent's collection, so walking from the last
            // index down keeps the remaining indices valid. Clear then removes anything still
            // left.
            for (int i = openGames.openGameRoomsContainer.Controls.Count - 1; i >= 0; i--)
                openGames.openGameRoomsContainer.Controls[i].Dispose();
            openGames.openGameRoomsContainer.Controls.Clear();
        }
        #endregion

        #region (ChangeFriendStatus Method)
        /// <summary>
        /// Names with no buddy control are ignored. An in-room status fills in the room type,
        /// password flag and room name, and any other status clears all three, so stale room
        /// details never stay on a friend who has left.
        /// </summary>
        internal void ChangeFriendStatus(WelmeTix.Interfaces.IFriendStatusArgs args)
        {
            BuddyControl friend = GetFriendControl(args.Name);
            if (friend != null)
            {
                if (args.Status == Const.FRIENDS_STATUS.STATUS_IN_ROOM)
                {
                    // The raw room type goes through two Utils conversions before it is assigned
                    // to the buddy.
                    friend.RoomType = Utils.TranslateRoomType(Utils.ConvertToRealmGameType((int)args.RoomType));
                    friend.PasswordNeeded = args.RoomPasswordProtected;
                    friend.RoomName = args.RoomName;
                }
                else
                {                    
                    friend.RoomType = null;
                    friend.PasswordNeeded = false;
                    friend.RoomName = null;
                }
                // The status is assigned after the room fields, so the buddy's room data already
                // matches the new status when it is set.
                friend.FriendStatus = args.Status;
            }
        }
        #endregion

        #region (GetFriendsNameList Method)
        internal System.Collections.ArrayList GetFriendsNameList()
        {
            return friendsContainer.GetFriendsNameList();
        }
        #endregion

        #region (GetFriendsInLobbyNameList Method)
        internal ArrayList GetFriendsInLobbyNameList()
        {
            return friendsContainer.GetFriendsInLobbyNameList();
        }
        #endregion

        #region (GetRoomByName Method)
        /// <summary>
        /// A linear scan with no early exit, so if two rooms share a name the last match is
        /// returned, and null is returned when none match. The foreach casts every child to
        /// RoomDisplayControl, so any other control type in the container would throw
        /// InvalidCastException.
        /// </summary>
        internal RoomDisplayControl GetRoomByName(string roomName)
        {
            RoomDisplayControl room = null;
            foreach (RoomDisplayControl c in openGames.openGameRoomsContainer.Controls)
            {
                if (c.RoomName == roomName)
                    room = c;
            }
            return room;
        }
        #endregion

        #region (RemoveFriend Method)
        internal void RemoveFriend(string friendToRemove)
        {
            friendsContainer.RemoveFriend(friendToRemove);
        }
        #endregion

        #region (GetFriendControl Method)
        internal BuddyControl GetFriendControl(string friendlName)
        {
            return friendsContainer.GetFriendControlByName(friendlName);
        }
        #endregion

        #region Private Methods

        #region (btnAddFriend_Click Method)
        /// <summary>
        /// Each click handler checks for null first, because raising an event that has no
        /// subscribers would throw NullReferenceException.
        /// </summary>
        private void btnAddFriend_Click(object sender, EventArgs e)
        {
            if (onAddFriendRequest != null)
                onAddFriendRequest();
        }
        #endregion

        #region (btnIgnoreFriends_Click Method)
        private void btnIgnoreFriends_Click(object sender, EventArgs e)
        {
            if (onDisplayIgnoreDialog != null)
                onDisplayIgnoreDialog();
        }
        #endregion

        #region (btnSettings_Click Method)
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (onOpenSettingDialogRequest != null)
                 onOpenSettingDialogRequest();
        }
        #endregion

        #region (btnStore_Click Method)
        private void btnStore_Click(object sender, EventArgs e)
        {
            if (onStoreRequest != null)
                onStoreRequest();
        }
        #endregion

        #region (btnCharPage_Click Method)
        private void btnCharPage_Click(object sender, EventArgs e)
        {
            if (onCharacterPageRequest != null)
                onCharacterPageRequest();
        }
        #endregion

        #region (btnExit_Click Method)
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (onExitGameRequest != null)
                onExitGameRequest();
        }
        #endregion

        #region (btnNextGameBatch_Click Method)
        private void btnNextGameBatch_Click(object sender, EventArgs e)
        {
            if (onNextGameBatchRequest != null)
                onNextGameBatchRequest();
        }
        #endregion

        #region (btnPrevGameBatch_Click Method)
        private void btnPrevGameBatch_Click(object sender, EventArgs e)
        {
            if (onPrevGameBatchRequest != null)
                onPrevGameBatchRequest();
        }
        #endregion

        #region (btnQuickJoin_Click Method)
        private void btnQuickJoin_Click(object sender, EventArgs e)
        {
            if (onQuickJoinRequest != null)
                onQuickJoinRequest();
        }
        #endregion

        #region (btnAllGames_Click Method)
        /// <summary>
        /// The four tab handlers go through RaiseShowGameRooms rather than raising the event
        /// themselves, so the repeat-click filter applies to all of them.
        /// </summary>
        private void btnAllGames_Click(object sender, EventArgs e)
        {
            RaiseShowGameRooms(Const.GAME_TYPES.ALL);
        }
        #endregion

        #region (btnClash_Click Method)
        private void btnClash_Click(object sender, EventArgs e)
        {
            RaiseShowGameRooms(Const.GAME_TYPES.CLASH);
        }
        #endregion

        #region (btnTeamClash_Click Method)
        private void btnTeamClash_Click(object sender, EventArgs e)
        {
            RaiseShowGameRooms(Const.GAME_TYPES.TEAM_CLASH);
        }
        #endregion

        #region (btnFlagRun_Click Method)
        private void btnFlagRun_Click(object sender, EventArgs e)
        {
            RaiseShowGameRooms(Const.GAME_TYPES.FLAG_RUN);
        }
        #endregion

        #region (btnNewGame_Click Method)
        private void btnNewGame_Click(object sender, EventArgs e)
        {
            if (onOpenNewGameRequest != null)
                onOpenNewGameRequest();
        }
        #endregion

        #region (ReduceFlickering) Method
        /// <summary>
        /// Combining UserPaint and AllPaintingInWmPaint with OptimizedDoubleBuffer makes painting
        /// happen off-screen in one pass, which reduces flicker over the background image.
        /// </summary>
        private void ReduceFlickering()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region (RegisterToFriendsContainerEvents Method)
        /// <summary>
        /// Runs once from the constructor, so each button gets a single handler. Running it again
        /// would attach duplicates and raise each request more than once per click.
        /// </summary>
        private void RegisterToFriendsContainerEvents()
        {
            friendsContainer.btnAddFriend.Click += new EventHandler(btnAddFriend_Click);
            friendsContainer.btnIgnoreFriends.Click += new EventHandler(btnIgnoreFriends_Click);
        }
        #endregion

        #region (RegisterToNavBarEvents Method)
        private void RegisterToNavBarEvents()
        {
            navBar.btnExit.Click += new EventHandler(btnExit_Click);
            navBar.btnSettings.Click += new EventHandler(btnSettings_Click);
            navBar.btnCharacter.Click += new EventHandler(btnCharPage_Click);
            navBar.btnStore.Click += new EventHandler(btnStore_Click);
        }
        #endregion

        #region (SetDefaultImages Method)
        private void SetDefaultImages()
        {
            // Sets the lobby background image from Utils, using the "General" group and the
            // gui_bg.jpg file.
            this.BackgroundImage = Utils.GetImage("General", "gui_bg.jpg");
        }
        #endregion

        #region (RegisterToGamesControlEvents Method)
        /// <summary>
        /// Connects the paging, quick-join, new-game and game-type tab buttons of the open-games
        /// control to the handlers in this class.
        /// </summary>
        private void RegisterToGamesControlEvents()
        {
            openGames.btnNextGameBatch.Click += new EventHandler(btnNextGameBatch_Click);
            openGames.btnPrevGameBatch.Click += new EventHandler(btnPrevGameBatch_Click);
            openGames.btnQuickJoin.Click += new EventHandler(btnQuickJoin_Click);
            openGames.btnAllGames.Click += new EventHandler(btnAllGames_Click);
            openGames.btnClash.Click += new EventHandler(btnClash_Click);
            openGames.btnTeamClash.Click += new EventHandler(btnTeamClash_Click);
            openGames.btnFlagRun.Click += new EventHandler(btnFlagRun_Click);
            openGames.btnNewGame.Click += new EventHandler(btnNewGame_Click);
        }
        #endregion

        #region (RaiseShowGameRooms Method)
        /// <summary>
        /// Only raises the request when the type differs from the one shown. The field starts at
        /// ALL, the view the hub first shows. The current type is updated even when no one
        /// subscribes, so that type is also not raised again later.
        /// </summary>
        private void RaiseShowGameRooms(Const.GAME_TYPES requestedViewMode)
        {
            if (requestedViewMode != currentGamesDisply)
            {
                if (onViewGameRoomsRequest != null)
                    onViewGameRoomsRequest(requestedViewMode);
                currentGamesDisply = requestedViewMode;
            }
        }
        #endregion

        #region (SetNavBarButtonsLayout Method)
        /// <summary>
        /// Adds the same four buttons whose clicks are wired in RegisterToNavBarEvents.
        /// </summary>
        private void SetNavBarButtonsLayout()
        {
            navBar.AddButton(Const.NAVBAR_BUTTONS.EXIT);
            navBar.AddButton(Const.NAVBAR_BUTTONS.SETTINGS);
            navBar.AddButton(Const.NAVBAR_BUTTONS.CHARACTER);
            navBar.AddButton(Const.NAVBAR_BUTTONS.STORE);
        }
        #endregion

        #region (RaiseGetAllPlayersRequest Method)
        /// <summary>
        /// Called only from HubControl_Load. It raises onAllPlayersRequest when a subscriber
        /// exists.
        /// </summary>
        private void RaiseGetAllPlayersRequest()
        {
            if(onAllPlayersRequest != null)
                onAllPlayersRequest();
        }
        #endregion
        #endregion

        #endregion

        #region Events

        #region (HubControl_Load Event)
        /// <summary>
        /// Hands the player query result to the friends container. It is the way back for the
        /// request raised on Load.
        /// </summary>
        internal void PopulateAllUsersList(WelmeTix.Interfaces.IPlayerQueryArgs args)
        {
            friendsContainer.PopulateAllUsersList(args);
        }
        /// <summary>
        /// Load occurs once, before the control is first shown, so the all-players request is made
        /// a single time per control instance.
        /// </summary>
        private void HubControl_Load(object sender, EventArgs e)
        {
            RaiseGetAllPlayersRequest();
        }
        #endregion

        #region (UpdateAllPlayerList Event)
        /// <summary>
        /// Passes a single player's status change on to the friends container's all-players list.
        /// </summary>
        internal void UpdateAllPlayersList(string name, Const.FRIENDS_STATUS status)
        {
            friendsContainer.UpdateAllPlayersList(name, status);
        }
        #endregion
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the components container, when one exists, before the base disposal, which also
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the six child controls and places them at fixed coordinates on a 1024x768
        /// surface, with DPI-based scaling. It also attaches the Load handler. ResumeLayout(false)
        /// restores layout without forcing an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.newsControl = new NewsControl();
            this.navBar = new NavBar();
            this.headerPanel = new HeaderPanel();
            this.friendsContainer = new FriendsContainer();
            this.openGames = new OpenGames();
            this.chatControl = new ChatControl();
            this.SuspendLayout();
            // 
            // newsControl
            // 
            this.newsControl.BackColor = System.Drawing.Color.Transparent;
            this.newsControl.BackgroundImageLayout = ImageLayout.None;
            this.newsControl.Location = new System.Drawing.Point(420, 110);
            this.newsControl.Margin = new Padding(0);
            this.newsControl.Name = "newsControl";
            this.newsControl.Size = new System.Drawing.Size(597, 140);
            this.newsControl.TabIndex = 1;
            // 
            // navBar
            // 
            this.navBar.BackColor = System.Drawing.Color.Transparent;
            this.navBar.BackgroundImageLayout = ImageLayout.None;
            this.navBar.Location = new System.Drawing.Point(8, 715);
            this.navBar.Margin = new Padding(0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(1009, 59);
            this.navBar.TabIndex = 4;
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.Transparent;
            this.headerPanel.BackgroundImageLayout = ImageLayout.None;
            this.headerPanel.Location = new System.Drawing.Point(7, 13);
            this.headerPanel.Margin = new Padding(0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(1009, 72);
            this.headerPanel.TabIndex = 5;
            // 
            // friendsContainer
            // 
            this.friendsContainer.BackColor = System.Drawing.Color.Transparent;
            this.friendsContainer.BackgroundImageLayout = ImageLayout.None;
            this.friendsContainer.Location = new System.Drawing.Point(782, 254);
            this.friendsContainer.Margin = new Padding(0);
            this.friendsContainer.Name = "friendsContainer";
            this.friendsContainer.Size = new System.Drawing.Size(235, 451);
            this.friendsContainer.TabIndex = 3;
            // 
            // openGames
            // 
            this.openGames.BackColor = System.Drawing.Color.Transparent;
            this.openGames.BackgroundImageLayout = ImageLayout.None;
            this.openGames.Location = new System.Drawing.Point(10, 109);
            this.openGames.Margin = new Padding(0);
            this.openGames.Name = "openGames";
            this.openGames.Size = new System.Drawing.Size(402, 595);
            this.openGames.TabIndex = 0;
            // 
            // chatControl
            // 
            this.chatControl.AutoScroll = true;
            this.chatControl.BackColor = System.Drawing.Color.Transparent;
            this.chatControl.BackgroundImageLayout = ImageLayout.None;
            this.chatControl.Location = new System.Drawing.Point(420, 254);
            this.chatControl.Margin = new Padding(0);
            this.chatControl.Name = "chatControl";
            this.chatControl.Size = new System.Drawing.Size(355, 451);
            this.chatControl.TabIndex = 2;
            // 
            // HubControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoValidate = AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.newsControl);
            this.Controls.Add(this.navBar);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.friendsContainer);
            this.Controls.Add(this.openGames);
            this.Controls.Add(this.chatControl);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "HubControl";
            this.Size = new System.Drawing.Size(1024, 768);
            this.Load += new EventHandler(this.HubControl_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
