using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChatBridge;
using TalsaTo;
using WelmeTix.Controls;
using WelmeTix.EventArguments;
using WelmeTix.Interfaces;

namespace WelmeTix.Forms
{
    /// <summary>
    /// The match: every client of the room sets the engine up when the realm starts it and plays it
    /// on a GameArena; at its end the score screen, the crystals and achievements sent to the
    /// service, and Continue back to the room.
    /// </summary>
    internal partial class ClientMain
    {
        #region Fields

        private const float ARENA_DARK_FACTOR = 1.0f;

        private GameArena gameArena;
        private int matchRoomType;
        private IEndGameArgs endGameArgs;
        private bool closeAfterMatch;
        private Rectangle windowedBounds = Rectangle.Empty;
        private int scoreView = -1;

        /// <summary>
        /// One player's line of the match metrics (&lt;Player name team score kills deaths crystals/&gt;).
        /// </summary>
        internal sealed class MatchScore
        {
            internal string Name;
            internal int Team, Score, Kills, Deaths, Crystals;
        }

        #endregion

        #region Events

        partial void RegisterToGameEvents()
        {
            MessageParser.onStartGame += OnStartGame;
            MessageParser.onGameEnd += OnGameEnd;
            MessageParser.onRenderThreadTerminate += OnRenderThreadTerminate;
            MessageParser.onCancelTerminateGame += OnCancelTerminateGame;
        }

        private bool MatchRunning
        {
            get { return gameArena != null && !gameArena.IsDisposed && !gameArena.closingApp; }
        }

        #endregion

        #region Start

        /// <summary>
        /// Sent to every player of the room; a refusal reaches only the room master, who stays in
        /// the room.
        /// </summary>
        private void OnStartGame(IStartGameArgs args)
        {
            if (args.ErrorCode != REPLY_OK)
            {
                ShowMessage(RoomErrorText(args.ErrorCode), "Start");
                return;
            }
            matchRoomType = roomType;
            endGameArgs = null;
            closeAfterMatch = false;

            RealmClient.InitGame();
            RealmClient.SetArenaParameters(args.ArenaName, ArenaName(Arenas, args.ArenaName), args.SessionUniqueID, ARENA_DARK_FACTOR);
            RealmClient.SetGameType(matchRoomType);
            RealmClient.SetTunnelingServerIP(args.TunnelName);
            RealmClient.SetTunnelingServerPort(args.TunnelPort);
            RealmClient.SetTunnelingGameName(args.GameName);
            RealmClient.SetLocalPlayerName(characterName);
            foreach (playerTeamReady player in args.ActivePlayers)
            {
                PlayerCustumizationData look = GetPlayerLook(player.playerName);
                RealmClient.Addplayer(player.playerName, player.team, look.CharacterFile, look.BodyParts);
            }

            gameArena = new GameArena();
            ShowScreen(gameArena, true);
            bool fullScreen = Utils.IsFullScrren;
            if (fullScreen)
            {
                // Bounds rather than Maximized: the same without a window manager.
                windowedBounds = this.Bounds;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Bounds = Screen.FromControl(this).Bounds;
                gameArena.Dock = DockStyle.Fill;
            }
            UserExperienceLogger.RegisterOperation("START_GAME", "1");
            RealmClient.Start(gameArena.Handle, gameArena.Handle, fullScreen);
            gameArena.Focus();
        }

        /// <summary>
        /// The arena's name by its file in the room's arena list (file, name); the file when not listed.
        /// </summary>
        internal static string ArenaName(List<KeyValuePair<string, string>> arenas, string arenaFile)
        {
            foreach (KeyValuePair<string, string> arena in arenas)
            {
                if (arena.Key == arenaFile)
                    return arena.Value;
            }
            return arenaFile;
        }

        #endregion

        #region Terminate

