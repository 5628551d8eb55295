/*
 * Carries the text, caption and button label for a displayed message.
 */
namespace WelmeTix.Interfaces
{
    internal interface IDisplayMessageArgs
    {
        string Message { get; set; }
        string Caption { get; set; }
        string ButtonCaption { get; set; }
    }
}
