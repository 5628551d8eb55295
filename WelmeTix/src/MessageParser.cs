/*
 * Receives raw lobby, room, chat, social and game-session values as strings, bytes and ArrayLists
 * of ChatBridge objects, and republishes them as typed static events. Each Parse or On method
 * packs its arguments into an object from WelmeTix.EventArguments, sometimes through SetRoomArgs,
 * FillPlayersList or the Utils conversions. It then invokes the matching event, directly or
 * through a small Raise helper that fires only when a handler is attached. The only shared state
 * is the set of static event subscriptions, so handlers must be attached before messages arrive; a
 * message with no subscriber is simply dropped. A few methods act directly instead of raising an
 * event: cursor visibility, message pumping and fatal exit.
 */
#region data members

using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using WelmeTix.Forms;
using ChatBridge;
using WelmeTix.Interfaces;
using WelmeTix.EventArguments;


#endregion

namespace WelmeTix
{
    #region delegates for fire events

    /// <summary>
    /// Has no instance state, and everything lives in static events. A subscription made anywhere
    /// stays active for the life of the process until it is removed with -= or wiped by
    /// ClearMultipleChatRegistration.
    /// </summary>
    static class MessageParser
    {
        /// <summary>
        /// The status reaches subscribers already converted by Utils.ConvertToFriendStatus;
        /// onPlayersListChange is raised only from ParsePlayerStatusChange.
        /// </summary>
        internal delegate void PlayersListChange(string playerName, Const.FRIENDS_STATUS status);
        /// <summary>
        /// The IRoomData built in OnRoomChangeParamsEvent carries only name, maximum and room type,
        /// and the list is a typed copy of the incoming player ArrayList.
        /// </summary>
        internal delegate void RoomChangeEvent(string errorCode, IRoomData args, List<playerTeamReady> playerList);
        /// <summary>
        /// Subscribers receive just the error code and room name.
        /// </summary>
        internal delegate void RoomChangeRequestReply(string errorCode, string roomName);
        internal delegate void ServerInvitationAcknowledgement(string playerName, string errorCode);
        /// <summary>
        /// Both counts are short, so each holds at most 32767; they pass through OnPlayerNum
        /// unchanged.
        /// </summary>
        internal delegate void PlayerCountEvent(short playerCount, short playerCountInLobby);
        internal delegate void RoomInfoReply(string errorCode, byte maxPlayerNum, string roomOwner, byte roomType);

        internal delegate void AddFriendSendConfirm(string error, string friendName);
        internal delegate void ReplyToFriendInvite(string buddyName, bool accept);
        internal delegate void FriendStatusChange(IFriendStatusArgs args);
        internal delegate void RequestToAddMeAsFriend(string friendName);
        internal delegate void QuickJoinReply(string errorCode);
        internal delegate void RoomQueryReply(List<IRoomData> args);
        internal delegate void OnInviteRecived(IInviteRecivedArgs args);
        internal delegate void OnPlayerQuery(IPlayerQueryArgs args);
        internal delegate void OnRoomModifyed(IRoomData args);
        internal delegate void OnRoomEnter(IGameRoomEventArgs args);
        internal delegate void OnRoomCreated(IRoomData args);
        internal delegate void OnRoomDeleted(string roomName);
        internal delegate void OnRoomAdded(IRoomData args);
        internal delegate void OnCreateRoomReplyMsg(IRoomReplyMessages args);
        internal delegate void OnChatMessage(IChatMessage args);
        internal delegate void OnLeaveRoom(ILeaveRoomArgs args);
        internal delegate void ClearRooms();
        internal delegate void PlayerRegisterd(IRoomReplyMessages args);
        internal delegate void OnPlayerKicked(IKickPlayerArgs args);
        internal delegate void OnPlayerReady(IReadyArgs args);
        internal delegate void OnStartGame(IStartGameArgs args);
        internal delegate void OnChatClientConnected();
        /// <summary>
        /// The flag is passed through unchanged from ParseOnConnectionLost.
        /// </summary>
        internal delegate void OnDisconnect(bool isServerDisconnect);
        internal delegate void OnEndGame(IEndGameArgs args);
        internal delegate void OnRenderThreadeTrminate();
        internal delegate void OnCancelTerminateGame();
        internal delegate void OnSwitchTeamReply(IGameRoomEventArgs args);
        internal delegate void ReplyToMyInvitation(string playerName);

