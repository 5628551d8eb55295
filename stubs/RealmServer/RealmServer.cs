// Stand-in for the game's realm (lobby) server: loopback TCP on the port given on the command line
// (default 7000), state in memory only. Speaks the line protocol of stubs/ChatBridge/Realm.cs:
// requests are ChatClient method names with their arguments, answers and pushes are ChatClient
// event names with theirs.
// Usage: mono RealmServer.exe [port]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using ChatBridge;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RealmServer
{
    /// <summary>A connected player (Name is null until he registers).</summary>
    internal sealed class Player
    {
        public string Name;
        public StreamWriter Out;
        public Room Room;
        public byte Team;
        public bool Ready;
        public readonly HashSet<string> Ignores = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> Watching = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>A room: type 2 clash, 3 team clash, 4 flag run; status 0 free, 2 started.</summary>
    internal sealed class Room
    {
        public string Name, Password, Owner;
        public byte Type, Max, Status;
        public readonly List<Player> Players = new List<Player>();
    }

    internal static class Program
    {
        private const string OK = "REPLY_OK", Lobby = "Lobby";
        private const string ONLINE = "STATUS_ONLINE", IN_ROOM = "STATUS_IN_ROOM", OFFLINE = "STATUS_OFFLINE";

        private static readonly object sync = new object();
        private static readonly Dictionary<string, Player> online = new Dictionary<string, Player>(StringComparer.OrdinalIgnoreCase);
        private static readonly HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<Room> rooms = new List<Room>();
        /// <summary>Pending buddy requests "asker\tasked" and invitations "inviter\tinvitee\troom", lower case.</summary>
        private static readonly HashSet<string> buddyRequests = new HashSet<string>(), invitations = new HashSet<string>();
        private static int port;

        private static void Main(string[] args)
        {
            port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 7000;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Realm stand-in listening on 127.0.0.1:{0}", port);
            while (true)
            {
                TcpClient tcp = listener.AcceptTcpClient();
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start(tcp);
            }
        }

        private static void Serve(object state)
        {
            TcpClient tcp = (TcpClient)state;
            Player me = new Player();
            me.Out = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false));
            me.Out.NewLine = "\n";
            try
            {
                StreamReader reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = LineProtocol.Split(line);
                    lock (sync)
                    {
                        Console.WriteLine("{0:HH:mm:ss} {1}: {2}", DateTime.Now, me.Name ?? "(new)", string.Join(" | ", fields));
                        try { Handle(me, fields); }
                        catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
                        {
                            Console.WriteLine("  malformed request: " + e.Message);
                        }
                    }
                }
            }
            catch (IOException) { }
            lock (sync)
            {
                Console.WriteLine("{0:HH:mm:ss} {1}: disconnected", DateTime.Now, me.Name ?? "(new)");
                Disconnect(me);
            }
            tcp.Close();
        }

        private static void Handle(Player me, string[] fields)
        {
            string cmd = fields[0];
            if (cmd == "Register")
            {
                Register(me, fields[1]);
                return;
            }
            if (cmd == "SetComputerInfo")
                return;
            if (me.Name == null)
            {
                Console.WriteLine("  ignored: not registered");
                return;
            }
            switch (cmd)
            {
                case "CreateRoom": CreateRoom(me, Int(fields[1]), Int(fields[2]), fields[3], fields[4]); break;
                case "EnterRoom": EnterRoom(me, fields[1], fields[2]); break;
                case "RoomsQuery": RoomsQuery(me, Int(fields[1]), Int(fields[2]), Int(fields[4])); break;
                case "LobbyPlayersQuery": PlayersQuery(me, Int(fields[1]), Int(fields[2]), fields[3] == "1"); break;
                case "SendMessage": Chat(me, fields[1], fields[2], fields[3] == "1"); break;
                case "LeaveRoom": if (me.Room != null) RemoveFromRoom(me, null, true); break;
                case "IgnorePlayer": me.Ignores.Add(fields[1]); break;
                case "UnignorePlayer": me.Ignores.Remove(fields[1]); break;
                case "KickPlayer": Kick(me, fields[1]); break;
                case "Ready": SetReady(me, fields[1] == "1"); break;
                case "SendInvite": Invite(me, fields[1]); break;
                case "ReplyToInvite": InviteReply(me, fields[1], fields[2], fields[3] == "1"); break;
                case "StartGame": StartGame(me, fields[1]); break;
                case "EndGame": EndGame(me); break;
                case "SwitchTeam": SwitchTeam(me, fields[1], fields[2]); break;
                case "QuickJoin": QuickJoin(me, Int(fields[1])); break;
                case "AddBuddy": AddBuddy(me, fields[1]); break;
                case "ReplyToAddBuddy": BuddyReply(me, fields[1], fields[2] == "1"); break;
                case "ReportBuddy": me.Watching.Add(fields[1]); SendBuddyStatus(me, fields[1]); break;
                case "RemoveBuddy": me.Watching.Remove(fields[1]); break;
                case "QueryRoomInfo": RoomInfo(me, fields[1]); break;
                case "ChangeRoomParams": ChangeParams(me, Int(fields[1]), Int(fields[2]), fields[3]); break;
                default: Console.WriteLine("  unknown request"); break;
            }
        }

        #region Players

        private static void Register(Player me, string name)
        {
            string error = me.Name != null ? "ALREADY_REGISTERED"
                : string.IsNullOrEmpty(name) ? "INVALID_NAME"
                : online.ContainsKey(name) ? "NAME_IN_USE" : OK;
            Send(me, "onPlayerRegistrationEvent", error, name, Lobby);
            if (error != OK)
                return;
            me.Name = name;
            online[name] = me;
            known.Add(name);
            StatusChanged(me, ONLINE);
        }

        private static void Disconnect(Player me)
        {
            if (me.Name == null)
                return;
            if (me.Room != null)
                RemoveFromRoom(me, null, false);
            online.Remove(me.Name);
            string who = me.Name.ToLowerInvariant();
            buddyRequests.RemoveWhere(k => k.Split('\t').Take(2).Contains(who));
            invitations.RemoveWhere(k => k.Split('\t').Take(2).Contains(who));
            StatusChanged(me, OFFLINE);
        }

        /// <summary>Tells the others the player's status, his watchers his buddy status, and everyone the counts.</summary>
        private static void StatusChanged(Player p, string status)
        {
            foreach (Player other in online.Values.Where(o => o != p))
            {
                Send(other, "onPlayerStatusEvent", p.Name, status);
                if (other.Watching.Contains(p.Name))
                    SendBuddyStatus(other, p.Name);
            }
            foreach (Player other in online.Values)
                Send(other, "onPlayerNumEvent", online.Count, online.Values.Count(o => o.Room == null));
        }

        private static void SendBuddyStatus(Player to, string name)
        {
            Player p;
            if (!online.TryGetValue(name, out p))
                Send(to, "onBuddyStatusEvent", name, "", OFFLINE, 0, false);
            else if (p.Room == null)
                Send(to, "onBuddyStatusEvent", p.Name, Lobby, ONLINE, 0, false);
            else
                Send(to, "onBuddyStatusEvent", p.Name, p.Room.Name, IN_ROOM, p.Room.Type, p.Room.Password != "");
        }

        private static void PlayersQuery(Player me, int start, int max, bool onlyInLobby)
        {
            IEnumerable<string> names = online.Values.Where(p => p != me && (!onlyInLobby || p.Room == null)).Select(p => p.Name).Skip(start);
            if (max > 0)
                names = names.Take(max);
            Send(me, "onPlayerQueryEvent", OK, Lobby, List(names.ToList()));
        }

        private static void Chat(Player me, string text, string whisperTo, bool isMapChange)
        {
            string type = isMapChange ? "MAP" : "CHAT";
            if (whisperTo != "")
            {
                Player target;
                if (online.TryGetValue(whisperTo, out target) && target != me && (isMapChange || !target.Ignores.Contains(me.Name)))
                    Send(target, "onChatMessageEvent", 1, me.Name, target.Name, text, type);
                Send(me, "onChatMessageEvent", 1, me.Name, whisperTo, text, type);
                return;
            }
            foreach (Player p in online.Values.Where(p => p.Room == me.Room && (isMapChange || !p.Ignores.Contains(me.Name))))
                Send(p, "onChatMessageEvent", 0, me.Name, me.Room == null ? Lobby : me.Room.Name, text, type);
        }

        private static void AddBuddy(Player me, string name)
        {
            Player p;
            string error = online.TryGetValue(name, out p) ? (p == me ? "INVALID_NAME" : OK)
                : known.Contains(name) ? "PLAYER_OFFLINE" : "PLAYER_NOT_FOUND";
            Send(me, "onAddBuddyRequestReplyEvent", error, name);
            if (error != OK)
                return;
            buddyRequests.Add(Key(me.Name, p.Name));
            Send(p, "onAddBuddyEvent", me.Name);
        }

        private static void BuddyReply(Player me, string asker, bool accept)
        {
            Player p;
            if (!buddyRequests.Remove(Key(asker, me.Name)) || !online.TryGetValue(asker, out p))
            {
                Console.WriteLine("  no pending request");
                return;
            }
            Send(p, "onAddBuddyEventReplyEvent", me.Name, accept);
        }

        #endregion

        #region Rooms

        private static Room FindRoom(string name)
        {
            return rooms.FirstOrDefault(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private static void RoomsQuery(Player me, int start, int count, int gameMode)
        {
            IEnumerable<Room> page = rooms.Where(r => gameMode < 2 || gameMode > 4 || r.Type == gameMode).Skip(start);
            if (count > 0)
                page = page.Take(count);
            ArrayList fields = new ArrayList();
            List<Room> list = page.ToList();
            fields.Add(list.Count);
            foreach (Room r in list)
                fields.AddRange(new object[] { r.Name, r.Type, r.Players.Count, r.Max, r.Status, r.Owner, r.Password != "" });
            Send(me, "onRoomQueryEvent", OK, Lobby, fields);
        }

        private static void CreateRoom(Player me, int type, int max, string name, string password)
        {
            string error = string.IsNullOrEmpty(name) ? "INVALID_ROOM_NAME"
                : FindRoom(name) != null ? "ROOM_EXISTS"
                : type < 2 || type > 4 ? "INVALID_ROOM_TYPE"
                : max < 2 || max > 16 ? "INVALID_MAX_PLAYERS" : OK;
            Send(me, "onRoomCreationEvent", error, name);
            if (error != OK)
                return;
            if (me.Room != null)
                RemoveFromRoom(me, null, true);
            Room room = new Room { Name = name, Type = (byte)type, Max = (byte)max, Password = password ?? "", Owner = me.Name };
            rooms.Add(room);
            Enter(me, room, "ROOM_CREATED");
        }

        private static void EnterRoom(Player me, string name, string password)
        {
            Room room = FindRoom(name);
            string error = room == null ? "ROOM_NOT_FOUND"
                : room == me.Room ? "ALREADY_IN_ROOM"
                : room.Status == 2 ? "GAME_STARTED"
                : room.Players.Count >= room.Max ? "ROOM_FULL"
                : room.Password != "" && room.Password != password ? "WRONG_PASSWORD" : OK;
            if (error != OK)
                Send(me, "onEnterRoomEvent", error, name, List(new object[0]));
            else
                Enter(me, room, "ROOM_MODIFYED");
        }

        private static void QuickJoin(Player me, int gameType)
        {
            Room room = rooms.FirstOrDefault(r => r != me.Room && r.Status == 0 && r.Password == "" && r.Players.Count < r.Max
                && (gameType < 2 || gameType > 4 || r.Type == gameType));
            Send(me, "onQuickJoinEvent", room == null ? "NO_ROOM_AVAILABLE" : OK);
            if (room != null)
                Enter(me, room, "ROOM_MODIFYED");
        }

        /// <summary>Seats the player (team rooms: the smaller team) and tells the room, the lobby (action) and the others.</summary>
        private static void Enter(Player me, Room room, string action)
        {
            if (me.Room != null)
                RemoveFromRoom(me, null, true);
            me.Team = (byte)(room.Type != 2 && room.Players.Count(p => p.Team == 1) < room.Players.Count(p => p.Team == 0) ? 1 : 0);
            me.Ready = false;
            me.Room = room;
            room.Players.Add(me);
            foreach (Player p in room.Players)
                Send(p, "onEnterRoomEvent", OK, room.Name, PlayerList(room));
            Modified(room, action);
            StatusChanged(me, IN_ROOM);
        }

        /// <summary>Leaves (kicker null) or is kicked; the owner passes on; an empty room is deleted.</summary>
        private static void RemoveFromRoom(Player me, string kicker, bool backToLobby)
        {
            Room room = me.Room;
            List<Player> told = new List<Player>(room.Players);
            room.Players.Remove(me);
            me.Room = null;
            me.Ready = false;
            if (string.Equals(room.Owner, me.Name, StringComparison.OrdinalIgnoreCase) && room.Players.Count > 0)
                room.Owner = room.Players[0].Name;
            foreach (Player p in told)
            {
                if (kicker == null)
                    Send(p, "onLeaveRoomEvent", OK, room.Name, me.Name, room.Owner);
                else
                    Send(p, "onKickPlayerEvent", OK, me.Name, kicker);
            }
            if (room.Players.Count == 0)
            {
                rooms.Remove(room);
                Modified(room, "ROOM_DELETED");
            }
            else
                Modified(room, "ROOM_MODIFYED");
            if (backToLobby)
                StatusChanged(me, ONLINE);
        }

        private static void Kick(Player me, string name)
        {
            Player p = me.Room == null ? null : me.Room.Players.FirstOrDefault(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
            string error = me.Room == null || me.Room.Owner != me.Name ? "NOT_ROOM_OWNER" : p == null || p == me ? "PLAYER_NOT_FOUND" : OK;
            if (error != OK)
                Send(me, "onKickPlayerEvent", error, name, me.Name);
            else
                RemoveFromRoom(p, me.Name, true);
        }

        private static void SetReady(Player me, bool ready)
        {
            if (me.Room == null)
                return;
            me.Ready = ready;
            foreach (Player p in me.Room.Players)
                Send(p, "onReadyEvent", OK, me.Name, me.Room.Name, ready);
        }

        /// <summary>action 0: player0 (himself, or anyone for the owner) to the other team; 1: player0 and player1 swap (owner only).</summary>
        private static void SwitchTeam(Player me, string name0, string name1)
        {
            Room room = me.Room;
            if (room == null)
                return;
            if (name0 == "")
                name0 = me.Name;
            Player p0 = room.Players.FirstOrDefault(o => string.Equals(o.Name, name0, StringComparison.OrdinalIgnoreCase));
            Player p1 = room.Players.FirstOrDefault(o => string.Equals(o.Name, name1, StringComparison.OrdinalIgnoreCase));
            byte action = (byte)(name1 == "" ? 0 : 1);
            string error = room.Type == 2 ? "NOT_TEAM_ROOM"
                : p0 == null || (action == 1 && (p1 == null || p1.Team == p0.Team)) ? "PLAYER_NOT_FOUND"
                : (action == 1 || p0 != me) && room.Owner != me.Name ? "NOT_ROOM_OWNER"
                : action == 0 && room.Players.Count(o => o.Team != p0.Team) >= (room.Max + 1) / 2 ? "TEAM_FULL" : OK;
            if (error != OK)
            {
                Send(me, "onSwitchTeamEvent", error, action, room.Name, name0, room.Max, PlayerList(room));
                return;
            }
            if (action == 0)
                p0.Team = (byte)(1 - p0.Team);
            else
            {
                byte team = p0.Team;
                p0.Team = p1.Team;
                p1.Team = team;
            }
            foreach (Player p in room.Players)
                Send(p, "onSwitchTeamEvent", OK, action, room.Name, name0, room.Max, PlayerList(room));
        }

        private static void RoomInfo(Player me, string name)
        {
            Room room = FindRoom(name);
            if (room == null)
                Send(me, "onRoomInfoReply", "ROOM_NOT_FOUND", 0, "", 0);
            else
                Send(me, "onRoomInfoReply", OK, room.Max, room.Owner, room.Type);
        }

        private static void ChangeParams(Player me, int type, int max, string name)
        {
            Room room = FindRoom(name);
            string error = room == null ? "ROOM_NOT_FOUND"
                : room.Owner != me.Name ? "NOT_ROOM_OWNER"
                : room.Status == 2 ? "GAME_STARTED"
                : type < 2 || type > 4 ? "INVALID_ROOM_TYPE"
                : max < 2 || max > 16 || max < room.Players.Count ? "INVALID_MAX_PLAYERS" : OK;
            Send(me, "onRoomChangeParamsReply", error, name, type, max);
            if (error != OK)
                return;
            if (room.Type != type)
            {
                // A clash room has one team; a team room splits its players in turn.
                for (int i = 0; i < room.Players.Count; i++)
                    room.Players[i].Team = (byte)(type == 2 ? 0 : i % 2);
            }
            room.Type = (byte)type;
            room.Max = (byte)max;
            foreach (Player p in room.Players)
                Send(p, "onRoomChangeParamsEvent", OK, room.Name, room.Type, room.Max, PlayerList(room));
            Modified(room, "ROOM_MODIFYED");
        }

        private static void Invite(Player me, string name)
        {
            Player p;
            online.TryGetValue(name, out p);
            string error = me.Room == null ? "NOT_IN_ROOM"
                : p == null || p == me ? "PLAYER_NOT_FOUND"
                : p.Room != null ? "PLAYER_NOT_IN_LOBBY" : OK;
            Send(me, "onPlayerInvitationReplyEvent", error, name, me.Room == null ? "" : me.Room.Name);
            if (error != OK)
                return;
            invitations.Add(Key(me.Name, p.Name, me.Room.Name));
            Send(p, "onInvitationEvent", me.Name, me.Room.Name, me.Room.Password, me.Room.Type, me.Room.Max, me.Room.Players.Count);
        }

        private static void InviteReply(Player me, string inviter, string room, bool accept)
        {
            Player p;
            if (!invitations.Remove(Key(inviter, me.Name, room)) || !online.TryGetValue(inviter, out p))
            {
                Console.WriteLine("  no pending invitation");
                return;
            }
            Send(p, "onInvitationReplyEvent", me.Name, room, accept);
        }

        private static void StartGame(Player me, string arena)
        {
            Room room = me.Room;
            if (room == null)
                return;
            string error = room.Owner != me.Name ? "NOT_ROOM_OWNER"
                : room.Status == 2 ? "GAME_STARTED"
                : room.Players.Any(p => p != me && !p.Ready) ? "PLAYERS_NOT_READY" : OK;
            if (error != OK)
            {
                Send(me, "onStartGameEvent", error, arena, room.Name, "", "", 0, "", room.Max, PlayerList(room));
                return;
            }
            room.Status = 2;
            string session = Guid.NewGuid().ToString("N");
            foreach (Player p in room.Players)
                Send(p, "onStartGameEvent", OK, arena, room.Name, room.Name, "127.0.0.1", port, session, room.Max, PlayerList(room));
            Modified(room, "ROOM_MODIFYED");
        }

        /// <summary>The first player back ends the room's match: free again, nobody ready.</summary>
        private static void EndGame(Player me)
        {
            Room room = me.Room;
            if (room == null || room.Status != 2)
                return;
            room.Status = 0;
            foreach (Player p in room.Players.Where(o => o.Ready).ToList())
            {
                p.Ready = false;
                foreach (Player to in room.Players)
                    Send(to, "onReadyEvent", OK, p.Name, room.Name, false);
            }
            Modified(room, "ROOM_MODIFYED");
        }

        /// <summary>Tells every player (the lobby lists) that a room was created, changed or deleted.</summary>
        private static void Modified(Room r, string action)
        {
            foreach (Player p in online.Values)
                Send(p, "onRoomModifyEvent", r.Name, r.Type, r.Players.Count, r.Max, action, r.Status, r.Owner, r.Password != "");
        }

        private static ArrayList PlayerList(Room room)
        {
            ArrayList fields = new ArrayList();
            fields.Add(room.Players.Count);
            foreach (Player p in room.Players)
                fields.AddRange(new object[] { p.Name, p.Team, p.Ready });
            return fields;
        }

        #endregion

        #region Wire

        private static ArrayList List(IList items)
        {
            ArrayList fields = new ArrayList();
            fields.Add(items.Count);
            fields.AddRange(items);
            return fields;
        }

        private static int Int(string text)
        {
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Key(params string[] parts)
        {
            return string.Join("\t", parts).ToLowerInvariant();
        }

        /// <summary>Writes one line; an ArrayList argument is spread into its fields.</summary>
        private static void Send(Player to, string eventName, params object[] args)
        {
            StringBuilder line = new StringBuilder(eventName);
            foreach (object arg in args)
            {
                foreach (object field in arg is ArrayList ? (IEnumerable)arg : new[] { arg })
                {
                    line.Append('\t').Append(LineProtocol.Field(field));
                }
            }
            try
            {
                to.Out.WriteLine(line.ToString());
                to.Out.Flush();
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        #endregion
    }
}
