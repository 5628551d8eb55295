/*
 * Reports a player's ready state in a room, with an error code.
 */
namespace WelmeTix.Interfaces
{
    internal interface IReadyArgs
    {
        string ErrorCode { get; set; }
        string PlayerName { get; set; }
        string RoomName { get; set; }
        bool Ready { get; set; }
    }
}
