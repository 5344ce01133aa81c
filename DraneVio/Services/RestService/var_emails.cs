/*
 * The mail fields that the mail pages fill and send, and the text of the app's log file that the
 * mail page attaches above the message.
 */
using System.IO;

namespace DraneVio.Services.RestService
{
    public static class var_emails
    {
        public static string EmailSender { get; set; } = "dranevio@example.com";
        public static string EmailPassword { get; set; }
        public static string EmailRecipient { get; set; }
        public static string EmailSubject { get; set; }
        public static string EmailBody { get; set; }
        public static string EmailAssistance { get; set; } = "assistenza@example.com";

        public static string GetContentFile
        {
            get
            {
                if (!File.Exists(FileUtility.LogPath)) return string.Empty;
                using (var reader = new StreamReader(new FileStream(FileUtility.LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
