/*
 * Carries invite details as six plain get/set properties, each over its own private field, in a
 * class that declares IInviteRecivedArgs. No setter checks or converts anything, so any string,
 * including null, and any Int32 is stored and returned exactly as given.
 */
using System;
using WelmeTix.Interfaces;

namespace WelmeTix.EventArguments
{
    class InviteRecivedArgs : IInviteRecivedArgs
    {
        private String roomName;
        public String RoomName
        {
            get { return this.roomName; }
            set { this.roomName = value; }
        }
        private String playerName;
        public String PlayerName
        {
            get { return this.playerName; }
            set { this.playerName = value; }
        }
        private String roomPassword;
        public String RoomPassword
        {
            get { return this.roomPassword; }
            set { this.roomPassword = value; }
        }
        private Int32 roomType;
        public Int32 RoomType
        {
            get { return this.roomType; }
            set { this.roomType = value; }
        }
        private Int32 maxPlayers;
        public Int32 MaxPlayers
        {
            get { return this.maxPlayers; }
            set { this.maxPlayers = value; }
        }
        /// <summary>
        /// Nothing ties NumPlayers to MaxPlayers, so a count above the maximum is kept as set.
        /// </summary>
        private Int32 numPlayers;
        public Int32 NumPlayers
        {
            get { return this.numPlayers; }
            set { this.numPlayers = value; }
        }
    }
}