        /// <summary>
        /// Closing the window during a match first asks the engine to end it; the window closes
        /// once the arena is left, unless the player cancels (OnCancelTerminateGame).
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!exiting && MatchRunning)
            {
                e.Cancel = true;
                closeAfterMatch = true;
                RealmClient.AskForTerminateGame();
                return;
            }
            base.OnFormClosing(e);
        }

        private void OnCancelTerminateGame()
        {
            closeAfterMatch = false;
            if (MatchRunning)
                gameArena.Focus();
        }

        #endregion

        #region End

        private void OnGameEnd(IEndGameArgs args)
        {
            endGameArgs = args;
            if (gameArena != null)
                gameArena.closingApp = true;
            RealmClient.EndGame(closeAfterMatch);
            RealmClient.TerminateGame();
        }

        /// <summary>
        /// The engine left the arena: the window comes back from full screen, the service gets the
        /// results and the score screen follows (or the program closes when that was asked).
        /// </summary>
        private void OnRenderThreadTerminate()
        {
            if (gameArena == null)
                return;
            gameArena = null;
            if (windowedBounds != Rectangle.Empty)
            {
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.Bounds = windowedBounds;
                windowedBounds = Rectangle.Empty;
            }
            if (closeAfterMatch)
            {
                CloseApplication();
                return;
            }
            if (endGameArgs == null)
            {
                ShowRoom();
                return;
            }

            int balance = webService.EndGameUpdate(token, endGameArgs.Metrics);
            if (balance >= 0)
            {
                ((EndGameArgs)endGameArgs).SessionRewardPoints = balance - crystals;
                crystals = balance;
            }
            webService.UpdateAchivments(token, endGameArgs.Achievements);
            UserExperienceLogger.RegisterOperation("COMPLETED_GAME", "1");
            ShowScoreScreen(ReadMetrics(endGameArgs.Metrics));
        }

        /// <summary>
        /// The header with the new balance above the score board; the top three stand in its 3D scene.
        /// </summary>
        private void ShowScoreScreen(List<MatchScore> scores)
        {
            Panel screen = new Panel();
            screen.Size = this.ClientSize;
            screen.BackColor = Color.Black;

            HeaderPanel header = new HeaderPanel();
            header.Location = new Point(8, 13);
            header.Size = new Size(1009, 72);
            header.NameDisplay = characterName;
            header.CharacterImage = CharacterFace;
            header.CrystalBalance = crystals.ToString();
            header.SessionRewardPoints = ((EndGameArgs)endGameArgs).SessionRewardPoints.ToString();

            ScoreDisplayControl board = new ScoreDisplayControl();
            board.Location = new Point((screen.Width - board.Width) / 2, 100);
            FillScoreBoard(board, Utils.ConvertRoomTypeIntToGameDisplayMode(matchRoomType), scores);
            board.btnShowGameRoom.Enabled = true;
            board.btnShowGameRoom.Click += new EventHandler(btnShowGameRoom_Click);
            screen.Controls.Add(header);
            screen.Controls.Add(board);
            ShowScreen(screen, true);
            // Mono stacks the 3D scene above the team totals that lie on it: restack as Controls orders.
            Control[] children = new Control[board.Controls.Count];
            board.Controls.CopyTo(children, 0);
            for (int i = children.Length - 1; i >= 0; i--)
                children[i].BringToFront();

            List<MatchScore> top = TopPlayers(scores, 3);
            PlayerCustumizationData[] looks = new PlayerCustumizationData[3];
            for (int i = 0; i < top.Count; i++)
                looks[i] = GetPlayerLook(top[i].Name);
            scoreView = RealmClient.CreateCharacterView(board.clash3DScene.Handle,
                LookFile(looks[0]), LookParts(looks[0]), LookFile(looks[1]), LookParts(looks[1]), LookFile(looks[2]), LookParts(looks[2]));
        }

        private void btnShowGameRoom_Click(object sender, EventArgs e)
        {
            RealmClient.RemoveCharacterView(scoreView);
            scoreView = -1;
            ShowRoom();
        }

        private static string LookFile(PlayerCustumizationData look)
        {
            return look == null ? null : look.CharacterFile;
        }

        private static Dictionary<string, string> LookParts(PlayerCustumizationData look)
        {
            return look == null ? null : look.BodyParts;
        }

        /// <summary>
        /// Reads &lt;Metrics&gt;&lt;Player name team score kills deaths crystals/&gt;..&lt;/Metrics&gt;; a missing number is 0.
        /// </summary>
        internal static List<MatchScore> ReadMetrics(string metricsXml)
        {
            List<MatchScore> scores = new List<MatchScore>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(metricsXml);
            foreach (XmlElement node in doc.SelectNodes("/Metrics/Player"))
            {
                MatchScore score = new MatchScore();
                score.Name = node.GetAttribute("name");
                score.Team = MetricValue(node, "team");
                score.Score = MetricValue(node, "score");
                score.Kills = MetricValue(node, "kills");
                score.Deaths = MetricValue(node, "deaths");
                score.Crystals = MetricValue(node, "crystals");
                scores.Add(score);
            }
            return scores;
        }

        private static int MetricValue(XmlElement node, string name)
        {
            int value;
            return int.TryParse(node.GetAttribute(name), out value) ? value : 0;
        }

        /// <summary>
        /// A row per player; team games show no per-player score but each team's total (team 0 blue).
        /// </summary>
        internal static void FillScoreBoard(ScoreDisplayControl board, Const.GAME_TYPES type, List<MatchScore> scores)
        {
            board.Type = type;
            int blue = 0, red = 0;
            foreach (MatchScore s in scores)
            {
                board.AddScoreRow(s.Name, s.Score.ToString(), s.Kills.ToString(), s.Deaths.ToString(), s.Crystals.ToString(), s.Team);
                if (s.Team == 0)
                    blue += s.Score;
                else
                    red += s.Score;
            }
            if (type != Const.GAME_TYPES.CLASH)
            {
                board.BlueTeamScore = blue.ToString();
                board.RedTeamScore = red.ToString();
            }
        }

        /// <summary>
        /// The best players by score, then kills; equal ones keep the metrics' order.
        /// </summary>
        internal static List<MatchScore> TopPlayers(List<MatchScore> scores, int count)
        {
            List<MatchScore> top = new List<MatchScore>();
            foreach (MatchScore s in scores)
            {
                int i = top.Count;
                while (i > 0 && (top[i - 1].Score < s.Score || (top[i - 1].Score == s.Score && top[i - 1].Kills < s.Kills)))
                    i--;
                top.Insert(i, s);
            }
            if (top.Count > count)
                top.RemoveRange(count, top.Count - count);
            return top;
        }

        #endregion
    }
}
