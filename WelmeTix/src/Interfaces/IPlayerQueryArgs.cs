/*
 * Returns a player query result: an error code, a count and an untyped player list.
 */
using System.Collections;

namespace WelmeTix.Interfaces
{
    internal interface IPlayerQueryArgs
    {
        string ErrorCode { get; set; }
        int NumOfPlayers { get; set; }
        ArrayList AvailablePlayers { get; set; }
    }
}