        #endregion

        #region Events

        /// <summary>
        /// Each of these events can be invoked only from inside this class, so the internal Parse
        /// and On methods below are the sole ways to fire them. A message that arrives while an
        /// event has no handler is lost, not queued.
        /// </summary>
        internal static event PlayersListChange onPlayersListChange;
        internal static event RoomChangeEvent onRoomChangeEvent;
        internal static event RoomChangeRequestReply onRoomChangeRequestReply;
        internal static event ServerInvitationAcknowledgement onServerInvitationAcknowledgement;
        internal static event PlayerCountEvent onPlayerCountEvent;
        internal static event RoomInfoReply onRoomInfoReply;

        internal static event ReplyToFriendInvite onReplyToFriendInvite;
        internal static event AddFriendSendConfirm OnAddFriendSendConfirm;
        internal static event FriendStatusChange onFriendStatusChange;
        internal static event RequestToAddMeAsFriend onRequestToBeAddedAsFriend;
        internal static event QuickJoinReply onQuickJoinReply;
        internal static event RoomQueryReply onRoomQueryReply;
        internal static event OnInviteRecived onInviteRecived;
        internal static event OnPlayerQuery OnPlayersQuery;
        internal static event OnRoomModifyed onRoomModifyed;
        internal static event OnRoomEnter onRoomEnter;
        internal static event OnRoomCreated onRoomCreated;
        internal static event OnRoomDeleted onRoomDeleted;
        internal static event OnCreateRoomReplyMsg onCreateRoomReplyMsg;
        internal static event OnChatMessage onChatMessage;
        internal static event OnLeaveRoom onLeaveRoom;
        internal static event PlayerRegisterd playerRegisterd;
        internal static event OnPlayerKicked onPlayerKicked;
        internal static event OnPlayerReady onPlayerReady;
        internal static event OnStartGame onStartGame;
        internal static event OnChatClientConnected onChatClientConnected;
        internal static event OnDisconnect onDisconnect;
        internal static event OnEndGame onGameEnd;
        internal static event OnRenderThreadeTrminate onRenderThreadTerminate;
        internal static event OnCancelTerminateGame onCancelTerminateGame;
        /// <summary>
        /// Typed by ChatBridge.OnDestroyDelegate instead of a local delegate; ParseOnDestroy raises
        /// it with the quitApplication flag.
        /// </summary>
        internal static event ChatBridge.OnDestroyDelegate onDestroy;
        internal static event OnSwitchTeamReply onSwitchTeamReplay;
        internal static event ReplyToMyInvitation onReplyToMyInvitation;
        #endregion

        #region raise events

        /// <summary>
        /// Every Raise helper follows this shape: check the event for null, then invoke it
        /// synchronously on the caller's thread. Handlers therefore run before the Parse method
        /// returns, and an exception thrown by a handler propagates back into that Parse method's
        /// caller.
        /// </summary>
        static void RaiseOnPlayersQuery(IPlayerQueryArgs args)
        {
            if (OnPlayersQuery != null)
            {
                OnPlayersQuery(args);
            }
        }

        static void RaiseInviteRecivied(IInviteRecivedArgs args)
        {
            if (onInviteRecived != null)
            {
                onInviteRecived(args);
            }
        }

        static void RaiseStartGameEvent(IStartGameArgs startGameArgs)
        {
            if (onStartGame != null)
            {
                onStartGame(startGameArgs);
            }
        }

        static void RaiseOnReadyEvent(IReadyArgs args)
        {
            if (onPlayerReady != null)
            {
                onPlayerReady(args);
            }
        }

        static void RaiseOnLeaveRoomEvent(ILeaveRoomArgs args)
        {
            if (onLeaveRoom != null)
            {
                onLeaveRoom(args);
            }
        }

        static void RaiseOnEnterRoomEvent(IGameRoomEventArgs enterRoomArgs)
        {
            if (onRoomEnter != null)
            {
                onRoomEnter(enterRoomArgs);
            }
        }

        static void RaiseOnRoomModifyed(IRoomData args)
        {
            if (onRoomModifyed != null)
            {
                onRoomModifyed(args);
            }
        }

