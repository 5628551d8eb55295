/*
 * Reports a kick result: an error code and the kicked and kicking players' names.
 */
namespace WelmeTix.Interfaces
{
    internal interface IKickPlayerArgs
    {
        string ErrorCode { get; set; }
        string KickedName { get; set; }
        string KickerName { get; set; }
    }
}
