/*
 * Drives a player's time in a game room on top of the realm client: requests go out through
 * RealmClient, and the answers arrive as MessageParser events that update the room fields and then
 * redraw through RefreshRoom. Creating, entering, quick-joining and accepting an invitation all
 * set pendingPassword and creatingRoom before the request. OnRoomEnter reads them to decide the
 * new room's password and master. Entering a new room clears the per-room caches of looks and
 * faces and asks for the room info, whose reply fills in type, size and master. Leaving or being
 * kicked clears the room state, so ShowRoom falls back to the hub.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChatBridge;
using TalsaTo;
using WelmeTix.Controls;
using WelmeTix.Interfaces;

namespace WelmeTix.Forms
{
    /// <summary>
    /// Game rooms: creating, joining and quick-joining one, the room screen (players, ready,
    /// start, teams, kick, chat, leaving), invitations and the master's room options and arena.
    /// The room's state lives here, so the screen can be shown again after a match (ShowRoom).
    /// </summary>
    internal partial class ClientMain
    {
        #region Fields

        /// <summary>
        /// Error code of a quick join that found nothing to enter; RoomErrorText gives it its own
        /// text.
        /// </summary>
        private const string NO_ROOM_AVAILABLE = "NO_ROOM_AVAILABLE";
        /// <summary>
        /// Chat message type that carries an arena index instead of text; OnRoomChatMessage reads
        /// it and the lobby chat handler skips it.
        /// </summary>
        private const string MAP_MESSAGE = "MAP";
        /// <summary>
        /// Passed to AskQuestion for an invitation: 20000 ms, twenty seconds.
        /// </summary>
        private const int INVITATION_TIMEOUT_MS = 20000;

        /// <summary>
        /// The room screen last built by ShowRoom; RoomShown tells whether it is still on screen,
        /// since a replaced screen is disposed.
        /// </summary>
        internal GameRoomControl gameRoomControl;
        /// <summary>The room this player is in, null in the lobby.</summary>
        internal string currentRoomName;
        /// <summary>
        /// Seats of the current room as the realm last sent them; OnRoomEnter, OnSwitchTeamReply
        /// and OnRoomChange replace the whole list, while ready, leave and kick events edit it in
        /// place.
        /// </summary>
        internal List<playerTeamReady> roomPlayers = new List<playerTeamReady>();
        /// <summary>
        /// Null for a joiner until the room info reply names the owner; set to this player at once
        /// when he created the room.
        /// </summary>
        internal string roomMaster;
        /// <summary>The realm's room type (2 clash, 3 team clash, 4 crystal run); 0 until known.</summary>
        internal int roomType;
        /// <summary>
        /// Set to the player count on entering, then to the real size once the room info reply
        /// arrives.
        /// </summary>
        internal int roomMaxPlayers;
        /// <summary>Index in Arenas of the arena the master chose; Start sends its file.</summary>
        internal int arenaIndex;
        /// <summary>
        /// Copied from pendingPassword only on a successful entry, and shown in the room options
        /// dialog.
        /// </summary>
        private string roomPassword = "";

        /// <summary>Password sent with the last create or enter request, kept once it succeeds.</summary>
        private string pendingPassword = "";
        /// <summary>
        /// True from sending a create request until its failure or the next room entry; OnRoomEnter
        /// then makes this player the master.
        /// </summary>
        private bool creatingRoom;
        /// <summary>
        /// Set by the Options button so that the next room info reply opens the options dialog.
        /// </summary>
        private bool roomOptionsRequested;
        /// <summary>Told when the kicked player comes back from the arena, not over it.</summary>
        private string kickedMessage;
        /// <summary>
        /// Lazy cache behind the Arenas property.
        /// </summary>
        private List<KeyValuePair<string, string>> arenas;
        /// <summary>
        /// Looks and faces are kept per player name, ignoring case, and cleared on each new room
        /// entry, so a later room asks the web service again.
        /// </summary>
        private readonly Dictionary<string, PlayerCustumizationData> playerLooks = new Dictionary<string, PlayerCustumizationData>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Image> playerFaces = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The open new-game (or room options), password and invite dialogs, for their handlers:
        /// each is open once at most, showing it again closes the open one.
        /// </summary>
        private NewGameDialogControl newGameDialog;
        private PasswordDlg passwordDialog;
        private GameInvite inviteDialog;

        #endregion

        #region Hooks

        /// <summary>
        /// Subscribed once, from RegisterToRealmEvents, which guards against a second registration;
        /// onChatMessage also reaches OnLobbyChatMessage, so both handlers see every chat message
        /// and each filters its own.
        /// </summary>
        partial void RegisterToRoomEvents()
        {
            MessageParser.onCreateRoomReplyMsg += OnCreateRoomReply;
            MessageParser.onRoomEnter += OnRoomEnter;
            MessageParser.onQuickJoinReply += OnQuickJoinReply;
            MessageParser.onRoomInfoReply += OnRoomInfoReply;
            MessageParser.onLeaveRoom += OnLeaveRoom;
            MessageParser.onPlayerKicked += OnPlayerKicked;
            MessageParser.onPlayerReady += OnPlayerReady;
            MessageParser.onSwitchTeamReplay += OnSwitchTeamReply;
            MessageParser.onRoomChangeEvent += OnRoomChange;
            MessageParser.onRoomChangeRequestReply += OnRoomChangeRequestReply;
            MessageParser.onChatMessage += OnRoomChatMessage;
            MessageParser.onInviteRecived += OnInviteReceived;
            MessageParser.onReplyToMyInvitation += OnReplyToMyInvitation;
            MessageParser.onServerInvitationAcknowledgement += OnInvitationRefused;
        }

        /// <summary>
        /// Called for each new hub, as every hub is a new control with its own events.
        /// </summary>
        partial void RegisterToHubRoomEvents(HubControl hub)
        {
            hub.onOpenNewGameRequest += ShowNewGameDialog;
            hub.onQuickJoinRequest += QuickJoin;
        }

        /// <summary>
        /// Each room row is wired once: SetRoomRow calls this only for rows it did not find already
        /// shown.
        /// </summary>
        partial void RegisterToRoomDisplayEvents(RoomDisplayControl room)
        {
            room.onJoinRequest += new RoomDisplayControl.JoinRequest(OnJoinRequest);
        }

        private void OnJoinRequest(RoomDisplayControl sender)
        {
            JoinRoom(sender.RoomName, sender.Password);
        }

        #endregion

        #region Rules

        internal bool IsRoomMaster
        {
            // False while roomMaster is null, so before the room info reply a joining player gets
            // no master controls.
            get { return string.Equals(roomMaster, characterName, StringComparison.OrdinalIgnoreCase); }
        }

        private bool RoomShown
        {
            // False once the room screen was replaced and disposed, for example during a match or
            // after going back to the hub.
            get { return gameRoomControl != null && !gameRoomControl.IsDisposed; }
        }

        /// <summary>The master may start when every other player is ready.</summary>
        internal static bool CanStart(List<playerTeamReady> players, string master)
        {
            // The master's own ready flag is ignored; an empty list, or a room holding only the
            // master, returns true.
            foreach (playerTeamReady p in players)
            {
                if (!p.ready && !string.Equals(p.playerName, master, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }

        /// <summary>A player may move himself in a team game when the other team has a free seat.</summary>
        internal static bool CanSwitchTeam(int type, int maxPlayers, List<playerTeamReady> players, string playerName)
        {
            // Example: maxPlayers 6 gives (6+1)/2 = 3 seats per team; with two players on the
            // other team, 2 < 3 and the switch is allowed. An odd size such as 5 also gives 3.
            playerTeamReady me = FindPlayer(players, playerName);
            if (!GameRoomControl.IsTeamGame(type) || me == null)
                return false;
            int others = 0;
            foreach (playerTeamReady p in players)
            {
                // Counts everyone whose team differs from this player's, which in a two-team room
                // is the other team.
                if (p.team != me.team)
                    others++;
            }
            return others < (maxPlayers + 1) / 2;
        }

        /// <summary>The player of that name (in any case), null when he is not in the list.</summary>
        private static playerTeamReady FindPlayer(List<playerTeamReady> players, string playerName)
        {
            foreach (playerTeamReady p in players)
            {
                // The comparison ignores case, as the name comparisons in the room code do.
                if (string.Equals(p.playerName, playerName, StringComparison.OrdinalIgnoreCase))
                    return p;
            }
            return null;
        }

        internal static string ParticipantStatus(playerTeamReady player, string master)
        {
            // The master's tile says Room Master whatever his ready flag is.
            if (string.Equals(player.playerName, master, StringComparison.OrdinalIgnoreCase))
                return "Room Master";
            return player.ready ? "Ready" : "Not Ready";
        }

        /// <summary>The realm's room error codes as the player reads them.</summary>
        internal static string RoomErrorText(string errorCode)
        {
            // Codes not listed here fall to the default text, which shows the raw code.
            switch (errorCode)
            {
                case "WRONG_PASSWORD": return "The password is wrong.";
                case "ROOM_FULL": return "The room is full.";
                case "GAME_STARTED": return "The match in this room has already started.";
                case "ROOM_NOT_FOUND": return "The room does not exist any more.";
                case "ALREADY_IN_ROOM": return "You are already in this room.";
                case "ROOM_EXISTS": return "A room with this name already exists. Please choose another name.";
                case "INVALID_ROOM_NAME": return "Please give the room a name.";
                case "INVALID_ROOM_TYPE": return "Please choose a game mode.";
                case "INVALID_MAX_PLAYERS": return "The maximum number of players is not possible for this room.";
                case "NOT_ROOM_OWNER": return "Only the room master can do this.";
                case "NOT_IN_ROOM": return "You are not in a room.";
                case "NOT_TEAM_ROOM": return "Teams can be switched only in team games.";
                case "TEAM_FULL": return "The other team is full.";
                case "PLAYERS_NOT_READY": return "Not every player is ready.";
                case "PLAYER_NOT_FOUND": return "The player is not online.";
                case "PLAYER_NOT_IN_LOBBY": return "The player is not in the lobby.";
                case NO_ROOM_AVAILABLE: return "No free room is available right now. Create a new game or try again later.";
                default: return "The game server refused the request (" + errorCode + ").";
            }
        }

        /// <summary>The realm's type (2, 3, 4) of the mode chosen in the new-game or options dialog.</summary>
        internal static int DialogRoomType(NewGameDialogControl dialog)
        {
            // The dialog's selected mode goes through ConvertToRealmGameType, the same conversion
            // the hub tabs use.
            return Utils.ConvertToRealmGameType(dialog.SelectedGameType);
        }

        /// <summary>Friends whose last known status is online in the lobby.</summary>
        internal static ArrayList FriendsInLobby(IEnumerable<string> friendNames, Dictionary<string, IFriendStatusArgs> statuses)
        {
            // Example: friends A, B and C, with A online, B with another status and C with no
            // status known, give a list holding only A.
            ArrayList names = new ArrayList();
            IFriendStatusArgs status;
            foreach (string name in friendNames)
            {
                if (statuses.TryGetValue(name, out status) && status.Status == Const.FRIENDS_STATUS.STATUS_ONLINE)
                    names.Add(name);
            }
            return names;
        }

        /// <summary>The arenas of Arenas.xml: &lt;Arenas&gt;&lt;Arena file name/&gt;..&lt;/Arenas&gt;, as file and name.</summary>
        internal static List<KeyValuePair<string, string>> LoadArenas(string path)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            XmlDocument doc = new XmlDocument();
            // Load reads the file itself; a missing or malformed file throws here and out through
            // the Arenas getter.
            doc.Load(path);
            foreach (XmlElement arena in doc.SelectNodes("/Arenas/Arena"))
                list.Add(new KeyValuePair<string, string>(arena.GetAttribute("file"), arena.GetAttribute("name")));
            return list;
        }

        internal List<KeyValuePair<string, string>> Arenas
        {
            get
            {
                // Read once per ClientMain; later calls reuse the same list.
                if (arenas == null)
                    arenas = LoadArenas(TalsaTo.Utils.GetIniPath() + "Arenas.xml");
                return arenas;
            }
        }

        #endregion

        #region Create, join, quick join

        private void ShowNewGameDialog()
        {
            // The room options dialog makes the same check and uses the same field, so only one of
            // the two is open at a time.
            if (this.Controls.ContainsKey("NewGameDialogControl"))
                return;
            newGameDialog = new NewGameDialogControl(characterName);
            newGameDialog.NewGameMode = true;
            newGameDialog.GameMode = Const.GAME_TYPES.CLASH;
            newGameDialog.btnOkClick += new NewGameDialogControl.BtnOkClick(OnNewGameOk);
            newGameDialog.btnCancelClick += new NewGameDialogControl.BtnCancelClick(CloseNewGameDialog);
            ShowDialog(newGameDialog);
        }

        private void OnNewGameOk()
        {
            // Both values are set before the request, so that OnRoomEnter, raised after the
            // creation, makes this player the master and keeps the password.
            creatingRoom = true;
            pendingPassword = newGameDialog.Password;
            RealmClient.CreateRoom(DialogRoomType(newGameDialog), newGameDialog.MaxPlayers, newGameDialog.RoomName.Trim(), newGameDialog.Password);
            CloseNewGameDialog();
        }

        private void CloseNewGameDialog()
        {
            CloseDialog(newGameDialog);
            // Cleared so the field refers only to a dialog that is open.
            newGameDialog = null;
        }

        private void OnCreateRoomReply(IRoomReplyMessages reply)
        {
            if (reply.Error != REPLY_OK)
            {
                // A refused create must not leave creatingRoom set, or the next successful join
                // would make this player the master.
                creatingRoom = false;
                ShowMessage(RoomErrorText(reply.Error), "New game");
            }
            else
            {
                // On success the entry itself arrives as onRoomEnter, which resets creatingRoom.
                UserExperienceLogger.RegisterOperation("OPENED_ROOM", "1");
            }
        }

        /// <summary>
        /// Enters a room; a room with a password asks for it first (PasswordDlg). The realm's
        /// answer comes back as onRoomEnter.
        /// </summary>
        internal void JoinRoom(string roomName, bool passwordNeeded)
        {
            // A room without a password is entered at once with an empty password.
            if (!passwordNeeded)
            {
                EnterRoom(roomName, "");
                return;
            }
            // A second request replaces a password dialog that is still open.
            if (passwordDialog != null)
                CloseDialog(passwordDialog);
            passwordDialog = new PasswordDlg();
            passwordDialog.RoomName = roomName;
            passwordDialog.onClosePaswordScreenRequest += new PasswordDlg.ClosePaswordScreenRequest(OnClosePasswordDialog);
            ShowDialog(passwordDialog);
        }

        private void OnClosePasswordDialog(string name, bool ok)
        {
            // The password is read before CloseDialog, while the dialog still holds it.
            string password = passwordDialog.Password;
            CloseDialog(passwordDialog);
            passwordDialog = null;
            if (ok)
                EnterRoom(name, password);
        }

        private void EnterRoom(string roomName, string password)
        {
            // Clearing creatingRoom keeps a stale create flag from making this player the master
            // of a room he only joins.
            creatingRoom = false;
            // Held until OnRoomEnter, which copies it into roomPassword only when the entry
            // succeeds.
            pendingPassword = password;
            RealmClient.EnterRoom(roomName, password);
        }

        /// <summary>Any free room without a password, of every type.</summary>
        private void QuickJoin()
        {
            // Quick join sends no password, so the entered room's password is kept as empty.
            creatingRoom = false;
            pendingPassword = "";
            RealmClient.QuickJoin(ALL_ROOM_TYPES);
        }

        /// <summary>
        /// A successful quick join needs nothing here; the entry comes as onRoomEnter.
        /// </summary>
        private void OnQuickJoinReply(string errorCode)
        {
            if (errorCode != REPLY_OK)
                ShowMessage(RoomErrorText(errorCode), "Quick join");
        }

        /// <summary>
        /// This player entered a room (created, joined, quick-joined or invited), or another player
        /// entered this player's room.
        /// </summary>
        private void OnRoomEnter(IGameRoomEventArgs args)
        {
            // A failed entry leaves the current room state untouched.
            if (args.ErrorCode != REPLY_OK)
            {
                ShowMessage(RoomErrorText(args.ErrorCode), "Join room");
                return;
            }
            roomPlayers = args.PlayesrInRoom;
            // The same room name means another player came in: only the list changes and the
            // screen is redrawn.
            if (args.RoomName == currentRoomName)
            {
                // The master tells the newcomer which arena is chosen.
                if (IsRoomMaster)
                    RealmClient.ChangeMap(arenaIndex, "");
                RefreshRoom();
                return;
            }
            currentRoomName = args.RoomName;
            roomPassword = pendingPassword;
            roomMaster = creatingRoom ? characterName : null;
            if (!creatingRoom)
                UserExperienceLogger.RegisterOperation("JOINED_ROOM", "1");
            creatingRoom = false;
            // A type of 0 and a size equal to the current count stand until the room info reply;
            // arena 0 stands until a MAP message arrives.
            roomType = 0;
            roomMaxPlayers = roomPlayers.Count;
            arenaIndex = 0;
            playerLooks.Clear();
            playerFaces.Clear();
            // With roomOptionsRequested false, this info reply only fills in type, size and
            // master.
            RealmClient.QueryRoomInfoRequest(currentRoomName);
            ShowRoom();
        }

        /// <summary>The room's type, size and master, asked on entering and by Options.</summary>
        private void OnRoomInfoReply(string errorCode, byte maxPlayerNum, string roomOwner, byte type)
        {
            // The flag is read and cleared first, so an Options request counts for one reply only,
            // even when that reply is dropped below.
            bool options = roomOptionsRequested;
            roomOptionsRequested = false;
            // A reply that arrives after this player left the room is ignored.
            if (currentRoomName == null)
                return;
            if (errorCode != REPLY_OK)
            {
                if (options)
                    ShowMessage(RoomErrorText(errorCode), "Room options");
                return;
            }
            roomMaxPlayers = maxPlayerNum;
            roomMaster = roomOwner;
            roomType = type;
            RefreshRoom();
            // The options dialog opens only for the master and only while the room screen is up,
            // since the reply may arrive after the screen was replaced.
            if (options && IsRoomMaster && RoomShown)
                ShowRoomOptionsDialog();
        }

        #endregion

        #region Room screen

        /// <summary>
        /// Shows the room screen for the room this player is in (also after a match), or the hub
        /// when he is in none.
        /// </summary>
        internal void ShowRoom()
        {
            // Being in no room, after leaving or a kick, shows the hub, and a pending kick message
            // is shown over it once.
            if (currentRoomName == null)
            {
                ShowHub();
                if (kickedMessage != null)
                    ShowMessage(kickedMessage, "Room");
                kickedMessage = null;
                return;
            }
            // The names keep file order, so the screen's arena choice uses the same index as
            // arenaIndex and StartGame.
            List<string> arenaNames = new List<string>();
            foreach (KeyValuePair<string, string> arena in Arenas)
                arenaNames.Add(arena.Value);
            gameRoomControl = new GameRoomControl(arenaNames);
            gameRoomControl.headerPanel.NameDisplay = characterName;
            gameRoomControl.headerPanel.CrystalBalance = crystals.ToString();
            gameRoomControl.headerPanel.CharacterImage = CharacterFace;

            gameRoomControl.onLobbyRequest += LeaveRoom;
            gameRoomControl.onExitRequest += CloseApplication;
            gameRoomControl.onStartReadyRequest += OnStartReadyRequest;
            // Switch and kick go straight to the realm client; their answers come back as
            // onSwitchTeamReplay and onPlayerKicked.
            gameRoomControl.onSwitchTeamRequest += RealmClient.SwitchTeams;
            gameRoomControl.onKickRequest += RealmClient.KickPlayer;
            gameRoomControl.onInviteRequest += ShowInviteDialog;
            gameRoomControl.onOptionsRequest += new GameRoomControl.RoomRequest(OnRoomOptionsRequest);
            gameRoomControl.onArenaChangeRequest += new GameRoomControl.ArenaChangeRequest(OnArenaChangeRequest);
            gameRoomControl.onParticipantMenuRequest += ShowPlayerMenu;
            RegisterToChatControlEvents(gameRoomControl.chatControl);
            ShowScreen(gameRoomControl, false);
            // Draws from the stored state, so a screen built after a match shows the room as the
            // events left it.
            RefreshRoom();
        }

        private void OnRoomOptionsRequest()
        {
            // The info is asked for again, so the dialog opens with the room's current type and
            // size.
            roomOptionsRequested = true;
            RealmClient.QueryRoomInfoRequest(currentRoomName);
        }

        private void OnArenaChangeRequest(int index)
        {
            // Only the realm is told here; arenaIndex changes when a MAP chat message with the
            // index arrives.
            RealmClient.ChangeMap(index, "");
        }

        private void RefreshRoom()
        {
            // Events may arrive while a match or the hub is on screen; the state is still kept and
            // drawn when ShowRoom runs again.
            if (!RoomShown)
                return;
            List<GameParticipant> upper = new List<GameParticipant>();
            List<GameParticipant> lower = new List<GameParticipant>();
            bool isMaster = IsRoomMaster;
            // PlaceParticipants decides the seats, their teams and which half each goes to, from
            // type, size and players.
            foreach (GameRoomControl.Seat seat in GameRoomControl.PlaceParticipants(roomType, roomMaxPlayers, roomPlayers))
            {
                // An empty seat gets a tile built with true and a blank name.
                GameParticipant tile = new GameParticipant(seat.Player == null);
                tile.Team = seat.Team;
                if (seat.Player == null)
                {
                    tile.PlayerName = "";
                }
                else
                {
                    string name = seat.Player.playerName;
                    tile.PlayerName = name;
                    tile.Status = ParticipantStatus(seat.Player, roomMaster);
                    // Looks and faces come from the per-room caches, so the web service is asked
                    // once per player per room.
                    tile.PlayerData = GetPlayerLook(name);
                    tile.charImage.BackgroundImage = GetPlayerFace(name);
                    tile.charImage.BackgroundImageLayout = ImageLayout.Zoom;
                    // Only the master gets a kick button, and never on his own tile.
                    tile.IsKickEnabled = isMaster && !string.Equals(name, characterName, StringComparison.OrdinalIgnoreCase);
                }
                (seat.Upper ? upper : lower).Add(tile);
            }
            gameRoomControl.ShowParticipants(upper, lower);
            gameRoomControl.SetRoomInfo(currentRoomName, roomType, roomPlayers.Count, roomMaxPlayers);
            // The last flag is true while the players are fewer than the room size.
            gameRoomControl.SetControls(isMaster, GameRoomControl.IsTeamGame(roomType), CanStart(roomPlayers, roomMaster), MyReadyState,
                CanSwitchTeam(roomType, roomMaxPlayers, roomPlayers, characterName), roomPlayers.Count < roomMaxPlayers);
            gameRoomControl.ArenaIndex = arenaIndex;
        }

        private bool MyReadyState
        {
            get
            {
                // False when this player is not in the list.
                playerTeamReady me = FindPlayer(roomPlayers, characterName);
                return me != null && me.ready;
            }
        }

        /// <summary>
        /// A player's look (character file and parts) from his user data, kept while this room lasts.
        /// </summary>
        internal PlayerCustumizationData GetPlayerLook(string playerName)
        {
            PlayerCustumizationData look;
            if (!playerLooks.TryGetValue(playerName, out look))
            {
                // Fetched once per name, ignoring case, and then served from the cache.
                look = ParsePlayerLook(webService.GetUserDataByCharacterName(playerName));
                playerLooks[playerName] = look;
            }
            return look;
        }

        internal static PlayerCustumizationData ParsePlayerLook(string userData)
        {
            Dictionary<string, int> parts = Utils.GetplayerDataDictionary(userData);
            // The character id in the user data picks the entry of Utils.GetCharacters with the
            // same ID; with no match CharacterFile keeps its default.
            int type = parts[Const.CHAR_PARAMS.Character.ToString()];
            PlayerCustumizationData look = new PlayerCustumizationData();
            foreach (CharacterMetaData character in Utils.GetCharacters())
            {
                if (character.ID == type)
                {
                    look.CharacterFile = character.FilePath;
                    break;
                }
            }
            look.BodyParts = Utils.GetCurrentParts(parts);
            return look;
        }

        private Image GetPlayerFace(string playerName)
        {
            Image face;
            if (!playerFaces.TryGetValue(playerName, out face))
            {
                byte[] data = webService.GetFaceImageByCharName(playerName);
                // A null or empty answer stores null, so a player without a face is not asked for
                // again.
                face = data == null || data.Length == 0 ? null : ImageFromBytes(data);
                playerFaces[playerName] = face;
            }
            return face;
        }

        /// <summary>The master starts the match with the chosen arena; the others toggle ready.</summary>
        private void OnStartReadyRequest()
        {
            // The arena index is clamped to the list: with three arenas and arenaIndex 5, the file
            // of arena 2 is sent; with no arenas an empty name is sent.
            if (IsRoomMaster)
                RealmClient.StartGame(Arenas.Count > 0 ? Arenas[Math.Min(arenaIndex, Arenas.Count - 1)].Key : "");
            else
                RealmClient.Ready(!MyReadyState);
        }

        private void LeaveRoom()
        {
            // The leave is sent and the state cleared at once, without waiting for a reply;
            // OnLeaveRoom later ignores this player's own leave.
            RealmClient.LeaveRoom();
            ClearRoomState();
            ShowHub();
        }

        /// <summary>
        /// Type, size, arena and caches are left as they are; OnRoomEnter resets them on the next
        /// entry.
        /// </summary>
        private void ClearRoomState()
        {
            currentRoomName = null;
            roomMaster = null;
            roomPlayers = new List<playerTeamReady>();
            roomPassword = "";
        }

        private void RemoveRoomPlayer(string playerName)
        {
            // A name not in the list finds null, and removing null changes nothing.
            roomPlayers.Remove(FindPlayer(roomPlayers, playerName));
        }

        /// <summary>Another player left (the realm names the master after him); this player's own leave is done.</summary>
        private void OnLeaveRoom(ILeaveRoomArgs args)
        {
            // This player's own leave was already handled by LeaveRoom.
            if (currentRoomName == null || args.ErrorCode != REPLY_OK
                || string.Equals(args.LeavingPlayerName, characterName, StringComparison.OrdinalIgnoreCase))
                return;
            RemoveRoomPlayer(args.LeavingPlayerName);
            // The owner the realm sends replaces the master, which also covers a master who left.
            roomMaster = args.RoomOwner;
            RefreshRoom();
        }

        private void OnPlayerKicked(IKickPlayerArgs args)
        {
            if (args.ErrorCode != REPLY_OK)
            {
                ShowMessage(RoomErrorText(args.ErrorCode), "Kick");
            }
            else if (string.Equals(args.KickedName, characterName, StringComparison.OrdinalIgnoreCase))
            {
                // The message waits for ShowRoom, which shows it over the hub.
                kickedMessage = string.Format("{0}, the room master, removed you from the room.", args.KickerName);
                // Read before ClearRoomState: when the room screen is not up, as during a match,
                // the hub and the message appear only when ShowRoom next runs.
                bool shown = RoomShown;
                ClearRoomState();
                if (shown)
                    ShowRoom();
            }
            else if (currentRoomName != null)
            {
                // Another player was kicked from this room.
                RemoveRoomPlayer(args.KickedName);
                RefreshRoom();
            }
        }

        private void OnPlayerReady(IReadyArgs args)
        {
            // Failed ready events and those of another room are skipped.
            if (args.ErrorCode != REPLY_OK || args.RoomName != currentRoomName)
                return;
            playerTeamReady player = FindPlayer(roomPlayers, args.PlayerName);
            // An unknown name still redraws the room.
            if (player != null)
                player.ready = args.Ready;
            RefreshRoom();
        }

        private void OnSwitchTeamReply(IGameRoomEventArgs args)
        {
            if (args.ErrorCode != REPLY_OK)
            {
                ShowMessage(RoomErrorText(args.ErrorCode), "Switch team");
            }
            else if (args.RoomName == currentRoomName)
            {
                // The realm sends the whole list with the new teams.
                roomPlayers = args.PlayesrInRoom;
                RefreshRoom();
            }
        }

        /// <summary>
        /// Chat in a room goes to the room screen; a MAP line carries the master's arena index.
        /// </summary>
        private void OnRoomChatMessage(IChatMessage message)
        {
            // Outside a room, chat is left to the lobby handler.
            if (currentRoomName == null)
                return;
            if (message.MessageType == MAP_MESSAGE)
            {
                int index;
                // Indexes that do not parse or fall outside Arenas are ignored: with four arenas,
                // 3 is taken and 4 is dropped.
                if (int.TryParse(message.Message, out index) && index >= 0 && index < Arenas.Count)
                {
                    // Stored even while the room screen is not shown, for the next ShowRoom.
                    arenaIndex = index;
                    if (RoomShown)
                        gameRoomControl.ArenaIndex = index;
                }
            }
            else if (RoomShown)
            {
                gameRoomControl.chatControl.AddChatMessage(message);
            }
        }

        #endregion

        #region Invitations

        /// <summary>
        /// GameInvite with the friends in the lobby (the friends flow keeps their statuses while
        /// the hub is not shown); it asks the realm for the lobby's players itself.
        /// </summary>
        private void ShowInviteDialog()
        {
            // An open invite dialog is closed first, so only one exists.
            if (inviteDialog != null)
                CloseDialog(inviteDialog);
            inviteDialog = new GameInvite();
            // Statuses come from friendStatuses, which the friends flow keeps up to date.
            inviteDialog.Friends = FriendsInLobby(friends.Keys, friendStatuses);
            inviteDialog.onInvite += new GameInvite.OnInvite(OnInvite);
            ShowDialog(inviteDialog);
        }

        private void OnInvite(string playerName, bool executeInvite)
        {
            CloseDialog(inviteDialog);
            inviteDialog = null;
            // A refusal by the realm arrives as onServerInvitationAcknowledgement and is shown by
            // OnInvitationRefused.
            if (executeInvite)
                RealmClient.InvitePlayer(playerName);
        }

        private void OnInvitationRefused(string playerName, string errorCode)
        {
            ShowMessage(string.Format("{0} could not be invited. {1}", playerName, RoomErrorText(errorCode)), "Invite");
        }

        /// <summary>
        /// The realm tells only who answered: one who accepted has entered the room before his answer
        /// arrives (see OnInviteReceived).
        /// </summary>
        private void OnReplyToMyInvitation(string playerName)
        {
            // A player already in roomPlayers accepted; anyone else is reported as not having
            // accepted.
            if (FindPlayer(roomPlayers, playerName) == null)
                ShowMessage(string.Format("{0} did not accept your invitation.", playerName), "Invite");
        }

        private void OnInviteReceived(IInviteRecivedArgs args)
        {
            string text = string.Format("{0} invites you to the {1} room \"{2}\" ({3}/{4} players). Do you want to join?",
                args.PlayerName, Utils.TranslateRoomType(args.RoomType), args.RoomName, args.NumPlayers, args.MaxPlayers);
            // The invitation is kept in Data so that OnInvitationReply can read the room name and
            // password.
            MessageDisplayControl2Buttons question = AskQuestion(text, "Invitation", true, INVITATION_TIMEOUT_MS);
            question.Data = args;
            question.onReply += new MessageDisplayControl2Buttons.Reply(OnInvitationReply);
        }

        private void OnInvitationReply(MessageDisplayControl2Buttons sender, bool accept)
        {
            IInviteRecivedArgs args = (IInviteRecivedArgs)sender.Data;
            // Entering first lets the inviter see the player in the room when the answer comes.
            if (accept)
                EnterRoom(args.RoomName, args.RoomPassword);
            // The answer is sent whether or not the player accepts.
            RealmClient.ReplyToInvite(args.PlayerName, args.RoomName, accept);
        }

        #endregion

        #region Room options

        /// <summary>The master changes the room's mode and size (name and password stay).</summary>
        private void ShowRoomOptionsDialog()
        {
            // Shares the new-game dialog's check and field, as the same dialog class opens in
            // options mode.
            if (this.Controls.ContainsKey("NewGameDialogControl"))
                return;
            newGameDialog = new NewGameDialogControl(characterName);
            newGameDialog.NewGameMode = false;
            newGameDialog.txtRoomName.Text = currentRoomName;
            // Name and password only show the room state; OnRoomOptionsOk sends type and size
            // alone.
            newGameDialog.txtPassword.Text = roomPassword;
            // The setter takes the realm's type (2, 3, 4) as the mode.
            newGameDialog.GameMode = (Const.GAME_TYPES)roomType;
            newGameDialog.MaxPlayers = roomMaxPlayers;
            newGameDialog.btnOkClick += new NewGameDialogControl.BtnOkClick(OnRoomOptionsOk);
            newGameDialog.btnCancelClick += new NewGameDialogControl.BtnCancelClick(CloseNewGameDialog);
            ShowDialog(newGameDialog);
        }

        private void OnRoomOptionsOk()
        {
            // A failure comes back as onRoomChangeRequestReply, and the changed room as
            // onRoomChangeEvent.
            RealmClient.ChangeRoomParameters(DialogRoomType(newGameDialog), newGameDialog.MaxPlayers, currentRoomName);
            CloseNewGameDialog();
        }

        private void OnRoomChange(string errorCode, IRoomData room, List<playerTeamReady> players)
        {
            // Failures and changes to other rooms are ignored here.
            if (errorCode != REPLY_OK || room.RoomName != currentRoomName)
                return;
            // Type, size and the whole player list are replaced together before the redraw.
            roomType = room.RoomType;
            roomMaxPlayers = room.MaxPlayers;
            roomPlayers = players;
            RefreshRoom();
        }

        private void OnRoomChangeRequestReply(string errorCode, string roomName)
        {
            // Only failures are shown; a success shows up through OnRoomChange.
            if (errorCode != REPLY_OK)
                ShowMessage(RoomErrorText(errorCode), "Room options");
        }

        #endregion
    }
}
