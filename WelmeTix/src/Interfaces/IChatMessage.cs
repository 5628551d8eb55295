/*
 * Describes a chat line: speaker, room, text, type, and a whisper flag with its recipient.
 */
namespace WelmeTix.Interfaces
{
    public interface IChatMessage
    {
        string RoomNumber { get; set; }
        bool Whisper { get; set; }
        string Talker { get; set; }
        string WhisperTo { get; set; }
        string Message { get; set; }
        string MessageType { get; set; }
    }
}
