using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using WelmeTix.Controls;
using WelmeTix.Interfaces;

namespace WelmeTix.Forms
{
    /// <summary>
    /// The lobby: entering the realm, the hub with its rooms, players, counts and chat, the
    /// settings dialog, and the end of the program when the realm connection is lost.
    /// </summary>
    internal partial class ClientMain
    {
        #region Fields

        private const string REPLY_OK = "REPLY_OK";
        private const string SETTINGS_PATH = "../Data/Settings.ini";
        private const int MAX_LISTED_PLAYERS = 1000;

        /// <summary>
        /// RoomsQuery's game mode for rooms of every type; the realm's own types are 2, 3 and 4.
        /// </summary>
        internal const int ALL_ROOM_TYPES = 0;

        internal HubControl hubControl;
        private bool realmEventsRegistered;
        internal Label playerCountLabel;
        private string playerCountText = "";
        internal Const.GAME_TYPES roomsTab = Const.GAME_TYPES.ALL;
        internal int roomsPageStart;
        internal int roomsPageSize;
        internal bool roomsHasNextPage;

        #endregion

        #region Hooks of the other flows

        /// <summary>One-time MessageParser subscriptions of the rooms, friends and match flows.</summary>
        partial void RegisterToRoomEvents();
        partial void RegisterToFriendEvents();
        partial void RegisterToGameEvents();

        /// <summary>Subscriptions to a newly shown hub (New Game, Quick Join, Add Friend, Store, Character).</summary>
        partial void RegisterToHubRoomEvents(HubControl hub);
        partial void RegisterToHubFriendEvents(HubControl hub);
        partial void RegisterToHubStoreEvents(HubControl hub);
        partial void RegisterToHubCharacterPageEvents(HubControl hub);

        /// <summary>A room row just added to the hub (its Join request).</summary>
        partial void RegisterToRoomDisplayEvents(RoomDisplayControl room);

        /// <summary>A friend row just added to the hub (Join on a friend, its context menu).</summary>
        partial void RegisterToBuddyEvents(BuddyControl buddy);

        /// <summary>A chat pane just shown (onChatterRightClick: whisper, add friend, ignore).</summary>
        partial void RegisterToChatControlEvents(ChatControl chat);

        #endregion

        #region Enter the realm

        /// <summary>
        /// Loads the user data and connects to the first realm that is up; registration follows
        /// the connection (OnChatClientConnected), the hub the realm's reply (OnPlayerRegistered).
        /// </summary>
        internal void EnterRealm()
        {
            string userData = webService.GetUserData(token);
            Utils.LoadDataUserXML(userData);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(userData);
            characterName = doc.DocumentElement.GetAttribute("charName");
            crystals = Convert.ToInt32(doc.DocumentElement.GetAttribute("crystals"));
            ApplySavedGraphicsLevel();

            RealmItem realm = null;
            foreach (RealmItem item in ParseRealmsList(webService.GetRealmsList()))
            {
                if (item.IsUp)
                {
                    realm = item;
                    break;
                }
            }
            if (realm == null)
            {
                ShowFatalMessage("No game server is available right now. Please try again later.", "Realm");
            }
            else if (!RealmClient.Connect(realm.Ip, realm.Port))
            {
                ShowFatalMessage("Could not connect to the game server " + realm.Text + ".", "Realm");
            }
            else
            {
                RegisterToRealmEvents();
            }
        }

        private void OnChatClientConnected()
        {
            RealmClient.Regsiter(characterName, token);
            RealmClient.SetComputerInfo(D3DCaps.Caps.GetAdapterName());
        }

        /// <summary>
        /// The realms XML of GetRealmsList: &lt;Realms&gt;&lt;Realm ip port text isUp/&gt;..&lt;/Realms&gt;.
        /// </summary>
        internal static List<RealmItem> ParseRealmsList(string realmsXml)
        {
            List<RealmItem> realms = new List<RealmItem>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(realmsXml);
            foreach (XmlElement node in doc.SelectNodes("/Realms/Realm"))
            {
                RealmItem realm = new RealmItem();
                realm.Ip = node.GetAttribute("ip");
                realm.Port = Convert.ToInt32(node.GetAttribute("port"));
                realm.Text = node.GetAttribute("text");
                string up = node.GetAttribute("isUp");
                realm.IsUp = up == "1" || up.Equals("true", StringComparison.OrdinalIgnoreCase);
                realms.Add(realm);
            }
            return realms;
        }

