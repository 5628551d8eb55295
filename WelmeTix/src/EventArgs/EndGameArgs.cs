/*
 * Carries the outcome of a finished game behind IEndGameArgs. It holds whether the game ended, the
 * players, the winner's id, the session reward points, and metrics and achievements as plain
 * strings. Each property is an unchecked get/set over its own field, and nothing ties the values
 * to each other.
 */
using System;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArguments
{
    /// <summary>
    /// Summary description for EndGameArgs
    /// </summary>
    internal class EndGameArgs : IEndGameArgs
    {
        #region Private Fields
        private bool gameEnded;
        /// <summary>
        /// A non-generic list, so the type of its elements is not enforced and readers must cast.
        /// The object is stored by reference, so changes made through it after the set are seen
        /// through Players.
        /// </summary>
        private System.Collections.ArrayList players;
        /// <summary>
        /// Stays 0 when never set, as int fields do.
        /// </summary>
        private int winningPlayerId;
        private int sessionRewardPoints;
        private string metrics;
        private string achievements;

        #endregion

        #region Public Properties
        public bool GameEnded
        {
            get
            {
                return gameEnded;
            }
            set
            {
                gameEnded = value;
            }
        }

        public System.Collections.ArrayList Players
        {
            get
            {
                return players;
            }
            set
            {
                players = value;
            }
        }

        public int WinningPlayerId
        {
            get
            {
                return winningPlayerId;
            }
            set
            {
                winningPlayerId = value;
            }
        }

        public string Metrics
        {
            get
            {
                return metrics;
            }
            set
            {
                metrics = value;
            }
        }

        public string Achievements
        {
            get
            {
                return achievements;
            }
            set
            {
                achievements = value;
            }
        }

        public int SessionRewardPoints
        {
            get
            {
                return sessionRewardPoints;
            }
            set
            {
                sessionRewardPoints = value;
            }
        }
        #endregion
    }
}
