/*
 * Tests the match flow and the score screen. One test drives a full round trip: the hub's New
 * Game, the dialog, the room's Start, a key message passed to RealmClient, and the score screen's
 * Continue. The rest call ClientMain's static helpers for arena naming, metrics reading, top
 * players and board filling against the shared Metrics XML. The board tests host a
 * ScoreDisplayControl in a form wherever visibility is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelmeTix.Controls;
using WelmeTix.Forms;
using Xunit;

namespace WelmeTix.Tests
{
    /// <summary>The match: played from the room, its arena's name, and the score screen's rows, layout and team totals.</summary>
    [Collection("Client")]
    public class GameTests
    {
        /// <summary>
        /// Team 0 is Ann and Cid, with scores 5 + 9 = 14. Team 1 is Bob and Dan, with 9 + 0 = 9.
        /// Bob and Cid tie on score, and Dan has no figures at all.
        /// </summary>
        const string Metrics = "<Metrics>" +
            "<Player name=\"Ann\" team=\"0\" score=\"5\" kills=\"2\" deaths=\"1\" crystals=\"7\"/>" +
            "<Player name=\"Bob\" team=\"1\" score=\"9\" kills=\"4\" deaths=\"0\" crystals=\"3\"/>" +
            "<Player name=\"Cid\" team=\"0\" score=\"9\" kills=\"6\" deaths=\"2\" crystals=\"1\"/>" +
            "<Player name=\"Dan\" team=\"1\"/></Metrics>";

        /// <summary>
        /// A room made with New Game; its master's Start plays a match on the arena, Escape there
        /// ends it, the score screen follows and Continue returns to the room, which the realm lets
        /// start again.
        /// </summary>
        [Fact]
        public void MatchEndsOnEscapeWithTheScoresAndTheRoomStartsAgain()
        {
            ClientMain main = TestEnvironment.Lobby();
            TestEnvironment.Click(main.hubControl, "btnNewGame");
            NewGameDialogControl dialog = main.Controls.OfType<NewGameDialogControl>().Single();
            dialog.txtRoomName.Text = "Match";
            TestEnvironment.Click(dialog.btnCreateGame);
            // Pump must return true, meaning the room control came to be shown in the client.
            Assert.True(TestEnvironment.Pump(delegate { return main.Controls.Contains(main.gameRoomControl); }));

            // Two rounds prove the room can be started again after a match has ended.
            for (int match = 0; match < 2; match++)
            {
                TestEnvironment.Click(main.gameRoomControl.participants.btnGameStart);
                Assert.True(TestEnvironment.Pump(delegate { return main.Controls.OfType<GameArena>().Any(); }));
                // Escape pressed in the arena (WM_KEYDOWN, VK_ESCAPE), as its window passes it on.
                RealmClient.ProcessMessage(0x100, (IntPtr)0x1B, IntPtr.Zero);
                // The score screen is recognized by its btnShowGameRoom button, and the board is
                // that button's parent.
                Assert.True(TestEnvironment.Pump(delegate { return main.Controls.Find("btnShowGameRoom", true).Length > 0; }));
                ScoreDisplayControl board = (ScoreDisplayControl)main.Controls.Find("btnShowGameRoom", true)[0].Parent;
                // The room holds only its creator, so the board has a single row.
                Assert.Single(board.scoreBoardPanel.Controls);
                TestEnvironment.Click(board.btnShowGameRoom);
            }
            TestEnvironment.Click(main.gameRoomControl, "btnLobby");
            Assert.True(main.Controls.Contains(main.hubControl));
        }

        [Fact]
        public void ArenaIsNamedFromTheRoomsList()
        {
            List<KeyValuePair<string, string>> arenas = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("arena_canyon", "Canyon"),
                new KeyValuePair<string, string>("arena_glacier", "Glacier")
            };
            Assert.Equal("Glacier", ClientMain.ArenaName(arenas, "arena_glacier"));
            // An arena missing from the list falls back to its own key.
            Assert.Equal("arena_x", ClientMain.ArenaName(arenas, "arena_x"));
        }

        [Fact]
        public void MetricsGiveOneRowPerPlayerAndTheTopThree()
        {
            List<ClientMain.MatchScore> scores = ClientMain.ReadMetrics(Metrics);
            Assert.Equal(new[] { "Ann", "Bob", "Cid", "Dan" }, scores.ConvertAll(s => s.Name));
            // Dan's missing attributes read as zero.
            Assert.Equal(0, scores[3].Score + scores[3].Kills + scores[3].Crystals);
            // The top three order the tie at 9 as Cid before Bob, then Ann with 5, and Dan is left
            // out.
            Assert.Equal(new[] { "Cid", "Bob", "Ann" }, ClientMain.TopPlayers(scores, 3).ConvertAll(s => s.Name));
            // Asking for three from a one-player list returns just that one.
            Assert.Single(ClientMain.TopPlayers(scores.GetRange(0, 1), 3));
        }

        [Fact]
        public void ClashRowsShowScoresAndNoTeamTotals()
        {
            ScoreDisplayControl board = new ScoreDisplayControl();
            // Hosting matters because a control's Visible reads true only while its parents are
            // shown.
            using (Form form = TestEnvironment.Host(board))
            {
                ClientMain.FillScoreBoard(board, Const.GAME_TYPES.CLASH, ClientMain.ReadMetrics(Metrics));
                Assert.Equal(4, board.scoreBoardPanel.Controls.Count);
                // Rows follow the metrics order, so index 1 is Bob.
                Control bob = board.scoreBoardPanel.Controls[1];
                Assert.Equal("9", bob.Controls["lblScore"].Text);
                Assert.Equal("3", bob.Controls["lblCrystals"].Text);
                // Clash has no teams, so the team total labels stay hidden.
                Assert.False(board.Controls["lblBlueTeamScore"].Visible);
            }
        }

        [Fact]
        public void TeamRowsHaveNoScoreAndTeamsAreSummed()
        {
            ScoreDisplayControl board = new ScoreDisplayControl();
            using (Form form = TestEnvironment.Host(board))
            {
                ClientMain.FillScoreBoard(board, Const.GAME_TYPES.TEAM_CLASH, ClientMain.ReadMetrics(Metrics));
                Assert.Equal(4, board.scoreBoardPanel.Controls.Count);
                // Team rows have no score label at all, so the lookup by name gives null.
                Assert.Null(board.scoreBoardPanel.Controls[0].Controls["lblScore"]);
                Assert.Equal("2", board.scoreBoardPanel.Controls[0].Controls["lblKills"].Text);
                // Blue shows team 0's summed score, 5 + 9 = 14, and red shows team 1's, 9 + 0 = 9.
                Assert.Equal("14", board.Controls["lblBlueTeamScore"].Text);
                Assert.Equal("9", board.Controls["lblRedTeamScore"].Text);
                Assert.True(board.Controls["lblRedTeamScore"].Visible);
            }
        }
    }
}
