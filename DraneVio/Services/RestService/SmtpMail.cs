/*
 * Sends a mail through the SMTP host, port and SSL flag of the app's settings. The answer names
 * the outcome: SendMailSuccess, SmtpOpenFailed when the server can't be reached, SendMailFailed
 * when sending fails.
 */
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace DraneVio.Services.RestService
{
    public class SmtpMail
    {
        public string EmailAssistance { get; set; }
        public string EmailBody { get; set; }
        public string EmailPassword { get; set; }
        public string EmailRecipient { get; set; }
        public string EmailSender { get; set; } = var_emails.EmailSender;
        public string EmailSubject { get; set; }

        /// <summary>
        /// Invia ai destinatari di EmailRecipient, separati da virgola
        /// </summary>
        public Task<string> OpenMailClient() => OpenMailClient(EmailRecipient);

        public async Task<string> OpenMailClient(string to)
        {
            var config = new ConfigUtility();
            using (var client = new SmtpClient(config.SmtpHost, config.SmtpPort) { EnableSsl = config.SmtpSsl })
            using (var mail = new MailMessage { From = new MailAddress(EmailSender), Subject = EmailSubject, Body = EmailBody })
            {
                mail.To.Add(to);
                if (!string.IsNullOrEmpty(EmailPassword))
                    client.Credentials = new NetworkCredential(EmailSender, EmailPassword);
                try
                {
                    await client.SendMailAsync(mail);
                    return "SendMailSuccess";
                }
                catch (SmtpException ex) when (ex.InnerException is SocketException)
                {
                    return "SmtpOpenFailed";
                }
                catch (SmtpException)
                {
                    return "SendMailFailed";
                }
            }
        }
    }
}