        static void RaiseOnRoomDeleted(string roomName)
        {
            if (onRoomDeleted != null)
            {
                onRoomDeleted(roomName);
            }
        }

        static void RaiseOnRoomCreated(IRoomData args)
        {
            if (onRoomCreated != null)
            {
                onRoomCreated(args);
            }
        }

        static void RaiseOnPlayerRegisterd(IRoomReplyMessages reply)
        {
            if (playerRegisterd != null)
            {
                playerRegisterd(reply);
            }
        }

        static void RaiseOnCreateRoomReplyMsg(IRoomReplyMessages createRoomReply)
        {
            if (onCreateRoomReplyMsg != null)
            {
                onCreateRoomReplyMsg(createRoomReply);
            }
        }

        static void RaiseOnChatMessage(IChatMessage chatMessage)
        {
            if (onChatMessage != null)
            {
                onChatMessage(chatMessage);
            }
        }

        static void RaiseOnKickEvent(IKickPlayerArgs kickArgs)
        {
            if (onPlayerKicked != null)
            {
                onPlayerKicked(kickArgs);
            }
        }

        /// <summary>
        /// The flag is handed on as received, with no interpretation here.
        /// </summary>
        static void RaiseConnectionLost(bool isServerDisconnect)
        {
            if (onDisconnect != null)
            {
                onDisconnect(isServerDisconnect);
            }
        }

        /// <summary>
        /// Replaces any existing PlayesrInRoom with a fresh list, then casts each ArrayList element
        /// to playerTeamReady and keeps the order. For example, three players in give a three-item
        /// list in the same order. An element of another type throws InvalidCastException, and a
        /// null ArrayList throws NullReferenceException, in both cases before the calling Parse
        /// method raises its event.
        /// </summary>
        static void FillPlayersList(IGameRoomEventArgs roomArgs, ArrayList playersInRoom)
        {
            roomArgs.PlayesrInRoom = new List<playerTeamReady>();
            foreach (playerTeamReady item in playersInRoom)
            {
                roomArgs.PlayesrInRoom.Add(item);
            }
        }

        static void RaisEndGameEvent(IEndGameArgs args)
        {
            if (onGameEnd != null)
            {
                onGameEnd(args);
            }
        }

        static void RaisOnRenderThreadTerminate()
        {
            if (onRenderThreadTerminate != null)
            {
                onRenderThreadTerminate();
            }
        }

        static void RaisOnCancelTerminateGame()
        {
            if (onCancelTerminateGame != null)
            {
                onCancelTerminateGame();
            }
        }

        /// <summary>
        /// Forwards the quitApplication flag unchanged to the ChatBridge.OnDestroyDelegate
        /// handlers.
        /// </summary>
        static void RaisOnDestroy(bool quitApplication)
        {
            if (onDestroy != null)
            {
                onDestroy(quitApplication);
            }
        }

        static void RaiseOnSwitchPlayerReply(IGameRoomEventArgs args)
        {
            if (onSwitchTeamReplay != null)
            {
                onSwitchTeamReplay(args);
            }
        }

        static void RaiseOnQuickJoinReply(string errorCode)
        {
            if (onQuickJoinReply != null)
            {
                onQuickJoinReply(errorCode);
            }
        }

        #endregion

        #region events parser

        /// <summary>
        /// Packs the end-of-game values into EndGameArgs. The metrics and achievements arrive as
        /// XML strings and are stored as text without being parsed here.
        /// </summary>
        internal static void ParseOnEndGame(bool gameEnded, ArrayList players,
            int idOfWinner, string metricsXmlString, string achievementsXmlString)
        {
            IEndGameArgs args = new EndGameArgs();

            args.GameEnded = gameEnded;
            args.Players = players;
            args.WinningPlayerId = idOfWinner;
            args.Metrics = metricsXmlString;
            args.Achievements = achievementsXmlString;
            RaisEndGameEvent(args);
        }

        /// <summary>
        /// Takes no data and only forwards the notification to onRenderThreadTerminate.
        /// </summary>
        internal static void ParseOnRenderThreadTerminate()
        {
            RaisOnRenderThreadTerminate();
        }

        internal static void ParseOnCancelTerminateGame()
        {
            RaisOnCancelTerminateGame();
        }

