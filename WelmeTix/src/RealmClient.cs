/*
 * Wraps one shared ChatClient behind static methods, so the rest of the program reaches character
 * preview, game setup, realm chat and friends through a single object. Almost every method
 * forwards its arguments unchanged and returns the client's result; a few reorder arguments,
 * choose between two client calls, or attach and detach MessageParser handlers. Chat and lobby
 * handlers are attached once, on the first Connect, and most stay attached. The fatal-error and
 * do-events handlers are added by InitGame and removed by TerminateGame, so those two calls must
 * alternate.
 */
#region

using System;
using System.Collections.Generic;
using ChatBridge;
using WelmeTix;

#endregion

namespace WelmeTix
{
    internal static class RealmClient
    {
        /// <summary>
        /// Created once when the class is first used and never replaced, so every wrapper and every
        /// event subscription in this class acts on this same instance for the life of the process.
        /// </summary>
        private static readonly ChatClient chatClient = new ChatClient();
        /// <summary>
        /// Set by the first Connect and never cleared in this class, so every later Connect, even
        /// one after Terminate or TerminateRealm, skips RegisterToChatBridgeEvents.
        /// </summary>
        private static bool chatBridgeEventsRegistered = false;

        #region Character View

        internal static bool InitCharacterView(IntPtr hWndFocus)
        {
            return chatClient.InitCharacterView(hWndFocus);
        }

        internal static bool IsNameValid(String name)
        {
            return chatClient.IsNameValid(name);
        }

        internal static bool SaveAvatar(string bodyFileName, string headFileName, int viewId)
        {
            return chatClient.SaveAvatar(bodyFileName, headFileName, viewId);
        }
        

        /// <summary>
        /// Three overloads forward to matching client overloads: one item with its type, one
        /// character with a body-part map, or three characters each with its own map. Each returns
        /// the client's int unchanged.
        /// </summary>
        internal static int CreateCharacterView(IntPtr hWnd, string item, string itemType)
        {
            return chatClient.CreateCharacterView(hWnd, item, itemType);
        }

        internal static int CreateCharacterView(IntPtr hWnd, string character, Dictionary<string, string> bodyparts)
        {
            return chatClient.CreateCharacterView(hWnd, character, bodyparts);
        }

        internal static int CreateCharacterView(
            IntPtr hWnd,
            string character1st,
            Dictionary<string, string> bodyparts1st,
            string character2nd,
            Dictionary<string, string> bodyparts2nd,
            string character3rd,
            Dictionary<string, string> bodyparts3rd)
        {
            return chatClient.CreateCharacterView(hWnd, character1st, bodyparts1st, character2nd, bodyparts2nd,character3rd,bodyparts3rd);
        }

        internal static void DoRender()
        {
            chatClient.DoRender();
        }

        internal static void RemoveCharacterView(int view)
        {
            chatClient.RemoveCharacterView(view);
        }

        internal static void UpdateCharacterView()
        {
            chatClient.UpdateCharacterView();
        }

        internal static void TerminateCharacterView()
        {
            chatClient.TerminateCharacterView();
        }

        internal static void RemoveAllCharacterViews()
        {
            chatClient.RemoveAllCharacterViews();
        }

        internal static void ReplaceBodyPart(int view, string bodypartType, string bodypartFilename)
        {
            chatClient.ReplaceBodyPart(view, bodypartType, bodypartFilename);
        }

        /// <summary>
        /// StartRotate and Rotate make the same client call and differ only in the fourth argument,
        /// true here and false in Rotate.
        /// </summary>
        internal static void StartRotate(int view, bool clockwise, float rotateStep)
        {
            chatClient.StartRotate(view, clockwise, rotateStep, true);
        }

        internal static void Rotate(int view, bool clockwise, float rotateStep)
        {
            chatClient.StartRotate(view, clockwise, rotateStep, false);
        }

        internal static void StopRotate(int view)
        {
            chatClient.StopRotate(view);
        }

        #endregion

        #region Game Setup