        private void RegisterToRealmEvents()
        {
            if (realmEventsRegistered)
                return;
            realmEventsRegistered = true;

            MessageParser.onChatClientConnected += OnChatClientConnected;
            MessageParser.playerRegisterd += OnPlayerRegistered;
            MessageParser.onRoomQueryReply += OnRoomQueryReply;
            MessageParser.onRoomCreated += OnRoomCreated;
            MessageParser.onRoomModifyed += OnRoomModified;
            MessageParser.onRoomDeleted += OnRoomDeleted;
            MessageParser.OnPlayersQuery += OnPlayersQuery;
            MessageParser.onPlayersListChange += OnPlayersListChange;
            MessageParser.onPlayerCountEvent += OnPlayerCount;
            MessageParser.onChatMessage += OnLobbyChatMessage;
            MessageParser.onDisconnect += OnRealmDisconnect;
            MessageParser.onDestroy += OnDestroy;

            RegisterToRoomEvents();
            RegisterToFriendEvents();
            RegisterToGameEvents();
        }

        internal void OnPlayerRegistered(IRoomReplyMessages reply)
        {
            if (reply.Error != REPLY_OK)
            {
                ShowFatalMessage("The game server refused to sign you in (" + reply.Error + ").", "Realm");
            }
            else
            {
                webService.UpdateOnlineStatus(token, true);
                ShowHub();
            }
        }

        /// <summary>
        /// A lost realm connection ends the program; closing it ourselves raises nothing here.
        /// </summary>
        internal void OnRealmDisconnect(bool isServerDisconnect)
        {
            if (!exiting)
            {
                ShowFatalMessage("The connection to the game server was lost. The game will now close.", "Connection lost");
            }
        }

        private void OnDestroy(bool quitApplication)
        {
            if (quitApplication)
                CloseApplication();
        }

        #endregion

        #region Hub

        private bool HubShown
        {
            get { return hubControl != null && !hubControl.IsDisposed; }
        }

        /// <summary>
        /// Shows a new hub (ShowScreen disposes the previous screen): header, friends, news, the
        /// counts and the first page of all rooms; its load asks for the players.
        /// </summary>
        internal void ShowHub()
        {
            HubControl hub = new HubControl();
            hub.SetPlayerNameDisplay(characterName);
            hub.CharImage = CharacterFace;
            hub.CrystalCountValue = crystals.ToString();

            foreach (string friend in friends.Keys)
            {
                AddFriendRow(hub, friend);
                RealmClient.AddToFriendsStatusNotification(friend);
            }

            byte[] news = webService.GetNews();
            if (news != null && news.Length > 0)
            {
                hub.SetNewsImage = ImageFromBytes(news);
            }

            AttachHub(hub);
            ShowScreen(hub, false);
            roomsTab = Const.GAME_TYPES.ALL;
            ShowRoomsPage(0);
        }

        /// <summary>
        /// Makes the hub the one the lobby's handlers fill: the counts label, its requests and
        /// the hooks of the other flows; the rooms page size is taken from its first hub.
        /// </summary>
        internal void AttachHub(HubControl hub)
        {
            hubControl = hub;
            playerCountLabel = new Label();
            playerCountLabel.BackColor = Color.Transparent;
            playerCountLabel.ForeColor = Color.FromArgb(19, 124, 255);
            playerCountLabel.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            playerCountLabel.Location = new Point(12, 88);
            playerCountLabel.Size = new Size(400, 18);
            playerCountLabel.Text = playerCountText;
            hub.Controls.Add(playerCountLabel);

            hub.onAllPlayersRequest += new HubControl.PlayersInLobbyRequest(OnAllPlayersRequest);
            hub.onViewGameRoomsRequest += OnViewGameRoomsRequest;
            hub.onNextGameBatchRequest += new HubControl.NextGameBatchRequest(OnNextGameBatchRequest);
            hub.onPrevGameBatchRequest += new HubControl.PrevGameBatchRequest(OnPrevGameBatchRequest);
            hub.onExitGameRequest += CloseApplication;
            hub.onOpenSettingDialogRequest += ShowSettingsDialog;
            RegisterToHubRoomEvents(hub);
            RegisterToHubFriendEvents(hub);
            RegisterToHubStoreEvents(hub);
            RegisterToHubCharacterPageEvents(hub);
            RegisterToChatControlEvents(hub.chatControl);

            if (roomsPageSize == 0)
            {
                using (RoomDisplayControl row = new RoomDisplayControl())
                {
                    roomsPageSize = RoomsPerPage(hub.GetDisplayedGames().Owner.ClientSize.Height, row.Height + row.Margin.Vertical);
                }
            }
        }

