using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChatBridge;
using WelmeTix.Controls;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// The lobby of the signed-in client: the realm entered, rooms pages and tabs, live room changes,
    /// players and counts, chat, settings and the lost connection, each from the realm's message or
    /// the hub's own button.
    /// </summary>
    [Collection("Client")]
    public class LobbyTests
    {
        #region Enter the realm

        /// <summary>
        /// The tests' web service lists a realm that is down before the realm stand-in: the client
        /// passes it by, and the stand-in's registration shows the hub with the user data's friends.
        /// </summary>
        [Fact]
        public void SignInEntersTheFirstRealmUpAndShowsTheHub()
        {
            HubControl hub = TestEnvironment.Client.hubControl;

            Assert.NotNull(hub.GetFriendControl("Ann"));
            Assert.NotNull(hub.GetFriendControl("Cid"));
        }

        [Fact]
        public void RefusedRegistrationAndLostConnectionShowAMessage()
        {
            ClientMain main = TestEnvironment.Lobby();
            MessageParser.ParseRegisterPlayerReplyMsg("NAME_IN_USE", "Bob", "Lobby");
            MessageParser.ParseOnConnectionLost(true);

            Assert.Equal(2, main.Controls.OfType<MessageDisplayControl1Button>().Count());
        }

        #endregion

        #region Rooms

        [Fact]
        public void RoomsArePagedByWhatTheListShows()
        {
            Assert.Equal(7, ClientMain.RoomsPerPage(453, 62));
            ClientMain main = TestEnvironment.Lobby();
            HubControl hub = main.hubControl;
            Assert.Equal(7, main.roomsPageSize);

            MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", Rooms(8));
            Assert.Equal(7, hub.DisplayedGameRooms);
            Assert.True(NextPage(hub).Enabled);
            Control oldRow = hub.GetRoomByName("Room0");
            MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", Rooms(3));
            Assert.Equal(3, hub.DisplayedGameRooms);
            Assert.False(NextPage(hub).Enabled);
            Assert.True(oldRow.IsDisposed);
        }

        /// <summary>Join on a room with a password asks for it in a box that hides what is typed.</summary>
        [Fact]
        public void JoinAsksForAPasswordRoomsPasswordHidden()
        {
            ClientMain main = TestEnvironment.Lobby();
            MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", Rooms(0));
            MessageParser.ParseRoomModifyMsg("locked", 2, 1, 4, "ROOM_CREATED", 0, "Ann", true);
            TestEnvironment.Click(main.hubControl.GetRoomByName("locked"), "btnJoin");

            PasswordDlg dialog = main.Controls.OfType<PasswordDlg>().Single();
            Assert.Equal('*', ((TextBox)dialog.Controls.Find("txtPassword", true)[0]).PasswordChar);
        }

        [Fact]
        public void TabsAskTheRealmTypeAndFilterLiveRooms()
        {
            Assert.Equal(ClientMain.ALL_ROOM_TYPES, ClientMain.RealmRoomsFilter(Const.GAME_TYPES.ALL));
            Assert.Equal(2, ClientMain.RealmRoomsFilter(Const.GAME_TYPES.CLASH));
            Assert.Equal(4, ClientMain.RealmRoomsFilter(Const.GAME_TYPES.FLAG_RUN));
            HubControl hub = null;

            // A new hub shows all rooms, so the first click on any typed tab is not lost.
            foreach (string tab in new string[] { "btnClash", "btnTeamClash" })
            {
                hub = TestEnvironment.Lobby().hubControl;
                TestEnvironment.Click(hub, tab);
                MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", Rooms(0));
                RoomMessage("ROOM_CREATED", "clash", 2, 1, 0);
                RoomMessage("ROOM_CREATED", "team", 3, 1, 0);
                Assert.Equal(tab == "btnClash", hub.GetRoomByName("clash") != null);
                Assert.Equal(tab == "btnTeamClash", hub.GetRoomByName("team") != null);
            }

            TestEnvironment.Click(hub, "btnAllGames");
            MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", Rooms(0));
            for (byte type = 2; type <= 4; type++)
                RoomMessage("ROOM_CREATED", "Room" + type, type, 1, 0);
            Assert.Equal(3, hub.DisplayedGameRooms);
        }

        [Fact]
        public void LiveRoomsAreAddedUpdatedAndRemovedWithTheJoinRule()
        {
            HubControl hub = TestEnvironment.Lobby().hubControl;
            MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", Rooms(6));
            RoomMessage("ROOM_CREATED", "new", 2, 1, 0);
            Assert.True(hub.GetRoomByName("new").EnableJoin);

            RoomMessage("ROOM_CREATED", "later", 2, 1, 0);
            Assert.Null(hub.GetRoomByName("later"));
            Assert.True(NextPage(hub).Enabled);

            RoomMessage("ROOM_MODIFYED", "new", 2, 4, 0);
            Assert.False(hub.GetRoomByName("new").EnableJoin);
            RoomMessage("ROOM_MODIFYED", "new", 2, 3, 2);
            Assert.False(hub.GetRoomByName("new").EnableJoin);
            RoomMessage("ROOM_MODIFYED", "new", 2, 3, 0);
            Assert.True(hub.GetRoomByName("new").EnableJoin);

            RoomMessage("ROOM_DELETED", "new", 2, 0, 0);
            Assert.Null(hub.GetRoomByName("new"));
            Assert.Equal(6, hub.DisplayedGameRooms);
        }

        #endregion

        #region Players, counts and chat

        [Fact]
        public void PlayersListFollowsQueriesStatusesAndCounts()
        {
            ClientMain main = TestEnvironment.Lobby();
            MessageParser.ParseOnPlayerQuery("REPLY_OK", "Lobby", new ArrayList { "Ann", "Cid" });
            MessageParser.ParsePlayerStatusChange("Dan", "STATUS_ONLINE");
            MessageParser.ParsePlayerStatusChange("Ann", "STATUS_OFFLINE");
            MessageParser.OnPlayerNum(3, 2);

            Control players = main.hubControl.friendsContainer.AllPlayersFayoutPanel;
            Assert.Empty(players.Controls.Find("Ann", true));
            Assert.Single(players.Controls.Find("Cid", true));
            Assert.Single(players.Controls.Find("Dan", true));
            Assert.Contains("3", main.playerCountLabel.Text);
            Assert.Contains("2", main.playerCountLabel.Text);
        }

        /// <summary>The player's line comes back from the realm stand-in; a whisper shows, a map choice not.</summary>
        [Fact]
        public void LobbyChatShowsLinesAndWhispersButNotMapChoices()
        {
            ChatControl chat = TestEnvironment.Lobby().hubControl.chatControl;
            chat.Controls.Find("txtInput", true)[0].Text = "hi";
            TestEnvironment.Click(chat, "btnSend");
            Assert.True(TestEnvironment.Pump(delegate { return Lines(chat) == 1; }));

            MessageParser.ParseChatTextMsg(1, "Ann", "Bob", "psst", "CHAT");
            MessageParser.ParseChatTextMsg(0, "Ann", "Lobby", "3", "MAP");
            Assert.Equal(2, Lines(chat));
        }

        #endregion

        [Fact]
        public void SettingsAreChosenFromTheNavBarInOneDialogSavedAndReadBack()
        {
            ClientMain main = TestEnvironment.Lobby();
            try
            {
                // A second click while the dialog is open opens no second one.
                TestEnvironment.Click(main.hubControl, "btnSettings");
                TestEnvironment.Click(main.hubControl, "btnSettings");
                SettingsDialog dialog = main.Controls.OfType<SettingsDialog>().Single();
                dialog.GraphicsLevel = 2;
                dialog.FullScreen = true;
                TestEnvironment.Click(dialog, "btnOk");
                RealmClient.SetGraphicsLevel(0);
                ClientMain.ApplySavedGraphicsLevel();

                Assert.Equal(2, RealmClient.GetGraphicsLevel());
                Assert.True(Utils.IsFullScrren);
                Assert.Empty(main.Controls.OfType<SettingsDialog>());

                // A new screen takes away the dialogs opened over the old one.
                TestEnvironment.Click(main.hubControl, "btnSettings");
                main.ShowHub();
                Assert.Empty(main.Controls.OfType<SettingsDialog>());
            }
            finally
            {
                ClientMain.SaveSettings(0, false);
            }
            Assert.False(Utils.IsFullScrren);
        }

        #region Usage log

        /// <summary>
        /// Rooms opened are counted whatever their names: a crash leaves a log that reads as XML
        /// with a count, and the one sent at exit counts them all. A read consumes the log: the
        /// next one counts what came after it, and one with nothing new is empty.
        /// </summary>
        [Fact]
        public void UsageLogCountsOpenedRoomsAndIsConsumedWhenRead()
        {
            TestEnvironment.Lobby();
            for (int i = 0; i < 3; i++)
                MessageParser.ParseCreateRoomReplyMsg("REPLY_OK", "Tom & Jerry");

            Assert.True(TalsaTo.UserExperienceLogger.CrashRecover);
            Assert.Contains("<Action name=\"OPENED_ROOM\" value=\"1\"/>", File.ReadAllText("../Data/SliderParty.uer"));
            string log = TalsaTo.UserExperienceLogger.GetUserExpData();

            Assert.Matches("<Action name=\"OPENED_ROOM\" value=\"([3-9]|[1-9][0-9]+)\" />", log);
            Assert.False(TalsaTo.UserExperienceLogger.CrashRecover);

            MessageParser.ParseCreateRoomReplyMsg("REPLY_OK", "Tom & Jerry");
            Assert.Contains("<Action name=\"OPENED_ROOM\" value=\"1\" />", TalsaTo.UserExperienceLogger.GetUserExpData());
            Assert.Equal("<UserExperience></UserExperience>", TalsaTo.UserExperienceLogger.GetUserExpData());
        }

        #endregion

        #region Helpers

        /// <summary>A room change as the bridge raises it (status 0 free, 2 started).</summary>
        private static void RoomMessage(string action, string name, byte type, byte active, byte status)
        {
            MessageParser.ParseRoomModifyMsg(name, type, active, 4, action, status, "Ann", false);
        }

        private static ArrayList Rooms(int count)
        {
            ArrayList rooms = new ArrayList();
            for (int i = 0; i < count; i++)
                rooms.Add(new Room { roomName = "Room" + i, roomType = (byte)(2 + i % 3), numPlayers = 1, maxPlayers = 4, roomOwner = "Ann" });
            return rooms;
        }

        private static Control NextPage(HubControl hub)
        {
            return hub.Controls.Find("btnNextGameBatch", true)[0];
        }

        private static int Lines(ChatControl chat)
        {
            return chat.Controls.Find("linesPanel", true)[0].Controls.Count;
        }

        #endregion
    }
}