        internal static void ParseOnDestroy(bool quitApplication)
        {
            RaisOnDestroy(quitApplication);
        }

        #endregion

        #region Parse command messages

        /// <summary>
        /// Cursor.Show and Cursor.Hide adjust the Windows cursor display counter, so each Hide
        /// needs a matching Show. Starting visible, two hides followed by one show leave the
        /// pointer hidden.
        /// </summary>
        internal static void OnShowCursor(bool show)
        {
            if (show == true)
            {
                Cursor.Show();
            }
            else
            {
                Cursor.Hide();
            }
        }

        /// <summary>
        /// Raises directly instead of through a Raise helper; the two counts are not checked or
        /// combined.
        /// </summary>
        internal static void OnPlayerNum(short numOfPlayers, short numOfPlayersInLobby)
        {
            if (onPlayerCountEvent != null)
            {
                onPlayerCountEvent(numOfPlayers, numOfPlayersInLobby);
            }
        }

        /// <summary>
        /// Passes the four values straight through, leaving maxPlayerNum and roomType as raw bytes;
        /// no Utils conversion is applied on this path.
        /// </summary>
        internal static void OnRoomInfoReply(string errorCode, byte maxPlayerNum, string roomOwner, byte roomType)
        {
            if (onRoomInfoReply != null)
            {
                onRoomInfoReply(errorCode, maxPlayerNum, roomOwner, roomType);
            }
        }

        /// <summary>
        /// Only the error code and room name are handed to onRoomChangeRequestReply.
        /// </summary>
        internal static void OnRoomChangeParamsReply(string errorCode, string roomName, byte roomType, byte maxPlayerNum)
        {
            if (onRoomChangeRequestReply != null)
            {
                onRoomChangeRequestReply(errorCode, roomName);
            }
        }

		/// <summary>
		/// Builds a RoomAddedArgs holding only the room name, maximum and type, and pairs it with a
		/// typed player list for onRoomChangeEvent.
		/// </summary>
		internal static void OnRoomChangeParamsEvent(string errorCode, string roomName, byte roomType, byte maxPlayerNum, ArrayList playerList)
		{
			IRoomData args= new RoomAddedArgs();
			
			args.RoomName = roomName;
			args.MaxPlayers = maxPlayerNum;
			args.RoomType = roomType;
			// The copy is made before the subscriber check. An element that is not a
			// playerTeamReady therefore throws even when nobody is listening.
			List<playerTeamReady> list = new List<playerTeamReady>();

			foreach (playerTeamReady el in playerList)
			{
				list.Add(el);
			}
			if (onRoomChangeEvent != null)
			{
				onRoomChangeEvent(errorCode, args, list);
			}
		}

		/// <summary>
		/// Application.DoEvents processes every pending window message on the calling thread. Other
		/// handlers, including ones that call back into this class, can therefore run before it
		/// returns.
		/// </summary>
		internal static void OnDoEvents()
		{
			Application.DoEvents();
		}

        /// <summary>
        /// Hands the dump file path to ClientMain.ExitApplication with its first argument set to
        /// true; no event is raised on this path.
        /// </summary>
        internal static void OnFatalError(string dumpFile)
        {
            ClientMain.ExitApplication(true, dumpFile);
        }

        internal static void ParseChatTextMsg(byte broadcastOrWhisper, string talkerName, string roomNameOrWhisper, string message, string messageType)
        {
            IChatMessage args = new ChatMessageArgs();

            // Convert.ToBoolean on a byte gives false only for 0. So 0 means broadcast, and any
            // other value, such as 1 or 2, means whisper.
            args.Whisper = System.Convert.ToBoolean(broadcastOrWhisper);
            args.Talker = talkerName;
            args.Message = message;    
            // For a broadcast the third argument is not stored, so WhisperTo keeps whatever
            // ChatMessageArgs gives it by default.
            if (args.Whisper)
            {
                args.WhisperTo = roomNameOrWhisper;                
            }                
            args.MessageType = messageType;
            RaiseOnChatMessage(args);
        }

