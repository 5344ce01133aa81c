/*
 * Contract for a message event's data: its text and user.
 */
namespace DraneVio.Services.EventHandlers
{
    public interface IMessageEventArgs
    {
        string Message { get; }
        string User { get; }
    }
}
