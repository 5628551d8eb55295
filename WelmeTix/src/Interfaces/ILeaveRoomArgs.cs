/*
 * Reports a player leaving a room, with the room owner and an error code.
 */
namespace WelmeTix.Interfaces
{
    internal interface ILeaveRoomArgs
    {
        string LeavingPlayerName { get; set; }
        string RoomOwner { get; set; }
        string ErrorCode { get; set; }
    }
}
