/*
 * Carries a friend's name and status, plus their room's name, type and password flag.
 */
namespace WelmeTix.Interfaces
{
    internal interface IFriendStatusArgs
    {
        string Name { get; set; }
        string RoomName { get; set; }
        Const.FRIENDS_STATUS Status { get; set; }
        Const.GAME_TYPES RoomType { get; set; }
        bool RoomPasswordProtected { get; set; }
    }
}