        /// <summary>
        /// A friend's row in the hub, with his face image from the friends list.
        /// </summary>
        private void AddFriendRow(HubControl hub, string name)
        {
            string face = friends[name];
            BuddyControl buddy = new BuddyControl(name, face == "" ? null : ImageFromBytes(Convert.FromBase64String(face)));
            hub.friendsContainer.AddFriendControl(buddy);
            RegisterToBuddyEvents(buddy);
        }

        /// <summary>
        /// The player's own face image from the user data, null when he has none.
        /// </summary>
        private static Image CharacterFace
        {
            get
            {
                string face = Utils.GetCharacterImage();
                return face == "" ? null : ImageFromBytes(Convert.FromBase64String(face));
            }
        }

        /// <summary>
        /// A copy that owns its pixels: the stream can close, and Mono draws a decoded 24-bit BMP
        /// only through such a copy.
        /// </summary>
        private static Image ImageFromBytes(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        private void OnAllPlayersRequest()
        {
            RealmClient.LobbyPlayersQuery(0, MAX_LISTED_PLAYERS, false);
        }

        internal void OnPlayersQuery(IPlayerQueryArgs args)
        {
            if (HubShown)
                hubControl.PopulateAllUsersList(args);
        }

        internal void OnPlayersListChange(string playerName, Const.FRIENDS_STATUS status)
        {
            if (HubShown)
                hubControl.UpdateAllPlayersList(playerName, status);
        }

        /// <summary>
        /// Kept for the next hub too, as the realm sends the counts only when they change.
        /// </summary>
        internal void OnPlayerCount(short playerCount, short playerCountInLobby)
        {
            playerCountText = string.Format("Players online: {0}    In the lobby: {1}", playerCount, playerCountInLobby);
            if (HubShown)
                playerCountLabel.Text = playerCountText;
        }

        /// <summary>
        /// Lobby lines and whispers; a map choice (type MAP) belongs to the room screen.
        /// </summary>
        internal void OnLobbyChatMessage(IChatMessage message)
        {
            if (HubShown && message.MessageType != "MAP")
                hubControl.chatControl.AddChatMessage(message);
        }

        #endregion

        #region Rooms list

        internal static int RoomsPerPage(int containerHeight, int rowHeight)
        {
            return Math.Max(1, containerHeight / rowHeight);
        }

        /// <summary>
        /// The RoomsQuery game mode of a hub tab: the realm type, or every type for ALL.
        /// </summary>
        internal static int RealmRoomsFilter(Const.GAME_TYPES tab)
        {
            return tab == Const.GAME_TYPES.ALL ? ALL_ROOM_TYPES : Utils.ConvertToRealmGameType((int)tab);
        }

        internal static bool RoomMatchesTab(Const.GAME_TYPES tab, int realmRoomType)
        {
            return tab == Const.GAME_TYPES.ALL || Utils.ConvertToRealmGameType((int)tab) == realmRoomType;
        }

        internal void OnViewGameRoomsRequest(Const.GAME_TYPES tab)
        {
            roomsTab = tab;
            ShowRoomsPage(0);
        }

        private void OnNextGameBatchRequest()
        {
            ShowRoomsPage(roomsPageStart + roomsPageSize);
        }

        private void OnPrevGameBatchRequest()
        {
            ShowRoomsPage(Math.Max(0, roomsPageStart - roomsPageSize));
        }

        /// <summary>
        /// Asks for one room more than a page holds: its presence tells that a next page exists.
        /// </summary>
        private void ShowRoomsPage(int startIndex)
        {
            roomsPageStart = startIndex;
            RealmClient.RoomsQuery(RealmRoomsFilter(roomsTab), startIndex, roomsPageSize + 1);
        }

        internal void OnRoomQueryReply(List<IRoomData> rooms)
        {
            if (!HubShown)
                return;
            // The page emptied (its rooms were deleted): go back one.
            if (rooms.Count == 0 && roomsPageStart > 0)
            {
                ShowRoomsPage(Math.Max(0, roomsPageStart - roomsPageSize));
                return;
            }
            hubControl.ClearGameRoomDisplay();
            for (int i = 0; i < rooms.Count && i < roomsPageSize; i++)
            {
                SetRoomRow(rooms[i]);
            }
            roomsHasNextPage = rooms.Count > roomsPageSize;
            hubControl.NextPageEnabled = roomsHasNextPage;
            hubControl.PrevPageEnabled = roomsPageStart > 0;
        }

        /// <summary>
        /// A new room joins the end of the list: shown when this page is the last and has room.
        /// </summary>
        internal void OnRoomCreated(IRoomData room)
        {
            if (!HubShown || !RoomMatchesTab(roomsTab, room.RoomType))
                return;
            if (!roomsHasNextPage && hubControl.DisplayedGameRooms < roomsPageSize)
            {
                SetRoomRow(room);
            }
            else
            {
                roomsHasNextPage = true;
                hubControl.NextPageEnabled = true;
            }
        }

        /// <summary>
        /// A shown room is updated; one whose type left this tab, or one that may have entered it,
        /// makes the page be asked again.
        /// </summary>
        internal void OnRoomModified(IRoomData room)
        {
            if (!HubShown)
                return;
            bool shown = hubControl.GetRoomByName(room.RoomName) != null;
            bool matches = RoomMatchesTab(roomsTab, room.RoomType);
            if (shown && matches)
                SetRoomRow(room);
            else if (shown || (matches && roomsTab != Const.GAME_TYPES.ALL))
                ShowRoomsPage(roomsPageStart);
        }

        /// <summary>
        /// The row goes; the page is asked again when a room of the next page moves up into it or
        /// it emptied.
        /// </summary>
        internal void OnRoomDeleted(string roomName)
        {
            if (!HubShown || hubControl.GetRoomByName(roomName) == null)
                return;
            hubControl.RemoveRoomControlFromDisplay(roomName);
            if (roomsHasNextPage || (hubControl.DisplayedGameRooms == 0 && roomsPageStart > 0))
                ShowRoomsPage(roomsPageStart);
        }

        private void SetRoomRow(IRoomData room)
        {
            bool isNew = hubControl.GetRoomByName(room.RoomName) == null;
            RoomDisplayControl row = hubControl.SetRoomDisplayControlData(room.RoomName, room.Password, room.MaxPlayers,
                room.ActivePlayers, room.MasterName, room.RoomType, room.RoomStatus);
            if (isNew)
                RegisterToRoomDisplayEvents(row);
        }

        #endregion

        #region Settings

        private void ShowSettingsDialog()
        {
            if (this.Controls.ContainsKey("SettingsDialog"))
                return;
            SettingsDialog dialog = new SettingsDialog();
            dialog.GraphicsLevel = RealmClient.GetGraphicsLevel();
            dialog.FullScreen = Utils.IsFullScrren;
            dialog.onReply += OnSettingsReply;
            ShowDialog(dialog);
        }

        private void OnSettingsReply(SettingsDialog sender, bool save)
        {
            if (save)
                SaveSettings(sender.GraphicsLevel, sender.FullScreen);
            CloseDialog(sender);
        }

        /// <summary>
        /// Applies the graphics level and keeps both choices in Settings.ini ([Graphics]
        /// GraphicsLevel, and WindowMode where 0 is full screen, as Utils.IsFullScrren reads it).
        /// </summary>
        internal static void SaveSettings(int graphicsLevel, bool fullScreen)
        {
            RealmClient.SetGraphicsLevel(graphicsLevel);
            TalsaTo.Utils.IniWriteValue("Graphics", "GraphicsLevel", graphicsLevel.ToString(), SETTINGS_PATH);
            TalsaTo.Utils.IniWriteValue("Graphics", "WindowMode", fullScreen ? "0" : "1", SETTINGS_PATH);
        }

        internal static void ApplySavedGraphicsLevel()
        {
            int level;
            if (int.TryParse(TalsaTo.Utils.IniReadValue("Graphics", "GraphicsLevel", SETTINGS_PATH), out level))
                RealmClient.SetGraphicsLevel(level);
        }

        #endregion
    }
}
