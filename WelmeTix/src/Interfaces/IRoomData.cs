/*
 * Summarizes a listed room: name, owner, type, status, password flag and player counts, which are
 * stored as bytes and so range from 0 to 255.
 */
namespace WelmeTix.Interfaces
{
    internal interface IRoomData
    {
        string RoomName { get; set; }
        bool Password { get; set; }
        byte MaxPlayers { get; set; }
        byte ActivePlayers { get; set; }
        string MasterName { get; set; }
        int RoomType { get; set; }
        Const.ROOM_STATUS RoomStatus { get; set; }
    }
}
