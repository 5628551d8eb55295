using System;
using System.Collections;
using WelmeTix;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArgs
{
	/// <summary>
	/// Summary description for StartGameArgs.
	/// </summary>
	internal class StartGameArgs: IStartGameArgs
	{
		private string sessionUniqueID;
		private ArrayList activePlayers;
		private string errorCode;
		/// <summary>
		/// Unlike the other fields this has no modifier, so it is private by default in C#.
		/// </summary>
		int maxPlayers;
		private string tunnel;
		private ushort tunnelPort;
		private string gameName;
		private string arenaName;

		public string SessionUniqueID{get{return sessionUniqueID;}set{sessionUniqueID=value;}}
		public string ErrorCode{get{return errorCode;}set{errorCode=value;}}
		public int MaxPlayers{get{return maxPlayers;}set{maxPlayers = value;}}
		/// <summary>
		/// ArrayList is untyped, so readers must cast each element; the reference is stored, not
		/// copied, so later changes show through.
		/// </summary>
		public ArrayList ActivePlayers{get{return activePlayers;}set{activePlayers=value;}}
		public string TunnelName{get{return tunnel;}set{tunnel = value;}}
		/// <summary>
		/// ushort limits the port to 0 through 65535; negative or larger values cannot be stored.
		/// </summary>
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
		byte maxPlayers;
		byte activePlayers;
		string masterName;
		int roomType;
		Const.ROOM_STATUS roomStatus;

		public string RoomName{get{return roomName;}set{roomName=value;}}
		public bool Password{get{return password;}set{password=value;}}
		/// <summary>
		/// Byte counts cap both player numbers at 255; nothing checks that ActivePlayers stays at
		/// or below MaxPlayers.
		/// </summary>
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
		int numOfPlayers;
		ArrayList availablePlayers;
		string errorCode;

		public string ErrorCode{get{return errorCode;}set{errorCode=value;}}
		/// <summary>
		/// Set separately from AvailablePlayers, so the two are not kept in step here.
		/// </summary>
		public int NumOfPlayers{get{return numOfPlayers;}set{numOfPlayers=value;}}
		public ArrayList AvailablePlayers{get{return availablePlayers;}set{availablePlayers=value;}}
	}
}
