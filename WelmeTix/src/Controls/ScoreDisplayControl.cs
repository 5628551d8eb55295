/*
 * Shows the end-of-game scoreboard: a panel of ScoreLine rows, team score labels and a continue
 * button whose image follows mouse state. Type must be set before rows are added. Its setter
 * decides whether the red and blue totals are visible, and AddScoreRow reads that visibility to
 * choose which ScoreLine constructor to call. ClearScoreBoard removes and disposes every row.
 */
namespace WelmeTix.Controls
{
    using TalsaTo;
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public partial class ScoreDisplayControl : UserControl
    {
        #region variables
        readonly int crystalsMiddlePoint;
        readonly int deathsMiddlePoint;
        readonly int killsMiddlePoint;
        readonly int scoreMiddlePoint;
        #endregion

        #region constructor
        public ScoreDisplayControl()
        {
            InitializeComponent();

            ReduceFlickering();

            // The centres of the column headers must be read after InitializeComponent has placed
            // the labels. For lblScore, 117 + 61 / 2 gives 117 + 30 = 147 with integer division.
            scoreMiddlePoint = lblScore.Left + lblScore.Width / 2;
            killsMiddlePoint = lblKills.Left + lblKills.Width / 2;
            deathsMiddlePoint = lblDeaths.Left + lblDeaths.Width / 2;
            crystalsMiddlePoint = lblCrystals.Left + lblCrystals.Width / 2;

            SetDefaultImages();
        }
        #endregion

        #region Gettters/Setters
        internal Const.GAME_TYPES Type
        {
            set
            {
                // Any value other than CLASH is treated as a team game: both team totals appear
                // and the single score header is blanked.
                if (value == Const.GAME_TYPES.CLASH)
                    BackgroundImage = Utils.GetImage("EndScreen", "scores_bg.png");
                else
                {
                    lblRedTeamScore.Visible = true;
                    lblBlueTeamScore.Visible = true;
                    BackgroundImage = Utils.GetImage("EndScreen", "team_scores_bg.png");

                    lblScore.Text = "";
                }
            }
        }

        public string BlueTeamScore
        {
            set
            {
                // A null total is shown as "0".
                lblBlueTeamScore.Text = (value != null) ? value : "0";
            }
        }

        public string RedTeamScore
        {
            set
            {
                lblRedTeamScore.Text = (value != null) ? value : "0";
            }
        }
        #endregion
        #region events

        private void btnShowGameRoom_MouseDown(object sender, MouseEventArgs e)
        {
            btnShowGameRoom.BackgroundImage = Utils.GetImage("EndScreen", "continue_down.png");
        }

        private void btnShowGameRoom_MouseEnter(object sender, EventArgs e)
        {
            btnShowGameRoom.BackgroundImage = Utils.GetImage("EndScreen", "continue_over.png");
        }

        /// <summary>
        /// Releasing the mouse returns to the resting image even while the pointer is still over
        /// the button.
        /// </summary>
        private void btnShowGameRoom_MouseUp(object sender, MouseEventArgs e)
        {
            btnShowGameRoom.BackgroundImage = Utils.GetImage("EndScreen", "continue_up.png");
        }

        private void btnShowGameRoom_MouseLeave(object sender, EventArgs e)
        {
            btnShowGameRoom.BackgroundImage = Utils.GetImage("EndScreen", "continue_up.png");
        }

        private void btnShowGameRoom_Click(object sender, EventArgs e)
        {
            // This only plays the click sound. The button starts disabled in the designer, so it
            // raises no Click until it is enabled.
            WelmeTix.Utils.PlaySound(SharedConst.SOUNDS.BTN_CLICK);
        }
        #endregion
        #region private methods

        private void ReduceFlickering()
        {
            // Paints everything in WM_PAINT through an off-screen buffer and skips the separate
            // background erase, which limits flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void SetDefaultImages()
        {
            // Replaces the designer's gray button colour so the continue image sits on a
            // transparent background, and turns the score texts white.
            btnShowGameRoom.BackColor = Color.Transparent;
            btnShowGameRoom.BackgroundImage = Utils.GetImage("EndScreen", "continue_up.png");

            lblScore.ForeColor = Color.White;
            lblRedTeamScore.ForeColor = Color.White;
            lblBlueTeamScore.ForeColor = Color.White;
        }
        #endregion
        #region public methods
        internal void AddScoreRow(string playerName, string score, string kills, string deaths, string crystals, int team)
        {
            ScoreLine scoreLine;


            // The red total's visibility acts as the mode flag set by Type. Hidden gives a solo
            // row with a score column; visible gives a team row without one.
            if (!lblRedTeamScore.Visible)
                scoreLine = new ScoreLine(playerName, score, kills, deaths, crystals, team);
            else
                scoreLine = new ScoreLine(playerName, kills, deaths, crystals, team);

            scoreBoardPanel.Controls.Add(scoreLine);
        }

        internal void ClearScoreBoard()
        {
            // Removes the rows from the panel and disposes them.
            for (int i = scoreBoardPanel.Controls.Count - 1; i >= 0; i--)
                scoreBoardPanel.Controls[i].Dispose();
            scoreBoardPanel.Controls.Clear();
        }
        #endregion
    }
}
