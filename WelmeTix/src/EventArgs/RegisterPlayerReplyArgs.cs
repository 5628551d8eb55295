using System;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArguments
{
    /// <summary>
    /// Reply to the player's registration with the realm; Error carries the failure text and
    /// RoomName the lobby.
    /// </summary>
    internal class RegisterPlayerReplyArgs : IRoomReplyMessages
    {
        #region Private Fields
        private string error;
        #endregion
        #region Private Fields
        private string roomName;
        #endregion

        #region Public Properties

        public string Error
        {
            get { return error; }
            set { error = value; }
        }

        public string RoomName
        {
            get { return roomName; }
            set { roomName = value; }
        }
        #endregion
    }
}
