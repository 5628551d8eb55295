/*
 * Reports a finished game: whether it ended, the winner's id, an untyped player list, metrics and
 * achievements.
 */
using System.Collections;

namespace WelmeTix.Interfaces
{
    public interface IEndGameArgs
    {
        bool GameEnded { get; set; }
        int WinningPlayerId { get; set; }
        ArrayList Players { get; set; }
        string Metrics { get; set; }
        string Achievements { get; set; }
    }
}
