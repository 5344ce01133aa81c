/*
 * Declares the ChatService type, which has no members.
 */
namespace DraneVio.Services
{
    public class ChatService
    {
    }
}
