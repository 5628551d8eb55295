/*
 * Describes one realm server: its address, port, display text and whether it is up.
 */
namespace WelmeTix.Interfaces
{
    internal interface IRealmItem
    {
        string Ip { get; set; }
        string Text { get; set; }
        int Port { get; set; }
        bool IsUp { get; set; }
    }
}
