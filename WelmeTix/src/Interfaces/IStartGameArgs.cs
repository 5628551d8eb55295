/*
 * Carries game start data: an error code, player slots, active players, the tunnel endpoint, and
 * the game, arena and session names.
 */
using System.Collections;

namespace WelmeTix.Interfaces
{
    /// <summary>
    /// Game start data.
    /// </summary>
    internal interface IStartGameArgs
    {
        string ErrorCode { get; set; }
        int MaxPlayers { get; set; }
        ArrayList ActivePlayers { get; set; }
        string TunnelName { get; set; }
        /// <summary>
        /// A ushort covers exactly the 0–65535 port range.
        /// </summary>
        ushort TunnelPort { get; set; }
        string GameName { get; set; }
        string ArenaName { get; set; }
        string SessionUniqueID { get; set; }
    }
}
