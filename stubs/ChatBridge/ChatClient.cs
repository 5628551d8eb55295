// Stand-in for the native ChatBridge: the bridge between the client, the 3D engine and the
// realm (lobby) server. Realm side: a TCP line connection to stubs/RealmServer. Engine side:
// plain; character views and matches are remembered, nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ChatBridge
{
    public delegate void OnDestroyDelegate(bool quitApplication);
    public delegate void ChatMessageDelegate(byte broadcastOrWhisper, string talkerName, string roomNameOrWhisper, string message, string messageType);
    public delegate void ErrorRoomDelegate(string errorCode, string roomName);
    public delegate void PlayerRegistrationDelegate(string errorCode, string playerName, string roomName);
    public delegate void RoomModifyDelegate(string roomName, byte roomType, byte numPlayers, byte maxPlayers, string action, byte roomStatus, string roomOwner, bool havePassword);
    public delegate void RoomPlayersDelegate(string errorCode, string roomName, ArrayList playersInRoom);
    public delegate void LeaveRoomDelegate(string errorCode, string roomName, string leavingPlayerName, string roomOwner);
    public delegate void KickPlayerDelegate(string errorCode, string kickedName, string kickerName);
    public delegate void ReadyDelegate(string errorCode, string playerName, string roomName, bool ready);
    public delegate void InvitationDelegate(string playerName, string roomName, string roomPassword, byte roomType, byte maxPlayers, byte numPlayers);
    public delegate void StartGameDelegate(string errorCode, string arenaName, string roomName, string gameName, string tunnelingName, ushort tunnelingPort, string sessionUniqueID, byte maxPlayerNum, ArrayList playersInRoom);
    public delegate void NoArgsDelegate();
    public delegate void FlagDelegate(bool flag);
    public delegate void GameEndDelegate(bool gameEnded, ArrayList players, int idOfWinner, string metricsXmlString, string achievementsXmlString);
    public delegate void SwitchTeamDelegate(string errorCode, byte action, string roomName, string playerName, byte maxPlayerNum, ArrayList playersInRoom);
    public delegate void NameDelegate(string name);
    public delegate void NameErrorDelegate(string errorCode, string name);
    public delegate void NameReplyDelegate(string name, bool accept);
    public delegate void BuddyStatusDelegate(string friendName, string roomName, string status, byte roomType, bool isRoomPasswordProtected);
    public delegate void PlayerStatusDelegate(string playerName, string status);
    public delegate void InvitationReplyDelegate(string playerName, string roomName, bool accept);
    public delegate void InvitationAcknowledgementDelegate(string errorCode, string playerName, string roomName);
    public delegate void PlayerNumDelegate(short numOfPlayers, short numOfPlayersInLobby);
    public delegate void RoomInfoDelegate(string errorCode, byte maxPlayerNum, string roomOwner, byte roomType);
    public delegate void RoomChangeParamsReplyDelegate(string errorCode, string roomName, byte roomType, byte maxPlayerNum);
    public delegate void RoomChangeParamsDelegate(string errorCode, string roomName, byte roomType, byte maxPlayerNum, ArrayList playerList);

    /// <summary>A room as the realm lists it.</summary>
    public class Room
    {
        public string roomName;
        public byte roomType;
        public byte numPlayers;
        public byte maxPlayers;
        public byte roomStatus;
        public string roomOwner;
        public bool havePassword;
    }

    /// <summary>One player in a room: his team and whether he is ready.</summary>
    public class playerTeamReady
    {
        public string playerName;
        public byte team;
        public bool ready;
    }

    public partial class ChatClient
    {
        public event ChatMessageDelegate onChatMessageEvent;
        public event ErrorRoomDelegate onRoomCreationEvent;
        public event PlayerRegistrationDelegate onPlayerRegistrationEvent;
        public event RoomModifyDelegate onRoomModifyEvent;
        public event RoomPlayersDelegate onEnterRoomEvent;
        public event RoomPlayersDelegate onRoomQueryEvent;
        public event LeaveRoomDelegate onLeaveRoomEvent;
        public event KickPlayerDelegate onKickPlayerEvent;
        public event ReadyDelegate onReadyEvent;
        public event RoomPlayersDelegate onPlayerQueryEvent;
        public event InvitationDelegate onInvitationEvent;
        public event StartGameDelegate onStartGameEvent;
        public event NoArgsDelegate onConnectedEvent;
        public event FlagDelegate onConnectionLostEvent;
        public event GameEndDelegate onGameEnd;
        public event NoArgsDelegate onRenderThreadTerminate;
        public event SwitchTeamDelegate onSwitchTeamEvent;
        public event NameDelegate onQuickJoinEvent;
        public event NameDelegate onAddBuddyEvent;
        public event NameErrorDelegate onAddBuddyRequestReplyEvent;
        public event NameReplyDelegate onAddBuddyEventReplyEvent;
        public event BuddyStatusDelegate onBuddyStatusEvent;
        public event PlayerStatusDelegate onPlayerStatusEvent;
        public event InvitationReplyDelegate onInvitationReplyEvent;
        public event InvitationAcknowledgementDelegate onPlayerInvitationReplyEvent;
        public event OnDestroyDelegate onDestroy;
        public event FlagDelegate onShowCursorEvent;
        public event PlayerNumDelegate onPlayerNumEvent;
        public event RoomInfoDelegate onRoomInfoReply;
        public event RoomChangeParamsReplyDelegate onRoomChangeParamsReply;
        public event RoomChangeParamsDelegate onRoomChangeParamsEvent;
        public event NoArgsDelegate onCancelTerminateGame;
        public event NameDelegate onFatalErrorEvent;
        public event NoArgsDelegate onDoEventsEvent;
    }
}
