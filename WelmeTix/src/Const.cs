namespace WelmeTix
{
    /// <summary>
    /// The client's enums. Enum names are also read as strings: CHAR_PARAMS against the Items.xml
    /// types and the user-data keys, GAME_TYPES' first three as the new-game combo's index.
    /// </summary>
    internal static class Const
    {
        internal enum GAME_TYPES
        {
            CLASH = 0,
            TEAM_CLASH = 1,
            FLAG_RUN = 2,
            ALL = 3
        }

        internal enum FRIENDS_STATUS
        {
            STATUS_ONLINE,
            STATUS_OFFLINE,
            STATUS_BUSY,
            STATUS_IN_ROOM
        }

        internal enum ROOM_STATUS
        {
            ROOM_STATUS_FREE,
            ROOM_STATUS_WAITING_FOR_START_GAME,
            ROOM_STATUS_GAME_STARTED
        }

        internal enum CHAR_PARAMS
        {
            Character,
            Hair,
            Face,
            Torso,
            Legs,
            Glider,
            Background,
            All
        }

        internal enum NAVBAR_BUTTONS
        {
            EXIT,
            SETTINGS,
            CHARACTER,
            LOBBY,
            STORE
        }

        internal enum ITEMS_DISPLAY_TYPE
        {
            STORE,
            CHARACTER_PAGE
        }

        internal enum STORE_STATUS
        {
            OWNED,
            CAN_BUY,
            CANT_BUY
        }

        internal enum SWITCH_TEAM_BUTTON
        {
            SWITCH_TEAM,
            SWITCH_MEMBERS
        }

        internal enum ROOM_CHANGE
        {
            GAME_TYPE,
            MAX_PLAYERS
        }
    }
}
