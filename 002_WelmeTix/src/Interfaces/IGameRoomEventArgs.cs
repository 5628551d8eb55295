using System.Collections.Generic;

namespace WelmeTix.Interfaces
{
    /// <summary>
    /// Room event with its player list; the property name PlayesrInRoom must stay as spelled for
    /// implementers.
    /// </summary>
    internal interface IGameRoomEventArgs
    {
        string RoomName { get; set; }
        List<ChatBridge.playerTeamReady> PlayesrInRoom { get; set; }
        string ErrorCode { get; set; }
    }
}