        /// <summary>
        /// Both handlers are attached before chatClient.InitGame, so any event raised during that
        /// call already reaches MessageParser. Each call adds them again, so two InitGame calls
        /// without a TerminateGame between them deliver every fatal-error and do-events event
        /// twice.
        /// </summary>
        internal static void InitGame()
        {
            chatClient.onFatalErrorEvent += MessageParser.OnFatalError;
            chatClient.onDoEventsEvent += MessageParser.OnDoEvents;
            chatClient.InitGame();
        }

        

        internal static void SetArenaParameters(string arenaFileName, string arenaName, string sessionID,float arenaDarkFactor)
        {
            chatClient.SetArenaParameters(arenaFileName, arenaName, sessionID, arenaDarkFactor);
        }

        internal static void SetGameType(int type)
        {
            chatClient.SetGameType(type);
        }

        

        internal static void SetTunnelingServerIP(string ip)
        {
            chatClient.SetTunnelingServerIP(ip);
        }

        internal static void SetLocalPlayerName(string name)
        {
            chatClient.SetLocalPlayerName(name);
        }

        internal static void SetTunnelingGameName(string name)
        {
            chatClient.SetTunnelingGameName(name);
        }

        internal static void SetTunnelingServerPort(UInt16 port)
        {
            chatClient.SetTunnelingServerPort(port);
        }

        internal static void Start(IntPtr hWnd, IntPtr hWndFocus, bool bFullScreen)
        {
            chatClient.Start(hWnd, hWndFocus, bFullScreen);
        }

        internal static void Addplayer(string playerName, int team, string charFileName, Dictionary<string, string> playerData)
        {
            chatClient.Addplayer(playerName, team, charFileName, playerData);
        }

        /// <summary>
        /// Only detaches the two handlers that InitGame added and asks the client for nothing;
        /// AskForTerminateGame is the method that calls chatClient.TerminateGame.
        /// </summary>
        internal static void TerminateGame()
        {
            chatClient.onDoEventsEvent -= MessageParser.OnDoEvents;
            chatClient.onFatalErrorEvent -= MessageParser.OnFatalError;
        }

        internal static void AskForTerminateGame()
        {
            chatClient.TerminateGame();
        }

        /// <summary>
        /// Stops the client first, then removes the show-cursor handler that
        /// RegisterToChatBridgeEvents added; every other chat and lobby handler stays attached.
        /// </summary>
        internal static void Terminate()
        {
            chatClient.Terminate();
            chatClient.onShowCursorEvent -= MessageParser.OnShowCursor;
        }
        /// <summary>
        /// These two use static ChatClient members, so the level can be set or read without going
        /// through the shared instance.
        /// </summary>
        internal static void SetGraphicsLevel(int level)
        {
            ChatClient.SetGraphicsLevel(level);
        }
        internal static int GetGraphicsLevel()
        {
            return ChatClient.GetGraphicsLevel();
        }
        #endregion

        #region Chat Client

        internal static bool Connect(string realmIP, int realmPort)
        {
            // Handlers are attached before Init so replies raised during connection are not
            // missed. They are attached once, so a second Connect delivers every event once.
            if (!chatBridgeEventsRegistered)
            {
                RegisterToChatBridgeEvents();
                chatBridgeEventsRegistered = true;
            }

            // Init's result decides both the return value and whether background music starts; on
            // false nothing else happens and the handlers attached above stay in place.
            bool result = chatClient.Init(realmIP, realmPort);

            if (result)
            {
                // Play background music...
                Utils.PlayBackgroundSound();
                return true;
            }

            return false;
        }
        
        internal static void CreateRoom(int gameType, int maxPlayers, string roomName, string MyGamePassword)
        {
            chatClient.CreateRoom(gameType, maxPlayers, roomName, MyGamePassword);
        }
        
        internal static void EnterRoom(string roomName, string password)
        {
            chatClient.EnterRoom(roomName, password);
        }

        /// <summary>
        /// Reorders the arguments for the client: start index and count go first, a fixed 0 goes
        /// third and gameMode goes last. For example, RoomsQuery(2, 10, 20) calls
        /// chatClient.RoomsQuery(10, 20, 0, 2).
        /// </summary>
        internal static void RoomsQuery(int gameMode, int startIndex, int count)
        {
            chatClient.RoomsQuery(startIndex, count, 0, gameMode);
        }

