/*
 * Tests the room rules in ClientMain and GameRoomControl: how the dialogs map to realm room types,
 * who may start or switch, how players fill seats, and which controls the room master gets. Most
 * tests build playerTeamReady lists with P and call static methods. The control test hosts a
 * GameRoomControl in a form and clicks its tiles. TestEnvironment.Init runs first wherever a
 * dialog, the user data or the ini path is needed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ChatBridge;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using WelmeTix.Forms;
using WelmeTix.Interfaces;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>
    /// Rooms: the dialogs' room types, the start and switch rules, team placement, the master-only
    /// controls and swap, a player's look, friends to invite and the arenas.
    /// </summary>
    public class RoomsTests
    {
        private static playerTeamReady P(string name, byte team, bool ready)
        {
            return new playerTeamReady { playerName = name, team = team, ready = ready };
        }

        [Fact]
        public void NewGameAndOptionsDialogsGiveTheRealmsRoomType()
        {
            TestEnvironment.Init();
            NewGameDialogControl create = new NewGameDialogControl("Bob");
            create.GameMode = Const.GAME_TYPES.CLASH;
            Assert.Equal(2, ClientMain.DialogRoomType(create));
            // Choosing the second entry of listGameMode overrides the mode set in code and yields
            // 3.
            create.listGameMode.SelectedIndex = 1;
            Assert.Equal(3, ClientMain.DialogRoomType(create));

            NewGameDialogControl options = new NewGameDialogControl("Bob");
            // A mode given by its raw value 4 comes back as room type 4, and MaxPlayers keeps what
            // was set.
            options.GameMode = (Const.GAME_TYPES)4;
            options.MaxPlayers = 4;
            Assert.Equal(4, ClientMain.DialogRoomType(options));
            Assert.Equal(4, options.MaxPlayers);
        }

        [Fact]
        public void MasterMayStartWhenEveryOtherPlayerIsReady()
        {
            // Alone in the room, the master may start even though he is not ready.
            Assert.True(ClientMain.CanStart(new List<playerTeamReady> { P("Bob", 0, false) }, "Bob"));
            Assert.False(ClientMain.CanStart(new List<playerTeamReady> { P("Bob", 0, false), P("Ann", 1, false) }, "Bob"));
            // The master's name matches regardless of case, and the master need not be ready
            // himself; only Ann's flag counts.
            Assert.True(ClientMain.CanStart(new List<playerTeamReady> { P("Bob", 0, false), P("Ann", 1, true) }, "bob"));
            // The master is labelled Room Master whatever his ready flag, while the others show
            // Ready or Not Ready.
            Assert.Equal("Room Master", ClientMain.ParticipantStatus(P("Bob", 0, false), "Bob"));
            Assert.Equal("Ready", ClientMain.ParticipantStatus(P("Ann", 0, true), "Bob"));
            Assert.Equal("Not Ready", ClientMain.ParticipantStatus(P("Ann", 0, false), "Bob"));
        }

        [Fact]
        public void TeamGamesSeatTeamsInTheirBoxesAndClashFillsTheUpperBoxFirst()
        {
            List<playerTeamReady> players = new List<playerTeamReady> { P("Bob", 0, false), P("Ann", 1, false), P("Cid", 1, true) };

            // Team type 3 with 6 seats gives three upper and three lower seats, with team 0 upper,
            // team 1 lower and empty seats holding null players.
            List<GameRoomControl.Seat> team = GameRoomControl.PlaceParticipants(3, 6, players);
            Assert.Equal(6, team.Count);
            Assert.Equal(new[] { "Bob", null, null }, SeatNames(team, true));
            Assert.Equal(new[] { "Ann", "Cid", null }, SeatNames(team, false));
            Assert.All(team, s => Assert.Equal(s.Upper ? 0 : 1, s.Team));

            // Clash type 2 with the same six seats fills the four upper seats in list order before
            // the two lower ones, all as team 0.
            List<GameRoomControl.Seat> clash = GameRoomControl.PlaceParticipants(2, 6, players);
            Assert.Equal(new[] { "Bob", "Ann", "Cid", null }, SeatNames(clash, true));
            Assert.Equal(new string[] { null, null }, SeatNames(clash, false));
            Assert.All(clash, s => Assert.Equal(0, s.Team));

            // Switching is allowed in the six-seat team room but refused with four seats and in
            // clash, where every seat is team 0.
            Assert.True(ClientMain.CanSwitchTeam(3, 6, players, "Bob"));
            Assert.False(ClientMain.CanSwitchTeam(3, 4, players, "Bob"));
            Assert.False(ClientMain.CanSwitchTeam(2, 6, players, "Bob"));
        }

        private static string[] SeatNames(List<GameRoomControl.Seat> seats, bool upper)
        {
            // Keeps the seat order and turns an empty seat into a null name.
            List<string> names = new List<string>();
            foreach (GameRoomControl.Seat s in seats)
                if (s.Upper == upper)
                    names.Add(s.Player == null ? null : s.Player.playerName);
            return names.ToArray();
        }

        [Fact]
        public void OnlyTheMasterStartsPicksTheArenaChangesOptionsAndSwapsPlayers()
        {
            GameRoomControl room = new GameRoomControl(new[] { "Canyon", "Glacier" });
            using (Form form = TestEnvironment.Host(room))
            {
                List<string> switches = new List<string>();
                room.onSwitchTeamRequest += delegate(string a, string b) { switches.Add(a + "|" + b); };
                GameParticipant bob = Tile("Bob", 0), ann = Tile("Ann", 1);
                room.ShowParticipants(new List<GameParticipant> { bob }, new List<GameParticipant> { ann });

                // With the first flag false, the arena box and Options are off and the start
                // button offers Ready. The tile clicks then leave no selection, so Switch asks
                // with two empty names.
                room.SetControls(false, true, false, false, true, true);
                Assert.False(room.cmbArena.Enabled);
                Assert.False(room.btnOptions.Enabled);
                Assert.True(room.participants.btnGameStart.Enabled);
                Assert.Equal("Ready", room.participants.btnGameStart.Text);
                TestEnvironment.Click(bob);
                TestEnvironment.Click(ann);
                TestEnvironment.Click(room.participants.btnSwitchTeam);

                // With the first flag true, the arena box and Options are on, and the start button
                // reads Start! but stays disabled.
                room.SetControls(true, true, false, false, true, true);
                Assert.True(room.cmbArena.Enabled);
                Assert.True(room.btnOptions.Enabled);
                Assert.False(room.participants.btnGameStart.Enabled);
                Assert.Equal("Start!", room.participants.btnGameStart.Text);
                TestEnvironment.Click(bob);
                TestEnvironment.Click(ann);
                // After two tiles are clicked the switch button reads Switch Members, and its
                // click raises the request as Bob, then Ann.
                Assert.Equal("Switch Members", room.participants.btnSwitchTeam.Text);
                TestEnvironment.Click(room.participants.btnSwitchTeam);

                Assert.Equal(new[] { "|", "Bob|Ann" }, switches);
            }
        }

        private static GameParticipant Tile(string name, int team)
        {
            GameParticipant tile = new GameParticipant(false);
            tile.PlayerName = name;
            tile.Team = team;
            return tile;
        }

        [Fact]
        public void PlayerLookComesFromHisUserData()
        {
            TestEnvironment.Init();
            // The look comes from TestEnvironment.UserData: the character mesh, plus six body
            // parts keyed by part name.
            PlayerCustumizationData look = ClientMain.ParsePlayerLook(TestEnvironment.UserData);

            Assert.Equal("character_male.mesh", look.CharacterFile);
            Assert.Equal("hair_male_1.mesh", look.BodyParts["Hair"]);
            Assert.Equal(6, look.BodyParts.Count);
        }

        [Fact]
        public void InviteListsOnlyFriendsOnlineInTheLobby()
        {
            Dictionary<string, IFriendStatusArgs> statuses = new Dictionary<string, IFriendStatusArgs>();
            statuses["Ann"] = new FriendStatusArgs { Name = "Ann", Status = Const.FRIENDS_STATUS.STATUS_ONLINE };
            statuses["Cid"] = new FriendStatusArgs { Name = "Cid", Status = Const.FRIENDS_STATUS.STATUS_IN_ROOM };

            // Only Ann is online. Cid is in a room and Dee has no status entry, so both are left
            // out.
            Assert.Equal(new object[] { "Ann" }, ClientMain.FriendsInLobby(new[] { "Ann", "Cid", "Dee" }, statuses).ToArray());
        }

        [Fact]
        public void ArenasComeFromTheDataFile()
        {
            TestEnvironment.Init();
            // Arenas.xml under the ini path holds three arenas, read in file order as key, then
            // display name.
            List<KeyValuePair<string, string>> arenas = ClientMain.LoadArenas(TalsaTo.Utils.GetIniPath() + "Arenas.xml");

            Assert.Equal(3, arenas.Count);
            Assert.Equal("arena_canyon", arenas[0].Key);
            Assert.Equal("Canyon", arenas[0].Value);
        }
    }
}