        /// <summary>
        /// Builds StartGameArgs with the error code, maximum players, tunnel name and port, arena,
        /// game name and session id. The player ArrayList is stored as received, not converted to
        /// playerTeamReady as on the room enter and switch team paths.
        /// </summary>
        internal static void ParseOnStartGame(string errorCode, string arenaName, string roomName, string gameName,
                                string tunnelingName, ushort tunnelingPort, string sessionUniqueID,
                                byte maxPlayerNum, ArrayList playersInRoom)
        {
            IStartGameArgs args = new StartGameArgs();
            
            args.ErrorCode = errorCode;
            args.MaxPlayers = maxPlayerNum;
            args.ActivePlayers = playersInRoom;
            args.TunnelName = tunnelingName;
            args.ArenaName = arenaName;
            args.TunnelPort = tunnelingPort;
            args.GameName = gameName;
            
            args.SessionUniqueID = sessionUniqueID;
            RaiseStartGameEvent(args);
        }

        /// <summary>
        /// Copies the inviter, room name, password, type and both player counts into
        /// InviteRecivedArgs before raising onInviteRecived.
        /// </summary>
        internal static void ParseOnInvitaion(string playerName, string roomName, string roomPassword,
                    byte roomType, byte maxPlayers, byte numPlayers)
        {
            IInviteRecivedArgs args = new InviteRecivedArgs();

            args.RoomName = roomName;
            args.PlayerName = playerName;
            args.RoomPassword = roomPassword;
            args.RoomType = roomType;
            args.MaxPlayers = maxPlayers;

            args.NumPlayers = numPlayers;
            RaiseInviteRecivied(args);
        }

        /// <summary>
        /// NumOfPlayers comes from the ArrayList count: an empty list gives 0, and a null list
        /// throws before the event fires.
        /// </summary>
        internal static void ParseOnPlayerQuery(string errorCode, string lobbyName, ArrayList playersInRoom)
        {
            IPlayerQueryArgs args = new PlayerQueryArgs();
            
            args.ErrorCode=errorCode;
            args.NumOfPlayers = playersInRoom.Count;
            args.AvailablePlayers = playersInRoom;
            RaiseOnPlayersQuery(args);
        }

        internal static void ParseOnReadyMessage(string errorCode, string playerName, string roomName, bool ready)
        {
            IReadyArgs args = new ReadyArgs();
            args.ErrorCode = errorCode;
            args.PlayerName = playerName;
            args.RoomName = roomName;
            args.Ready = ready;
            RaiseOnReadyEvent(args);
        }

        /// <summary>
        /// Keeps both names so subscribers can tell who was removed and who removed them.
        /// </summary>
        internal static void ParseKickPlayerFromRoom(string errorCode, string kickedName, string kickerName)
        {
            IKickPlayerArgs args = new KickPlayerArgs();

            args.ErrorCode = errorCode;
            args.KickedName = kickedName;
            args.KickerName = kickerName;

            RaiseOnKickEvent(args);

        }

        /// <summary>
        /// Builds LeaveRoomArgs from the leaving player, the room owner and the error code.
        /// </summary>
        internal static void ParseLeaveRoomMessage(string errorCode, string roomName, string leavingPlayerName, string roomOwner)
        {
            ILeaveRoomArgs args = new LeaveRoomArgs();

            args.LeavingPlayerName = leavingPlayerName;
            args.RoomOwner = roomOwner;
            args.ErrorCode = errorCode;
            RaiseOnLeaveRoomEvent(args);
        }

        /// <summary>
        /// Dispatches on the exact action string, case-sensitively. Any other value, including
        /// null, matches no case and raises nothing. ROOM_CREATED and ROOM_MODIFYED build the same
        /// IRoomData through SetRoomArgs and differ only in the event raised, while ROOM_DELETED
        /// passes just the room name.
        /// </summary>
        internal static void ParseRoomModifyMsg(string roomName, byte roomType, byte numPlayers,
                                byte maxPlayers, string action, byte roomStatus, string roomOwner, bool havePassword)
        {
            IRoomData args;
            switch (action)
            {
                case "ROOM_CREATED":
                    {
                        args = SetRoomArgs(numPlayers, roomOwner, 
                            maxPlayers, havePassword, roomName, roomType, roomStatus,null);
                        RaiseOnRoomCreated(args);
                    }
                    break;

                case "ROOM_MODIFYED":
                    {
                        args = SetRoomArgs(numPlayers, roomOwner,
                            maxPlayers, havePassword, roomName, roomType, roomStatus,null);
                        RaiseOnRoomModifyed(args);
                    }
                    break;

                case "ROOM_DELETED":
                    {
                        RaiseOnRoomDeleted(roomName);
                    }
                    break;
            }

        }

