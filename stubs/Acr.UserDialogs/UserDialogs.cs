/*
 * Stand-in for the Acr.UserDialogs package (not served here), with only the members DraneVio calls.
 * Alerts and toasts print their title and message to the console and return at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new ConsoleDialogs();
    }

    class ConsoleDialogs : IUserDialogs
    {
        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            Console.WriteLine($"[ALERT] {title}: {message} [{okText ?? "OK"}]");
            return Task.CompletedTask;
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            Console.WriteLine($"[TOAST] {title}");
            return new CancellationTokenSource();
        }
    }
}
