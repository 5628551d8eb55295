/*
 * Checks that each MessageParser parse method raises its static event with arguments built from
 * the message's fields. Every test attaches lambdas that capture the arguments into locals and
 * then calls the parser. It detaches the handlers in a finally block, so a failing parse cannot
 * leave them subscribed to the static events for later tests. The assertions run afterwards on the
 * captured values.
 */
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
        public void RoomEntryCarriesACopyOfThePlayersList()
        {
            // This stays null if the event is never raised, and the assertions then fail on a null
            // reference.
            IGameRoomEventArgs entered = null;
            MessageParser.OnRoomEnter enter = a => entered = a;
            MessageParser.onRoomEnter += enter;
            ArrayList players = new ArrayList { new playerTeamReady { playerName = "Ann", team = 1, ready = true } };
            try
            {
                MessageParser.ParseEnterRoomMessage("REPLY_OK", "Arena", players);
            }
            finally
            {
                MessageParser.onRoomEnter -= enter;
            }

            Assert.Equal("Arena", entered.RoomName);
            Assert.Equal("Ann", entered.PlayesrInRoom[0].playerName);
            // The event must carry a list of its own: the parser builds a new one rather than
            // passing the caller's ArrayList on.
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
                // The kick arguments are the kicked player first, then the one kicking.
                MessageParser.ParseKickPlayerFromRoom("REPLY_OK", "Cid", "Ann");
                // The switch reply's player list must come through with Ann's new team, 1.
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
                // An OK acknowledgement raises nothing. Only the refusal for Cid reaches the
                // handler, as the player followed by the error code.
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
        public void StartGameAndRoomParametersCarryTheRoom()
        {
            IStartGameArgs start = null;
            IRoomData changed = null;
            MessageParser.OnStartGame onStart = a => start = a;
            // Only the room data of the change event is kept; its error and list are ignored.
            MessageParser.RoomChangeEvent onChange = (error, room, list) => changed = room;
            MessageParser.onStartGame += onStart;
            MessageParser.onRoomChangeEvent += onChange;
            try
            {
                // The arena file name, tunnel port and session id are read from their positions in
                // the start message.
                MessageParser.ParseOnStartGame("REPLY_OK", "arena1", "Arena", "Arena", "127.0.0.1", 7000, "s1", 4, new ArrayList());
                // A parameter change raises the room-change event, and its room data holds the new
                // type, 3, and maximum, 6.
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
