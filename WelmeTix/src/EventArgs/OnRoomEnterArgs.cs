/*
 * Carries the outcome of entering a game room: the room name, a list of playerTeamReady entries,
 * and an error code, all as plain get/set properties.
 */
using ChatBridge;
using WelmeTix.Interfaces;
using System.Collections.Generic;

namespace WelmeTix.EventArguments {
    class OnRoomEnterArgs : IGameRoomEventArgs {
        private string errorCode;
        private List<playerTeamReady> playesrInRoom;
        private string roomName;

        public string RoomName { get => roomName; set => roomName = value; }
        public List<playerTeamReady> PlayesrInRoom { get => playesrInRoom; set => playesrInRoom = value; }
        /// <summary>
        /// Stores any string, null included, without checks.
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }

            set
            {
                errorCode = value;
            }
        }
    }
}
