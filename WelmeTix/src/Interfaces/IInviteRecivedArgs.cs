/*
 * Describes a received room invite: the player and room names, password, room type and player
 * counts.
 */
namespace WelmeTix.Interfaces
{
    internal interface IInviteRecivedArgs
    {
        string RoomName { get; set; }
        string PlayerName { get; set; }
        string RoomPassword { get; set; }
        int RoomType { get; set; }
        int MaxPlayers { get; set; }
        int NumPlayers { get; set; }
    }
}
