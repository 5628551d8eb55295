// Stand-in for the match part of the native ChatBridge's engine: the match keeps the players it
// was given, draws nothing, and ends when the player presses Escape in the arena or a terminate
// request comes; then onGameEnd (zero scores) and onRenderThreadTerminate follow from Update().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace ChatBridge
{
    public partial class ChatClient
    {
        private const int WM_KEYDOWN = 0x100;
        private const int VK_ESCAPE = 0x1B;

        /// <summary>One player of the match as Addplayer gave him.</summary>
        private sealed class GamePlayer
        {
            public string Name;
            public int Team;
        }

        private readonly List<GamePlayer> gamePlayers = new List<GamePlayer>();
        private bool gameRunning;

        /// <summary>Starts setting up a new match: no players yet.</summary>
        public void InitGame()
        {
            gamePlayers.Clear();
            gameRunning = false;
        }

        public void SetArenaParameters(string arenaFileName, string arenaName, string sessionID, float arenaDarkFactor) { }
        public void SetGameType(int type) { }
        public void SetTunnelingServerIP(string ip) { }
        public void SetTunnelingServerPort(UInt16 port) { }
        public void SetTunnelingGameName(string name) { }
        public void SetLocalPlayerName(string name) { }

        public void Addplayer(string playerName, int team, string charFileName, Dictionary<string, string> playerData)
        {
            GamePlayer player = new GamePlayer();
            player.Name = playerName;
            player.Team = team;
            gamePlayers.Add(player);
        }

        /// <summary>Starts the match in the given window (nothing is drawn).</summary>
        public void Start(IntPtr hWnd, IntPtr hWndFocus, bool fullScreen) { gameRunning = true; }

        /// <summary>A window message of the arena: Escape during a match ends it and is consumed.</summary>
        public bool HandleMessage(int msg, IntPtr wParam, IntPtr lParam)
        {
            if (!gameRunning || msg != WM_KEYDOWN || wParam.ToInt64() != VK_ESCAPE)
                return false;
            EndMatch();
            return true;
        }

        /// <summary>Ends a running match.</summary>
        public void TerminateGame()
        {
            if (gameRunning)
                EndMatch();
        }

        private void EndMatch()
        {
            gameRunning = false;
            ArrayList names = new ArrayList();
            StringBuilder metrics = new StringBuilder("<Metrics>");
            foreach (GamePlayer player in gamePlayers)
            {
                names.Add(player.Name);
                metrics.AppendFormat("<Player name=\"{0}\" team=\"{1}\" score=\"0\" kills=\"0\" deaths=\"0\" crystals=\"0\"/>",
                    SecurityElement.Escape(player.Name), player.Team);
            }
            string metricsXml = metrics.Append("</Metrics>").ToString();
            Enqueue(() => onGameEnd?.Invoke(true, names, 0, metricsXml, "<Achievements/>"));
            Enqueue(() => onRenderThreadTerminate?.Invoke());
        }
    }
}