        /// <summary>
        /// Wraps the reply in CreateRoomReplyArgs behind the shared IRoomReplyMessages interface,
        /// so create and register replies look alike to subscribers.
        /// </summary>
        internal static void ParseCreateRoomReplyMsg(string errorCode, string roomName)
        {
            IRoomReplyMessages args = new CreateRoomReplyArgs();
            args.RoomName = roomName;
            args.Error = errorCode;
            RaiseOnCreateRoomReplyMsg(args);
        }
        
        /// <summary>
        /// Uses the same IRoomReplyMessages shape as the create reply, filling only the error and
        /// room name.
        /// </summary>
        internal static void ParseRegisterPlayerReplyMsg(string errorCode, string playerName, string roomName)
        {
            IRoomReplyMessages args = new RegisterPlayerReplyArgs();
            args.Error = errorCode;
            args.RoomName = roomName;
            RaiseOnPlayerRegisterd(args);
        }

        /// <summary>
        /// Builds the RoomAddedArgs used by room events and room queries. activePlayers, maxPlayers
        /// and roomStatus are all bytes, so a caller that swaps them still compiles; argument order
        /// must be kept by hand. The status byte is mapped through Utils.ConvertToRoomStatus before
        /// it is stored.
        /// </summary>
        internal static IRoomData SetRoomArgs(byte activePlayers, string masterName, byte maxPlayers, bool password, string roomName, int roomType, byte roomStatus, string uniqueId)
        {
            IRoomData args = new RoomAddedArgs();

            args.RoomName = roomName;
            args.Password = password;
            args.MaxPlayers = maxPlayers;
            args.ActivePlayers = activePlayers;
            args.MasterName = masterName;
            args.RoomType = roomType;
            args.RoomStatus = Utils.ConvertToRoomStatus(roomStatus);
            return args;
        }

        /// <summary>
        /// Players are copied into a typed list by FillPlayersList before onRoomEnter fires, so a
        /// bad element aborts the event.
        /// </summary>
        internal static void ParseEnterRoomMessage(string errorCode, string roomName, ArrayList playersInRoom)
        {
            IGameRoomEventArgs args = new OnRoomEnterArgs();

            args.ErrorCode = errorCode;
            args.RoomName = roomName;
            FillPlayersList(args, playersInRoom);
            RaiseOnEnterRoomEvent(args);
        }

        /// <summary>
        /// Presizes the result to the ArrayList count and casts each element to ChatBridge.Room, so
        /// any other element type throws InvalidCastException. All rooms go out together in one
        /// onRoomQueryReply call. An empty ArrayList still raises it, with an empty list.
        /// </summary>
        internal static void ParseRoomsQuery(string errorCode, string lobbyName, ArrayList rooms)
        {
            List<IRoomData> args = new List<IRoomData>(rooms.Count);
            
            foreach (ChatBridge.Room room in rooms)
            {
                args.Add(SetRoomArgs(room.numPlayers,room.roomOwner,
              room.maxPlayers,room.havePassword, room.roomName,
              room.roomType, room.roomStatus,null));

            }
            RaiseRoomQueryReplyEvent(args);
        }

        static void RaiseRoomQueryReplyEvent(List<IRoomData> args)
        {
            if (onRoomQueryReply != null)
            {
                onRoomQueryReply(args);
            }
        }

        /// <summary>
        /// Raises directly; no argument object is built for a connection notice.
        /// </summary>
        internal static void ParseOnChatClientConnected()
        {
            if (onChatClientConnected != null)
            {
                onChatClientConnected();
            }

        }

        internal static void ParseOnConnectionLost(bool serverDisconnect)
        {
            RaiseConnectionLost(serverDisconnect);
        }

        /// <summary>
        /// Follows the same IGameRoomEventArgs path as entering a room. Subscribers read the error
        /// code, room name and typed player list from a SwitchTeamReplyArgs.
        /// </summary>
        internal static void ParseSwitchTeamEvent(string errorCode, byte action, string roomName, string playerName,
                            byte maxPlayerNum, ArrayList playersInRoom)
        {
            IGameRoomEventArgs args = new SwitchTeamReplyArgs();
            args.ErrorCode = errorCode;
            args.RoomName = roomName;
            FillPlayersList(args, playersInRoom);
            RaiseOnSwitchPlayerReply(args);
        }

