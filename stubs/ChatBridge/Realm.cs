// Stand-in for the realm side of the native ChatBridge (TO BE IMPLEMENTED: TCP line protocol
// to stubs/RealmServer; replies and pushes queued by a reader thread and raised from Update()).
using System;
using System.Collections;
using System.Collections.Generic;

namespace ChatBridge
{
    public partial class ChatClient
    {
        public bool Init(string ip, int port) { return false; }
        public void Update() { }
        public bool HandleMessage(int msg, IntPtr wParam, IntPtr lParam) { return false; }
        public void Terminate() { }
        public void Register(string charName, string token) { }
        public void SetComputerInfo(string computerInfo) { }
        public void CreateRoom(int gameType, int maxPlayers, string roomName, string password) { }
        public void EnterRoom(string roomName, string password) { }
        public void RoomsQuery(int startIndex, int count, int lobby, int gameMode) { }
        public void LobbyPlayersQuery(int startIndex, int maxPlayers, bool onlyInLobby) { }
        public void SendMessage(string message, string whisperTo, bool isMapChange) { }
        public void LeaveRoom() { }
        public void IgnorePlayer(string playerName) { }
        public void UnignorePlayer(string playerName) { }
        public void KickPlayer(string playerName) { }
        public void Ready(bool ready) { }
        public void SendInvite(string playerName) { }
        public void ReplyToInvite(string playerName, string roomName, bool accept) { }
        public void StartGame(string arenaFileName) { }
        public void EndGame(bool quitGame) { }
        public void SwitchTeam(string player0, string player1) { }
        public void QuickJoin(int gameType) { }
        public void ReplyToAddBuddy(string buddyName, bool accept) { }
        public void QueryRoomInfo(string roomName) { }
        public void ChangeRoomParams(int gameType, int maxPlayers, string roomName) { }
        public bool RemoveBuddy(string buddyName) { return false; }
        public bool AddBuddy(string buddyName) { return false; }
        public void ReportBuddy(string buddyName) { }
        public void InitGame() { }
        public void SetArenaParameters(string arenaFileName, string arenaName, string sessionID, float arenaDarkFactor) { }
        public void SetGameType(int type) { }
        public void SetTunnelingServerIP(string ip) { }
        public void SetTunnelingServerPort(UInt16 port) { }
        public void SetTunnelingGameName(string name) { }
        public void SetLocalPlayerName(string name) { }
        public void Addplayer(string playerName, int team, string charFileName, Dictionary<string, string> playerData) { }
        public void Start(IntPtr hWnd, IntPtr hWndFocus, bool fullScreen) { }
        public void TerminateGame() { }
    }
}
