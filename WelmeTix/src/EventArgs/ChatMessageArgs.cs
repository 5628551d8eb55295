using System;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArguments
{
    /// <summary>
    /// Mutable chat message holder; all strings start null until assigned.
    /// </summary>
    public class ChatMessageArgs : IChatMessage
    {
        string roomNumber;  // the room number the message is said in
        bool whisper;       // true if the message is a whisper message
        string talker;      // name of player
        string message;     // the message text
        string messageType;
        /// <summary>
        /// Only meaningful when Whisper is true; the class itself does not check that the two
        /// agree.
        /// </summary>
        string whisperTo;

        public string RoomNumber { get { return roomNumber; } set { roomNumber = value; } }
        public bool Whisper { get { return whisper; } set { whisper = value; } }
        public string WhisperTo { get { return whisperTo; } set { whisperTo = value; } }
        public string Talker { get { return talker; } set { talker = value; } }
        public string Message { get { return message; } set { message = value; } }
        /// <summary>
        /// Free text with no fixed set of values enforced here.
        /// </summary>
        public string MessageType { get { return messageType; } set { messageType = value; } }

        public ChatMessageArgs()
        {
        }
    }
}