        /// <summary>
        /// Forwards the error code untouched; success and failure are both raised.
        /// </summary>
        internal static void ParseQuickJoinReply(string errorCode)
        {
            RaiseOnQuickJoinReply(errorCode);
        }


        #endregion

        #region social parsing functions

        internal static void ParseRequestToAddMeAsFriend(string friendName)
        {
            RaiseRequestToAddMeAsFriend(friendName);
        }

        static void RaiseRequestToAddMeAsFriend(string friendName)
        {
            if (onRequestToBeAddedAsFriend != null)
            {
                onRequestToBeAddedAsFriend(friendName);
            }
        }

        /// <summary>
        /// The status string and the room type byte are converted through Utils before raising.
        /// Subscribers therefore see the friend status and game display mode values, not the raw
        /// server values.
        /// </summary>
        internal static void ParseFriendStatusChange(string friendName, string roomName,
                                    string status, byte roomType, bool isRoomPasswordProtected)
        {
            IFriendStatusArgs args = new FriendStatusArgs();
            args.Name = friendName;
            args.RoomName = roomName;
            args.Status = Utils.ConvertToFriendStatus(status);
            args.RoomType = Utils.ConvertRoomTypeIntToGameDisplayMode(roomType);
            args.RoomPasswordProtected = isRoomPasswordProtected;

            RaiseFriendStatusChange(args);

        }

        /// <summary>
        /// Raises without an args object, using the same Utils.ConvertToFriendStatus mapping as
        /// ParseFriendStatusChange.
        /// </summary>
        internal static void ParsePlayerStatusChange(string playerName, string status)
        {
            if (onPlayersListChange!=null)
            { 
                onPlayersListChange(playerName, Utils.ConvertToFriendStatus(status));
            }
        }

        /// <summary>
        /// Unlike the private Raise helpers, this one is internal, so other classes in the assembly
        /// can fire onFriendStatusChange with an args object they build themselves.
        /// </summary>
        internal static void RaiseFriendStatusChange(IFriendStatusArgs statusArgs)
        {
            if (onFriendStatusChange != null)
            {
                onFriendStatusChange(statusArgs);
            }
        }

        /// <summary>
        /// Passes the error code and buddy name through in the order they arrive.
        /// </summary>
        internal static void ParseAddBuddyRequestSendConfirmation(string errorCode, string buddyName)
        {
            if (OnAddFriendSendConfirm != null)
            {
                OnAddFriendSendConfirm(errorCode, buddyName);
            }

        }

        /// <summary>
        /// The accept flag is forwarded as is, so both acceptance and refusal reach subscribers.
        /// </summary>
        internal static void ParseUserReplyToMyFriendInvite(string buddyName, bool accept)
        {
            if (onReplyToFriendInvite != null)
            {
                onReplyToFriendInvite(buddyName, accept);
            }
        }
		/// <summary>
		/// Subscribers receive only the player name.
		/// </summary>
		internal static void ParseReplyToMyInvitation(string playerName, string roomName, bool accept)
		{
			if (onReplyToMyInvitation != null)
			{
                onReplyToMyInvitation(playerName);
			}
		}

        /// <summary>
        /// A REPLY_OK code is swallowed, and only other codes reach subscribers, with the player
        /// name passed before the error. The comparison is exact, so "reply_ok" or a null code
        /// counts as a failure and is raised.
        /// </summary>
        internal static void ParseServerInvitationAcknowledgement(string errorCode, string playerName, string roomName)
        {
            if ( errorCode != "REPLY_OK" && onServerInvitationAcknowledgement != null)
            {
                onServerInvitationAcknowledgement(playerName,errorCode);
            }
        }



        #endregion

        /// <summary>
        /// Setting the event to null inside its own class drops every onChatMessage handler at
        /// once, not only duplicates. Any code that still wants chat must subscribe again
        /// afterwards; until then ParseChatTextMsg builds its args and raises nothing.
        /// </summary>
        public static void ClearMultipleChatRegistration()
        {
            // Clear the OnChatMessage event
            onChatMessage = null;
        }


    }


}
