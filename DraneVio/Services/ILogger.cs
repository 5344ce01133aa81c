/*
 * Contract with two text logging methods, DebugText and DoLog.
 */
namespace DraneVio.Services
{
    public interface ILogger
    {
        void DebugText(string text);
        void DoLog(string text);
    }
}
