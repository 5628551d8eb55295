using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using WelmeTix.Forms;
using WelmeTix.Interfaces;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// The lobby of ClientMain on a hub shown in a test form: realm list, rooms pages and tabs,
    /// live room changes, players and counts, chat, settings and the lost connection.
    /// </summary>
    public class LobbyTests
    {
        #region Enter the realm

        [Fact]
        public void RealmListIsParsedAndTheFirstRealmUpIsChosen()
        {
            List<RealmItem> realms = ClientMain.ParseRealmsList(
                "<Realms><Realm ip=\"10.0.0.1\" port=\"7001\" text=\"Old\" isUp=\"false\"/>" +
                "<Realm ip=\"127.0.0.1\" port=\"7000\" text=\"Main\" isUp=\"true\"/><Realm ip=\"x\" port=\"1\" text=\"B\" isUp=\"1\"/></Realms>");

            Assert.Equal(3, realms.Count);
            Assert.False(realms[0].IsUp);
            Assert.True(realms[2].IsUp);
            RealmItem chosen = realms.Find(delegate(RealmItem r) { return r.IsUp; });
            Assert.Equal("127.0.0.1", chosen.Ip);
            Assert.Equal(7000, chosen.Port);
            Assert.Equal("Main", chosen.Text);
        }

        [Fact]
        public void RefusedRegistrationAndLostConnectionShowAMessage()
        {
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                main.OnPlayerRegistered(new RegisterPlayerReplyArgs { Error = "NAME_IN_USE" });
                main.OnRealmDisconnect(true);

                Assert.Equal(2, FindAll<MessageDisplayControl1Button>(main).Count);
            });
        }

        #endregion

        #region Rooms

        [Fact]
        public void RoomsArePagedByWhatTheListShows()
        {
            Assert.Equal(7, ClientMain.RoomsPerPage(453, 62));
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                Assert.Equal(7, main.roomsPageSize);
                main.OnRoomQueryReply(Rooms(8));
                Assert.Equal(7, hub.DisplayedGameRooms);
                Assert.True(main.roomsHasNextPage);

                main.OnRoomQueryReply(Rooms(3));
                Assert.Equal(3, hub.DisplayedGameRooms);
                Assert.False(main.roomsHasNextPage);
            });
        }

        [Fact]
        public void TabsAskTheRealmTypeAndFilterLiveRooms()
        {
            Assert.Equal(ClientMain.ALL_ROOM_TYPES, ClientMain.RealmRoomsFilter(Const.GAME_TYPES.ALL));
            Assert.Equal(2, ClientMain.RealmRoomsFilter(Const.GAME_TYPES.CLASH));
            Assert.Equal(4, ClientMain.RealmRoomsFilter(Const.GAME_TYPES.FLAG_RUN));
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                main.OnViewGameRoomsRequest(Const.GAME_TYPES.TEAM_CLASH);
                main.OnRoomQueryReply(new List<IRoomData>());
                main.OnRoomCreated(Room("clash", 2, 1, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));
                main.OnRoomCreated(Room("team", 3, 1, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));

                Assert.Null(hub.GetRoomByName("clash"));
                Assert.NotNull(hub.GetRoomByName("team"));
            });
        }

        [Fact]
        public void LiveRoomsAreAddedUpdatedAndRemovedWithTheJoinRule()
        {
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                main.OnRoomQueryReply(Rooms(6));
                main.OnRoomCreated(Room("new", 2, 1, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));
                Assert.True(hub.GetRoomByName("new").EnableJoin);

                main.OnRoomCreated(Room("later", 2, 1, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));
                Assert.Null(hub.GetRoomByName("later"));
                Assert.True(main.roomsHasNextPage);

                main.OnRoomModified(Room("new", 2, 4, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));
                Assert.False(hub.GetRoomByName("new").EnableJoin);
                main.OnRoomModified(Room("new", 2, 3, 4, Const.ROOM_STATUS.ROOM_STATUS_GAME_STARTED));
                Assert.False(hub.GetRoomByName("new").EnableJoin);
                main.OnRoomModified(Room("new", 2, 3, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));
                Assert.True(hub.GetRoomByName("new").EnableJoin);

                main.OnRoomDeleted("new");
                Assert.Null(hub.GetRoomByName("new"));
                Assert.Equal(6, hub.DisplayedGameRooms);
            });
        }

        #endregion

        #region Players, counts and chat

        [Fact]
        public void PlayersListFollowsQueriesStatusesAndCounts()
        {
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                main.OnPlayersQuery(new PlayerQueryArgs { AvailablePlayers = new ArrayList { "Ann", "Cid" }, NumOfPlayers = 2 });
                main.OnPlayersListChange("Dan", Const.FRIENDS_STATUS.STATUS_ONLINE);
                main.OnPlayersListChange("Ann", Const.FRIENDS_STATUS.STATUS_OFFLINE);
                main.OnPlayerCount(3, 2);

                Control players = hub.friendsContainer.AllPlayersFayoutPanel;
                Assert.Empty(players.Controls.Find("Ann", true));
                Assert.Single(players.Controls.Find("Cid", true));
                Assert.Single(players.Controls.Find("Dan", true));
                Assert.Contains("3", main.playerCountLabel.Text);
                Assert.Contains("2", main.playerCountLabel.Text);
            });
        }

        [Fact]
        public void LobbyChatShowsLinesAndWhispersButNotMapChoices()
        {
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                main.OnLobbyChatMessage(new ChatMessageArgs { Talker = "Ann", Message = "hi", MessageType = "CHAT" });
                main.OnLobbyChatMessage(new ChatMessageArgs { Talker = "Ann", Whisper = true, WhisperTo = "Bob", Message = "psst", MessageType = "CHAT" });
                main.OnLobbyChatMessage(new ChatMessageArgs { Talker = "Ann", Message = "3", MessageType = "MAP" });

                Assert.Equal(2, FindAll<ChatMessageLine>(hub.chatControl).Count);
            });
        }

        #endregion

        [Fact]
        public void SettingsAreAppliedSavedAndReadBack()
        {
            TestEnvironment.Init();
            try
            {
                ClientMain.SaveSettings(2, true);
                RealmClient.SetGraphicsLevel(0);
                ClientMain.ApplySavedGraphicsLevel();

                Assert.Equal(2, RealmClient.GetGraphicsLevel());
                Assert.True(Utils.IsFullScrren);
            }
            finally
            {
                ClientMain.SaveSettings(0, false);
            }
            Assert.False(Utils.IsFullScrren);
        }

        [Fact]
        public void AButtonWhoseDialogIsOpenOpensNoSecondOneAndANewScreenTakesItAway()
        {
            Lobby(delegate(ClientMain main, HubControl hub)
            {
                TestEnvironment.Call(hub, "btnSettings_Click", null, System.EventArgs.Empty);
                TestEnvironment.Call(hub, "btnSettings_Click", null, System.EventArgs.Empty);
                Assert.Single(FindAll<SettingsDialog>(main));

                main.ShowScreen(new Panel(), false);
                Assert.Empty(FindAll<SettingsDialog>(main));
            });
        }

        #region Helpers

        private delegate void LobbyTest(ClientMain main, HubControl hub);

        /// <summary>A ClientMain (not signed in) whose lobby fills a hub shown in a test form.</summary>
        private static void Lobby(LobbyTest test)
        {
            TestEnvironment.Init();
            HubControl hub = new HubControl();
            using (Form form = TestEnvironment.Host(hub))
            using (ClientMain main = new ClientMain(new string[] { "user", "pw" }))
            {
                main.AttachHub(hub);
                test(main, hub);
            }
        }

        private static IRoomData Room(string name, int type, byte active, byte max, Const.ROOM_STATUS status)
        {
            return new RoomAddedArgs { RoomName = name, RoomType = type, ActivePlayers = active, MaxPlayers = max, MasterName = "Ann", RoomStatus = status };
        }

        private static List<IRoomData> Rooms(int count)
        {
            List<IRoomData> rooms = new List<IRoomData>();
            for (int i = 0; i < count; i++)
                rooms.Add(Room("Room" + i, 2 + i % 3, 1, 4, Const.ROOM_STATUS.ROOM_STATUS_FREE));
            return rooms;
        }

        private static List<T> FindAll<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    found.Add((T)c);
                found.AddRange(FindAll<T>(c));
            }
            return found;
        }

        #endregion
    }
}
