using System.Collections.Generic;

namespace WelmeTix.Interfaces
{
    /// <summary>
    /// Room event with its player list.
    /// </summary>
    internal interface IGameRoomEventArgs
    {
        string RoomName { get; set; }
        List<ChatBridge.playerTeamReady> PlayesrInRoom { get; set; }
        string ErrorCode { get; set; }
    }
}
