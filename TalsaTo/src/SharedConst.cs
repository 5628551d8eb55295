/*
 * Holds the user experience log path and enums naming sounds and user states.
 */
namespace TalsaTo
{
    public class SharedConst
    {
        /// <summary>
        /// Computed once, at first use of the type, from Utils.GetIniPath.
        /// </summary>
        internal static readonly string userExpFilePath = (Utils.GetIniPath() + "SliderParty.uer");

        public enum SOUNDS
        {
            BTN_CLICK = 0,
            GAME_MODE_CHANGE = 1,
            ALERT_TYPE1 = 2,
            ALERT_TYPE2 = 3,
            ALERT_TYPE3 = 4,
            GAME_START = 5,
            BACKGROUND_SOUND = 6
        }

        public enum USER_STATE
        {
            NEW_USER = 0,
            NEW_CHARACTER = 1,
            ACTIVE_USER = 2
        }
    }
}
