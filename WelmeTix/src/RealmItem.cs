/*
 * Stores one realm entry's address, port, display text and up flag in plain settable properties,
 * with no checks on any value.
 */
using WelmeTix.Interfaces;

namespace WelmeTix
{
    class RealmItem : IRealmItem
    {
        string ip;
        int port;
        string text;
        bool isUp;

        public string Ip { get { return ip; } set { ip = value; } }
        public string Text { get { return text; } set { text = value; } }
        public int Port { get { return port; } set { port = value; } }
        public bool IsUp { get { return isUp; } set { isUp = value; } }

        /// <summary>
        /// Fields stay null, zero or false until each property is set.
        /// </summary>
        public RealmItem()
        {
        }
    }
}
