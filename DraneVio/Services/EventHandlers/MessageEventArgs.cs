/*
 * Holds a chat message and its sender, set once in the constructor and exposed through read-only
 * properties.
 */
namespace DraneVio.Services.EventHandlers
{
    public class MessageEventArgs : IMessageEventArgs
    {
        private readonly string message, user;

        public MessageEventArgs(string message, string user)
        {
            this.message = message;
            this.user = user;
        }

        public string Message => message;

        public string User => user;
    }
}
