/*
 * Defines event arguments that carry a title and a message, both write-only.
 */
using System;
using DraneVio.Services.EventHandlers;

namespace DraneVio.Services
{
    public class NotificationEventArgs : EventArgs
    {
        string title;
        public string Title { set => title = value; }

        string message;
        public string Message { set => message = value; }
    }
}
