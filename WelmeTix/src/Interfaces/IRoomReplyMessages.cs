/*
 * Pairs a room name with the error text returned for it.
 */
namespace WelmeTix.Interfaces
{
    internal interface IRoomReplyMessages
    {
        string Error { get; set; }
        string RoomName { get; set; }
    }
}
