/*
 * Carries game, room, player and friend data as plain property bags, each class implementing one
 * interface from WelmeTix.Interfaces so that consumers read it through that interface. Every
 * property reads and writes a private field directly, with no checks, so a field keeps its default
 * of null, zero or false until something sets it. Several classes carry an error string next to
 * their payload, and nothing here links the two. List properties store and return the same
 * reference, so a list changed after being set is seen through every holder of it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ChatBridge;
using WelmeTix;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArguments
{
	/// <summary>
	/// Summary description for StartGameArgs.
	/// </summary>
	internal class StartGameArgs: IStartGameArgs
	{
		private string sessionUniqueID;
		/// <summary>
		/// Untyped ArrayList, so elements come back as object and need a cast; what they hold
		/// depends on whoever fills it.
		/// </summary>
		private ArrayList activePlayers;
		private string errorCode;
		/// <summary>
		/// With no access modifier, this field is private like the others.
		/// </summary>
		int maxPlayers;
		private string tunnel;
		/// <summary>
		/// As a ushort, the port is limited to 0 through 65535.
		/// </summary>
		private ushort tunnelPort;
		private string gameName;
		private string arenaName;

		public string SessionUniqueID{get{return sessionUniqueID;}set{sessionUniqueID=value;}}
		public string ErrorCode{get{return errorCode;}set{errorCode=value;}}
		public int MaxPlayers{get{return maxPlayers;}set{maxPlayers = value;}}
		public ArrayList ActivePlayers{get{return activePlayers;}set{activePlayers=value;}}
		public string TunnelName{get{return tunnel;}set{tunnel = value;}}
		public ushort TunnelPort{get{return tunnelPort;}set{tunnelPort = value;}}
		public string GameName{get{return gameName;}set{gameName = value;}}
		public string ArenaName{get{return arenaName;}set{arenaName = value;}}
	}

	/// <summary>
	/// Summary description for RoomAddedArgs.
	/// </summary>
	internal class RoomAddedArgs:IRoomData
	{
		String roomName;
		bool password;
		/// <summary>
		/// Both counts are byte, so they are capped at 255, whereas StartGameArgs keeps MaxPlayers
		/// as an int.
		/// </summary>
		byte maxPlayers;
		byte activePlayers;
		string masterName;
		/// <summary>
		/// This is a plain int here, while FriendStatusArgs types its room type as
		/// Const.GAME_TYPES.
		/// </summary>
		int roomType;
		Const.ROOM_STATUS roomStatus;

		public string RoomName{get{return roomName;}set{roomName=value;}}
		public bool Password{get{return password;}set{password=value;}}
		public byte MaxPlayers{get{return maxPlayers;}set{maxPlayers=value;}}
		public byte ActivePlayers{get{return activePlayers;}set{activePlayers=value;}}
		public string MasterName{get{return masterName;}set{masterName=value;}}
		public int RoomType{get{return roomType;}set{roomType=value;}}
		public Const.ROOM_STATUS RoomStatus{get{return roomStatus;}set{roomStatus=value;}}
	}

	/// <summary>
	/// Summary description for PlayerQueryArgs.
	/// </summary>
	internal class PlayerQueryArgs:IPlayerQueryArgs
	{
		/// <summary>
		/// Stored apart from availablePlayers; nothing here ties it to that list's Count, so each
		/// one is set on its own.
		/// </summary>
		int numOfPlayers;
		ArrayList availablePlayers;
		string errorCode;

		public string ErrorCode{get{return errorCode;}set{errorCode=value;}}
		public int NumOfPlayers{get{return numOfPlayers;}set{numOfPlayers=value;}}
		public ArrayList AvailablePlayers{get{return availablePlayers;}set{availablePlayers=value;}}
	}

    
    /// <summary>
    /// Names the player who left and the room owner, with an error string beside them.
    /// </summary>
    internal class LeaveRoomArgs : ILeaveRoomArgs
    {    
        private string leavingPlayerName;
        public string LeavingPlayerName 
        { 
            get { return leavingPlayerName; }
            set { leavingPlayerName = value; }
        }

        private string roomOwner;
        public string RoomOwner 
        { 
            get { return roomOwner; }
            set { roomOwner = value; }
        }

        private string errorCode;
        public string ErrorCode 
        { 
            get { return errorCode; }
            set { errorCode = value; }
        }

    }

    
    /// <summary>
    /// Unlike the other classes, the error property here is named Error rather than ErrorCode.
    /// </summary>
    internal class CreateRoomReplyArgs : IRoomReplyMessages
    {

        private string error;
        public string Error 
        { 
            get { return error; }
            set { error = value; }
        }

        private string roomName;
        public string RoomName 
        { 
            get { return roomName; }
            set { roomName = value; }
        }
    }

    /// <summary>
    /// A player's ready state in a room.
    /// </summary>
    internal class ReadyArgs : IReadyArgs
    {
        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// The player and the room are named by string, not by a reference to a room object.
        /// </summary>
        private string playerName;
        public string PlayerName
        {
            get { return playerName; }
            set { playerName = value; }
        }

        private string roomName;
        public string RoomName
        {
            get { return roomName; }
            set { roomName = value; }
        }

        /// <summary>
        /// Defaults to false until set, so an unset instance reads as not ready.
        /// </summary>
        private bool ready;
        public bool Ready
        {
            get { return ready; }
            set { ready = value; }
        }
    }

    /// <summary>
    /// A kick from a room, naming the kicked player and the kicker.
    /// </summary>
    internal class KickPlayerArgs : IKickPlayerArgs
    {
        /// <summary>
        /// The kicked and kicker names are separate strings, and nothing here stops both from
        /// holding the same name.
        /// </summary>
        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        private string kickedName;
        public string KickedName
        {
            get { return kickedName; }
            set { kickedName = value; }
        }

        private string kickerName;
        public string KickerName
        {
            get { return kickerName; }
            set { kickerName = value; }
        }
    }

    /// <summary>
    /// A friend's status with the room he is in.
    /// </summary>
    internal class FriendStatusArgs : IFriendStatusArgs
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string roomName;
        public string RoomName
        {
            get { return roomName; }
            set { roomName = value; }
        }

        /// <summary>
        /// Until set, this holds the Const.FRIENDS_STATUS value zero.
        /// </summary>
        private Const.FRIENDS_STATUS status;
        public Const.FRIENDS_STATUS Status
        {
            get { return status; }
            set { status = value; }
        }

        private Const.GAME_TYPES roomType;
        public Const.GAME_TYPES RoomType
        {
            get { return roomType; }
            set { roomType = value; }
        }

        private bool roomPasswordProtected;
        public bool RoomPasswordProtected
        {
            get { return roomPasswordProtected; }
            set { roomPasswordProtected = value; }
        }
    }

    /// <summary>
    /// The room's players after a team switch.
    /// </summary>
    internal class SwitchTeamReplyArgs : IGameRoomEventArgs
    {
        private string roomName;
        public string RoomName
        {
            get { return roomName; }
            set { roomName = value; }
        }

        /// <summary>
        /// A generic List of playerTeamReady, unlike the ArrayList used elsewhere, so entries need
        /// no cast; the setter keeps the caller's list instance rather than a copy.
        /// </summary>
        private List<playerTeamReady> playesrInRoom;
        public List<playerTeamReady> PlayesrInRoom
        {
            get { return playesrInRoom; }
            set { playesrInRoom = value; }
        }

        private string errorCode;
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }
}
