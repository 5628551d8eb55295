// Stand-in for the realm side of the native ChatBridge: one TCP connection to stubs/RealmServer,
// UTF-8 lines of LineProtocol.cs. A request is the ChatClient method name and its arguments. A
// reply or push is the name of the event to raise and its arguments; a list is its count followed
// by its elements' fields (Room: name type num max status owner password; playerTeamReady: name
// team ready; player query: names). A reader thread queues them, Update() raises them on the
// caller's thread in order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ChatBridge
{
    public partial class ChatClient
    {
        private readonly object connectionLock = new object();
        private readonly Queue<Action> pending = new Queue<Action>();
        private TcpClient connection;
        private StreamWriter writer;

        #region Connection

        /// <summary>Connects to the realm; onConnectedEvent follows from Update().</summary>
        public bool Init(string ip, int port)
        {
            Terminate();
            TcpClient tcp = new TcpClient();
            try
            {
                tcp.Connect(ip, port);
            }
            catch (Exception)
            {
                tcp.Close();
                return false;
            }
            lock (connectionLock)
            {
                connection = tcp;
                writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false));
            }
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start(tcp);
            Enqueue(() => onConnectedEvent?.Invoke());
            return true;
        }

        /// <summary>Raises the queued replies and pushes, in their order, on the calling thread.</summary>
        public void Update()
        {
            while (true)
            {
                Action next;
                lock (pending)
                {
                    if (pending.Count == 0)
                        return;
                    next = pending.Dequeue();
                }
                next();
            }
        }

        /// <summary>Closes the connection without a connection-lost event.</summary>
        public void Terminate()
        {
            TcpClient tcp;
            lock (connectionLock)
            {
                tcp = connection;
                connection = null;
                writer = null;
            }
            if (tcp != null)
                tcp.Close();
        }

        private void Enqueue(Action action)
        {
            lock (pending)
                pending.Enqueue(action);
        }

        private void ReadLoop(object state)
        {
            TcpClient tcp = (TcpClient)state;
            try
            {
                StreamReader reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Action action = Parse(LineProtocol.Split(line));
                    if (action != null)
                        Enqueue(action);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            lock (connectionLock)
            {
                // Terminate (or a new Init) replaced it: no loss to report.
                if (tcp != connection)
                    return;
                connection = null;
                writer = null;
            }
            tcp.Close();
            Enqueue(() => onConnectionLostEvent?.Invoke(true));
        }

        /// <summary>Sends one request line; false when not connected.</summary>
        private bool Send(string method, params object[] args)
        {
            StringBuilder line = new StringBuilder(method);
            foreach (object arg in args)
                line.Append('\t').Append(LineProtocol.Field(arg));
            line.Append('\n');
            lock (connectionLock)
            {
                if (writer == null)
                    return false;
                try
                {
                    writer.Write(line.ToString());
                    writer.Flush();
                    return true;
                }
                catch (IOException) { return false; }
                catch (ObjectDisposedException) { return false; }
            }
        }

        /// <summary>
        /// Turns a server line into the raising of the event it names with its arguments (read
        /// here, raised from Update); null for an unknown or malformed line.
        /// </summary>
        private Action Parse(string[] fields)
        {
            LineReader r = new LineReader(fields);
            try
            {
                switch (fields[0])
                {
                    case "onChatMessageEvent":
                        { byte a = r.Byte(); string b = r.Str(), c = r.Str(), d = r.Str(), e = r.Str(); return () => onChatMessageEvent?.Invoke(a, b, c, d, e); }
                    case "onRoomCreationEvent":
                        { string a = r.Str(), b = r.Str(); return () => onRoomCreationEvent?.Invoke(a, b); }
                    case "onPlayerRegistrationEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(); return () => onPlayerRegistrationEvent?.Invoke(a, b, c); }
                    case "onRoomModifyEvent":
                        {
                            string a = r.Str(); byte b = r.Byte(), c = r.Byte(), d = r.Byte(); string e = r.Str(); byte f = r.Byte(); string g = r.Str(); bool h = r.Bool();
                            return () => onRoomModifyEvent?.Invoke(a, b, c, d, e, f, g, h);
                        }
                    case "onEnterRoomEvent":
                        { string a = r.Str(), b = r.Str(); ArrayList c = r.Players(); return () => onEnterRoomEvent?.Invoke(a, b, c); }
                    case "onRoomQueryEvent":
                        { string a = r.Str(), b = r.Str(); ArrayList c = r.Rooms(); return () => onRoomQueryEvent?.Invoke(a, b, c); }
                    case "onPlayerQueryEvent":
                        { string a = r.Str(), b = r.Str(); ArrayList c = r.Names(); return () => onPlayerQueryEvent?.Invoke(a, b, c); }
                    case "onLeaveRoomEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(), d = r.Str(); return () => onLeaveRoomEvent?.Invoke(a, b, c, d); }
                    case "onKickPlayerEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(); return () => onKickPlayerEvent?.Invoke(a, b, c); }
                    case "onReadyEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(); bool d = r.Bool(); return () => onReadyEvent?.Invoke(a, b, c, d); }
                    case "onInvitationEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(); byte d = r.Byte(), e = r.Byte(), f = r.Byte(); return () => onInvitationEvent?.Invoke(a, b, c, d, e, f); }
                    case "onStartGameEvent":
                        {
                            string a = r.Str(), b = r.Str(), c = r.Str(), d = r.Str(), e = r.Str(); ushort f = r.UShort(); string g = r.Str(); byte h = r.Byte(); ArrayList i = r.Players();
                            return () => onStartGameEvent?.Invoke(a, b, c, d, e, f, g, h, i);
                        }
                    case "onSwitchTeamEvent":
                        {
                            string a = r.Str(); byte b = r.Byte(); string c = r.Str(), d = r.Str(); byte e = r.Byte(); ArrayList f = r.Players();
                            return () => onSwitchTeamEvent?.Invoke(a, b, c, d, e, f);
                        }
                    case "onQuickJoinEvent":
                        { string a = r.Str(); return () => onQuickJoinEvent?.Invoke(a); }
                    case "onAddBuddyEvent":
                        { string a = r.Str(); return () => onAddBuddyEvent?.Invoke(a); }
                    case "onAddBuddyRequestReplyEvent":
                        { string a = r.Str(), b = r.Str(); return () => onAddBuddyRequestReplyEvent?.Invoke(a, b); }
                    case "onAddBuddyEventReplyEvent":
                        { string a = r.Str(); bool b = r.Bool(); return () => onAddBuddyEventReplyEvent?.Invoke(a, b); }
                    case "onBuddyStatusEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(); byte d = r.Byte(); bool e = r.Bool(); return () => onBuddyStatusEvent?.Invoke(a, b, c, d, e); }
                    case "onPlayerStatusEvent":
                        { string a = r.Str(), b = r.Str(); return () => onPlayerStatusEvent?.Invoke(a, b); }
                    case "onInvitationReplyEvent":
                        { string a = r.Str(), b = r.Str(); bool c = r.Bool(); return () => onInvitationReplyEvent?.Invoke(a, b, c); }
                    case "onPlayerInvitationReplyEvent":
                        { string a = r.Str(), b = r.Str(), c = r.Str(); return () => onPlayerInvitationReplyEvent?.Invoke(a, b, c); }
                    case "onPlayerNumEvent":
                        { short a = r.Short(), b = r.Short(); return () => onPlayerNumEvent?.Invoke(a, b); }
                    case "onRoomInfoReply":
                        { string a = r.Str(); byte b = r.Byte(); string c = r.Str(); byte d = r.Byte(); return () => onRoomInfoReply?.Invoke(a, b, c, d); }
                    case "onRoomChangeParamsReply":
                        { string a = r.Str(), b = r.Str(); byte c = r.Byte(), d = r.Byte(); return () => onRoomChangeParamsReply?.Invoke(a, b, c, d); }
                    case "onRoomChangeParamsEvent":
                        { string a = r.Str(), b = r.Str(); byte c = r.Byte(), d = r.Byte(); ArrayList e = r.Players(); return () => onRoomChangeParamsEvent?.Invoke(a, b, c, d, e); }
                    default:
                        return null;
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>Reads a server line's fields in order.</summary>
        private sealed class LineReader
        {
            private readonly string[] fields;
            private int next = 1;

            public LineReader(string[] fields) { this.fields = fields; }

            public string Str() { return fields[next++]; }
            public bool Bool() { return Str() == "1"; }
            public byte Byte() { return byte.Parse(Str(), CultureInfo.InvariantCulture); }
            public short Short() { return short.Parse(Str(), CultureInfo.InvariantCulture); }
            public ushort UShort() { return ushort.Parse(Str(), CultureInfo.InvariantCulture); }
            private int Count() { return int.Parse(Str(), CultureInfo.InvariantCulture); }

            /// <summary>A count, then name type num max status owner password per room.</summary>
            public ArrayList Rooms()
            {
                ArrayList list = new ArrayList();
                for (int i = Count(); i > 0; i--)
                {
                    Room room = new Room();
                    room.roomName = Str();
                    room.roomType = Byte();
                    room.numPlayers = Byte();
                    room.maxPlayers = Byte();
                    room.roomStatus = Byte();
                    room.roomOwner = Str();
                    room.havePassword = Bool();
                    list.Add(room);
                }
                return list;
            }

            /// <summary>A count, then name team ready per player.</summary>
            public ArrayList Players()
            {
                ArrayList list = new ArrayList();
                for (int i = Count(); i > 0; i--)
                {
                    playerTeamReady player = new playerTeamReady();
                    player.playerName = Str();
                    player.team = Byte();
                    player.ready = Bool();
                    list.Add(player);
                }
                return list;
            }

            /// <summary>A count, then the names.</summary>
            public ArrayList Names()
            {
                ArrayList list = new ArrayList();
                for (int i = Count(); i > 0; i--)
                    list.Add(Str());
                return list;
            }
        }

        #endregion

        #region Requests

        public void Register(string charName, string token) { Send("Register", charName, token); }
        public void SetComputerInfo(string computerInfo) { Send("SetComputerInfo", computerInfo); }
        public void CreateRoom(int gameType, int maxPlayers, string roomName, string password) { Send("CreateRoom", gameType, maxPlayers, roomName, password); }
        public void EnterRoom(string roomName, string password) { Send("EnterRoom", roomName, password); }
        public void RoomsQuery(int startIndex, int count, int lobby, int gameMode) { Send("RoomsQuery", startIndex, count, lobby, gameMode); }
        public void LobbyPlayersQuery(int startIndex, int maxPlayers, bool onlyInLobby) { Send("LobbyPlayersQuery", startIndex, maxPlayers, onlyInLobby); }

        /// <summary>Chat to the sender's place, or to whisperTo alone; a map change is chat of type MAP.</summary>
        public void SendMessage(string message, string whisperTo, bool isMapChange) { Send("SendMessage", message, whisperTo, isMapChange); }
        public void LeaveRoom() { Send("LeaveRoom"); }
        public void IgnorePlayer(string playerName) { Send("IgnorePlayer", playerName); }
        public void UnignorePlayer(string playerName) { Send("UnignorePlayer", playerName); }
        public void KickPlayer(string playerName) { Send("KickPlayer", playerName); }
        public void Ready(bool ready) { Send("Ready", ready); }
        public void SendInvite(string playerName) { Send("SendInvite", playerName); }
        public void ReplyToInvite(string playerName, string roomName, bool accept) { Send("ReplyToInvite", playerName, roomName, accept); }
        public void StartGame(string arenaFileName) { Send("StartGame", arenaFileName); }

        /// <summary>Tells the realm that the match of the player's room is over.</summary>
        public void EndGame(bool quitGame) { Send("EndGame", quitGame); }
        public void SwitchTeam(string player0, string player1) { Send("SwitchTeam", player0, player1); }
        public void QuickJoin(int gameType) { Send("QuickJoin", gameType); }
        public void ReplyToAddBuddy(string buddyName, bool accept) { Send("ReplyToAddBuddy", buddyName, accept); }
        public void QueryRoomInfo(string roomName) { Send("QueryRoomInfo", roomName); }
        public void ChangeRoomParams(int gameType, int maxPlayers, string roomName) { Send("ChangeRoomParams", gameType, maxPlayers, roomName); }

        /// <summary>Stops the friend's status notifications; true when sent.</summary>
        public bool RemoveBuddy(string buddyName) { return Send("RemoveBuddy", buddyName); }
        public bool AddBuddy(string buddyName) { return Send("AddBuddy", buddyName); }

        /// <summary>Asks the friend's status now and on every change (onBuddyStatusEvent).</summary>
        public void ReportBuddy(string buddyName) { Send("ReportBuddy", buddyName); }

        #endregion
    }
}