        internal static void LobbyPlayersQuery(int startIndex, int maxPlayers, bool onlyInLobby)
        {
            chatClient.LobbyPlayersQuery(startIndex, maxPlayers, onlyInLobby);
        }

        /// <summary>
        /// Reuses the chat path. The map index is sent as its decimal text with the third argument
        /// true, so mapIndex 4 sends "4" to whisperTo, while SendMessage below passes false.
        /// </summary>
        internal static void ChangeMap(int mapIndex, string whisperTo)
        {
            chatClient.SendMessage(mapIndex.ToString(), whisperTo, true);
        }

        internal static void SendMessage(string chatMsg, string whisperTo)
        {
            chatClient.SendMessage(chatMsg, whisperTo, false);
        }

        internal static void LeaveRoom()
        {
            chatClient.LeaveRoom();
        }

        /// <summary>
        /// The bool picks the client call: true calls IgnorePlayer and false calls UnignorePlayer,
        /// both with the same name.
        /// </summary>
        internal static void IgnorePlayer(string playerName, bool ignore)
        {
             if(ignore)
                chatClient.IgnorePlayer(playerName);
            else
                chatClient.UnignorePlayer(playerName);
        }

        internal static void KickPlayer(string playerName)
        {
            chatClient.KickPlayer(playerName);
        }

        internal static void Ready(bool readyState)
        {
            chatClient.Ready(readyState);
            
        }

        internal static void InvitePlayer(string playerName)
        {
            chatClient.SendInvite(playerName);
        }

        internal static void ReplyToInvite(string playerName, string roomName, bool accept)
        {
            chatClient.ReplyToInvite(playerName, roomName, accept);
        }

        internal static void SetComputerInfo(String computerInfo)
        {
            chatClient.SetComputerInfo(computerInfo);
        }

        internal static void StartGame(String arenaFileName)
        {
            chatClient.StartGame(arenaFileName);
        }

        /// <summary>
        /// Forwards to chatClient.Register with both arguments in the same order.
        /// </summary>
        internal static void Regsiter(string charName, string token)
        {
            chatClient.Register(charName, token);
        }

        internal static void EndGame(Boolean quitGame)
        {
            chatClient.EndGame(quitGame);
        }

        /// <summary>
        /// Makes the same client Terminate call as Terminate above but removes no handler, so the
        /// show-cursor handler also stays attached.
        /// </summary>
        internal static void TerminateRealm()
        {
            chatClient.Terminate();
        }

        internal static void SwitchTeams(string player0, string player1)
        {
            chatClient.SwitchTeam(player0, player1);
        }

        internal static void QuickJoin(int gameType)
        {
            chatClient.QuickJoin(gameType);
        }

        /// <summary>
        /// Forwards to ReplyToAddBuddy, passing the friend's name and the accept flag unchanged.
        /// </summary>
        internal static void FriendJoinRequestReply(string friendName, bool accept)
        {
            chatClient.ReplyToAddBuddy(friendName, accept);
        }

        internal static void QueryRoomInfoRequest(string roomName)
        {
            chatClient.QueryRoomInfo(roomName);
        }

        /// <summary>
        /// Unlike CreateRoom, it takes no password, so only type, size and name reach the client.
        /// </summary>
        internal static void ChangeRoomParameters(Int32 gameType, Int32 maxPlayers, String roomName)
        {
            chatClient.ChangeRoomParams(gameType, maxPlayers, roomName);
        }
        #endregion

        #region Private

