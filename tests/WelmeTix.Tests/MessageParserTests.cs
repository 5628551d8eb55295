using System.Collections;
using System.Collections.Generic;
using ChatBridge;
using WelmeTix.Interfaces;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>Each realm message turned into its event's arguments.</summary>
    public class MessageParserTests
    {
        [Fact]
        public void ChatKeepsTheWhisperTargetOnlyForWhispers()
        {
            List<IChatMessage> got = new List<IChatMessage>();
            MessageParser.OnChatMessage handler = got.Add;
            MessageParser.onChatMessage += handler;
            try
            {
                MessageParser.ParseChatTextMsg(1, "Ann", "Bob", "psst", "CHAT");
                MessageParser.ParseChatTextMsg(0, "Ann", "Lobby", "hi all", "CHAT");
            }
            finally
            {
                MessageParser.onChatMessage -= handler;
            }

            Assert.True(got[0].Whisper);
            Assert.Equal("Bob", got[0].WhisperTo);
            Assert.False(got[1].Whisper);
            Assert.Null(got[1].WhisperTo);
            Assert.Equal("hi all", got[1].Message);
        }

        [Fact]
        public void RoomChangesRaiseTheirOwnEvents()
        {
            List<string> got = new List<string>();
            MessageParser.OnRoomCreated created = r => got.Add("created " + r.RoomName + " " + r.RoomStatus);
            MessageParser.OnRoomModifyed modified = r => got.Add("modified " + r.ActivePlayers + "/" + r.MaxPlayers);
            MessageParser.OnRoomDeleted deleted = n => got.Add("deleted " + n);
            MessageParser.onRoomCreated += created;
            MessageParser.onRoomModifyed += modified;
            MessageParser.onRoomDeleted += deleted;
            try
            {
                MessageParser.ParseRoomModifyMsg("Arena", 2, 1, 4, "ROOM_CREATED", 0, "Ann", false);
                MessageParser.ParseRoomModifyMsg("Arena", 2, 2, 4, "ROOM_MODIFYED", 2, "Ann", false);
                MessageParser.ParseRoomModifyMsg("Arena", 2, 2, 4, "ROOM_RENAMED", 2, "Ann", false);
                MessageParser.ParseRoomModifyMsg("Arena", 2, 0, 4, "ROOM_DELETED", 0, "", false);
            }
            finally
            {
                MessageParser.onRoomCreated -= created;
                MessageParser.onRoomModifyed -= modified;
                MessageParser.onRoomDeleted -= deleted;
            }

            Assert.Equal(new[] { "created Arena ROOM_STATUS_FREE", "modified 2/4", "deleted Arena" }, got);
        }

        [Fact]
        public void RoomQueryAndRoomEntryCarryTheirLists()
        {
            List<IRoomData> rooms = null;
            IGameRoomEventArgs entered = null;
            MessageParser.RoomQueryReply query = r => rooms = r;
            MessageParser.OnRoomEnter enter = a => entered = a;
            MessageParser.onRoomQueryReply += query;
            MessageParser.onRoomEnter += enter;
            ArrayList players = new ArrayList { new playerTeamReady { playerName = "Ann", team = 1, ready = true } };
            try
            {
                MessageParser.ParseRoomsQuery("REPLY_OK", "Lobby", new ArrayList { new Room { roomName = "Arena", roomType = 3, numPlayers = 1, maxPlayers = 6, roomOwner = "Ann", havePassword = true, roomStatus = 1 } });
                MessageParser.ParseEnterRoomMessage("REPLY_OK", "Arena", players);
            }
            finally
            {
                MessageParser.onRoomQueryReply -= query;
                MessageParser.onRoomEnter -= enter;
            }

            Assert.Equal("Arena", rooms[0].RoomName);
            Assert.True(rooms[0].Password);
            Assert.Equal(Const.ROOM_STATUS.ROOM_STATUS_WAITING_FOR_START_GAME, rooms[0].RoomStatus);
            Assert.Equal("Arena", entered.RoomName);
            Assert.Equal("Ann", entered.PlayesrInRoom[0].playerName);
            Assert.NotSame(players, entered.PlayesrInRoom);
        }

        [Fact]
        public void RoomPlayerMessagesCarryWhoAndWhat()
        {
            IReadyArgs ready = null;
            IKickPlayerArgs kick = null;
            IGameRoomEventArgs switched = null;
            MessageParser.OnPlayerReady onReady = a => ready = a;
            MessageParser.OnPlayerKicked onKick = a => kick = a;
            MessageParser.OnSwitchTeamReply onSwitch = a => switched = a;
            MessageParser.onPlayerReady += onReady;
            MessageParser.onPlayerKicked += onKick;
            MessageParser.onSwitchTeamReplay += onSwitch;
            try
            {
                MessageParser.ParseOnReadyMessage("REPLY_OK", "Ann", "Arena", true);
                MessageParser.ParseKickPlayerFromRoom("REPLY_OK", "Cid", "Ann");
                MessageParser.ParseSwitchTeamEvent("REPLY_OK", 0, "Arena", "Ann", 6, new ArrayList { new playerTeamReady { playerName = "Ann", team = 1 } });
            }
            finally
            {
                MessageParser.onPlayerReady -= onReady;
                MessageParser.onPlayerKicked -= onKick;
                MessageParser.onSwitchTeamReplay -= onSwitch;
            }

            Assert.True(ready.Ready);
            Assert.Equal("Ann", ready.PlayerName);
            Assert.Equal("Cid", kick.KickedName);
            Assert.Equal("Ann", kick.KickerName);
            Assert.Equal(1, switched.PlayesrInRoom[0].team);
        }

        [Fact]
        public void OnlyRefusedInvitationsAreAcknowledged()
        {
            List<string> got = new List<string>();
            MessageParser.ServerInvitationAcknowledgement handler = (player, error) => got.Add(player + " " + error);
            MessageParser.onServerInvitationAcknowledgement += handler;
            try
            {
                MessageParser.ParseServerInvitationAcknowledgement("REPLY_OK", "Ann", "Arena");
                MessageParser.ParseServerInvitationAcknowledgement("PLAYER_NOT_IN_LOBBY", "Cid", "Arena");
            }
            finally
            {
                MessageParser.onServerInvitationAcknowledgement -= handler;
            }

            Assert.Equal(new[] { "Cid PLAYER_NOT_IN_LOBBY" }, got);
        }

        [Fact]
        public void FriendStatusIsConvertedForTheHub()
        {
            IFriendStatusArgs got = null;
            MessageParser.FriendStatusChange handler = a => got = a;
            MessageParser.onFriendStatusChange += handler;
            try
            {
                MessageParser.ParseFriendStatusChange("Ann", "Arena", "STATUS_IN_ROOM", 3, true);
            }
            finally
            {
                MessageParser.onFriendStatusChange -= handler;
            }

            Assert.Equal(Const.FRIENDS_STATUS.STATUS_IN_ROOM, got.Status);
            Assert.Equal(Const.GAME_TYPES.TEAM_CLASH, got.RoomType);
            Assert.True(got.RoomPasswordProtected);
        }

        [Fact]
        public void StartGameAndRoomParametersCarryTheRoom()
        {
            IStartGameArgs start = null;
            IRoomData changed = null;
            MessageParser.OnStartGame onStart = a => start = a;
            MessageParser.RoomChangeEvent onChange = (error, room, list) => changed = room;
            MessageParser.onStartGame += onStart;
            MessageParser.onRoomChangeEvent += onChange;
            try
            {
                MessageParser.ParseOnStartGame("REPLY_OK", "arena1", "Arena", "Arena", "127.0.0.1", 7000, "s1", 4, new ArrayList());
                MessageParser.OnRoomChangeParamsEvent("REPLY_OK", "Arena", 3, 6, new ArrayList());
            }
            finally
            {
                MessageParser.onStartGame -= onStart;
                MessageParser.onRoomChangeEvent -= onChange;
            }

            Assert.Equal("arena1", start.ArenaName);
            Assert.Equal(7000, start.TunnelPort);
            Assert.Equal("s1", start.SessionUniqueID);
            Assert.Equal(3, changed.RoomType);
            Assert.Equal(6, changed.MaxPlayers);
        }
    }
}
