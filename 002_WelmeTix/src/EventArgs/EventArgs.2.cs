using System;

using WelmeTix.Interfaces;

namespace WelmeTix.EventArgs
{
    
    /// <summary>
    /// Carries the outcome of a player leaving a room; every field stays null until assigned.
    /// </summary>
    internal class LeaveRoomArgs : ILeaveRoomArgs
    {    
        private string leavingPlayerName;
        public string LeavingPlayerName 
        { 
            get { return leavingPlayerName; }
            set { leavingPlayerName = value; }
        }

        private string roomOwner;
        public string RoomOwner 
        { 
            get { return roomOwner; }
            set { roomOwner = value; }
        }

        private string errorCode;
        public string ErrorCode 
        { 
            get { return errorCode; }
            set { errorCode = value; }
        }

    }

    
    /// <summary>
    /// Reply to a room-creation request, holding the error text and the room name.
    /// </summary>
    internal class CreateRoomReplyArgs : IRoomReplyMessages
    {

        private string error;
        public string Error 
        { 
            get { return error; }
            set { error = value; }
        }

        private string roomName;
        public string RoomName 
        { 
            get { return roomName; }
            set { roomName = value; }
        }
    }



}
