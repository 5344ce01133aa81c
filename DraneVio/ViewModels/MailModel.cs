/*
 * Binds the mail page's entries to the mail fields kept in var_emails.
 */
using DraneVio.Services.RestService;

namespace DraneVio.ViewModels
{
    /// <summary>
    /// Holds no state of its own: every property reads and writes the static var_emails, so all
    /// instances share the values, and a sender set here becomes the default of each SmtpMail
    /// created afterwards.
    /// </summary>
    public class MailModel
    {
        public string EmailSender { get => var_emails.EmailSender; set => var_emails.EmailSender = value; }
        public string EmailPassword { get => var_emails.EmailPassword; set => var_emails.EmailPassword = value; }
        public string EmailRecipient { get => var_emails.EmailRecipient; set => var_emails.EmailRecipient = value; }
        public string EmailSubject { get => var_emails.EmailSubject; set => var_emails.EmailSubject = value; }
        public string EmailBody { get => var_emails.EmailBody; set => var_emails.EmailBody = value; }
    }
}