        /// <summary>
        /// Subscribes every chat and lobby event to MessageParser. Most are never removed here, so
        /// the method must run only once; Connect calls it the first time only.
        /// </summary>
        private static void RegisterToChatBridgeEvents()
        {
            chatClient.onChatMessageEvent += MessageParser.ParseChatTextMsg;
            chatClient.onRoomCreationEvent += MessageParser.ParseCreateRoomReplyMsg;
            chatClient.onPlayerRegistrationEvent += MessageParser.ParseRegisterPlayerReplyMsg;
            chatClient.onRoomModifyEvent += MessageParser.ParseRoomModifyMsg;
            chatClient.onEnterRoomEvent += MessageParser.ParseEnterRoomMessage;
            chatClient.onRoomQueryEvent += MessageParser.ParseRoomsQuery;
            chatClient.onLeaveRoomEvent += MessageParser.ParseLeaveRoomMessage;
            chatClient.onKickPlayerEvent += MessageParser.ParseKickPlayerFromRoom;
            chatClient.onReadyEvent += MessageParser.ParseOnReadyMessage;
            chatClient.onPlayerQueryEvent += MessageParser.ParseOnPlayerQuery;
            chatClient.onInvitationEvent += MessageParser.ParseOnInvitaion;
            chatClient.onStartGameEvent += MessageParser.ParseOnStartGame;
            chatClient.onConnectedEvent += MessageParser.ParseOnChatClientConnected;
            chatClient.onConnectionLostEvent += MessageParser.ParseOnConnectionLost;
            chatClient.onGameEnd += MessageParser.ParseOnEndGame;
            chatClient.onRenderThreadTerminate += MessageParser.ParseOnRenderThreadTerminate;
            chatClient.onSwitchTeamEvent += MessageParser.ParseSwitchTeamEvent;
            chatClient.onQuickJoinEvent += MessageParser.ParseQuickJoinReply;
            chatClient.onAddBuddyEvent += MessageParser.ParseRequestToAddMeAsFriend;
            chatClient.onAddBuddyRequestReplyEvent += MessageParser.ParseAddBuddyRequestSendConfirmation;
            chatClient.onAddBuddyEventReplyEvent += MessageParser.ParseUserReplyToMyFriendInvite;
            chatClient.onBuddyStatusEvent += MessageParser.ParseFriendStatusChange;
            chatClient.onPlayerStatusEvent += MessageParser.ParsePlayerStatusChange;
            chatClient.onInvitationReplyEvent += MessageParser.ParseReplyToMyInvitation;
            chatClient.onPlayerInvitationReplyEvent += MessageParser.ParseServerInvitationAcknowledgement;
            chatClient.onDestroy += MessageParser.ParseOnDestroy;
            chatClient.onShowCursorEvent += MessageParser.OnShowCursor;
            chatClient.onPlayerNumEvent += MessageParser.OnPlayerNum;
            chatClient.onRoomInfoReply += MessageParser.OnRoomInfoReply;
            chatClient.onRoomChangeParamsReply += MessageParser.OnRoomChangeParamsReply;
            chatClient.onRoomChangeParamsEvent += MessageParser.OnRoomChangeParamsEvent;
            chatClient.onCancelTerminateGame += MessageParser.ParseOnCancelTerminateGame;
        }

        /// <summary>
        /// Nothing in this class calls DoUpdate, so whoever calls it decides how often
        /// chatClient.Update runs.
        /// </summary>
        public static void DoUpdate()
        {
            chatClient.Update();
        }

        /// <summary>
        /// Returns whatever HandleMessage reports; this wrapper neither filters msg nor reads
        /// wParam or lParam.
        /// </summary>
        public static bool ProcessMessage(int msg, IntPtr wParam, IntPtr lParam)
        {
            return chatClient.HandleMessage(msg, wParam, lParam);
        }

        #endregion

        #region Friends

        /// <summary>
        /// Both friend requests return the client's bool unchanged, so the caller sees the client's
        /// own result.
        /// </summary>
        public static bool RemoveFriendRequest(string friendName)
        {
            return chatClient.RemoveBuddy(friendName);
        }

        public static bool AddFriendRequest(string newFriend)
        {
            return chatClient.AddBuddy(newFriend);
        }

        /// <summary>
        /// Unlike the two methods above, ReportBuddy's result is not returned.
        /// </summary>
        public static void AddToFriendsStatusNotification(string friendName)
        {
            chatClient.ReportBuddy(friendName);
        }

        #endregion
    }
}
