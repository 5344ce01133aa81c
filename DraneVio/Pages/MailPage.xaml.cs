/*
 * Page that sends a user-composed email. On click it reads sender, recipient, subject, body and
 * credentials from var_emails, prefixes the body with GetContentFile and a separator line, and
 * hands everything to an SmtpMail. The string returned by OpenMailClient picks the notification to
 * show, and any unrecognised string is reported as an unexpected error.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneVio.Services.RestService;
using DraneVio.ViewModels;
using Codificatore;

namespace DraneVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailPage : ContentPage
    {
        #region "COSTRUTTORI"
        public MailPage()
        {
            InitializeComponent();
            this.BindingContext = new MailModel();
        }
        #endregion

        #region "EVENTI DELLA MAILPAGE"

        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// This is an async void event handler, so no caller can await it or observe its
        /// exceptions. Every failure, including a null EmailRecipient failing at Split, therefore
        /// ends in the catch alert.
        /// </summary>
        private async void BtnSend_Clicked(object sender, EventArgs e)
        {
            try
            {
                string to = var_emails.EmailSender;
                string subject = var_emails.EmailSubject;
                // For example, file content "A" and body "B" give "A\n############\nB".
                string messageBody = var_emails.GetContentFile + "\n############\n" + var_emails.EmailBody;
                string[] recipents = var_emails.EmailRecipient.Split(',');

                SmtpMail smtpMail = new SmtpMail() {
                    EmailAssistance = var_emails.EmailAssistance,
                    EmailBody = messageBody,
                    EmailPassword = var_emails.EmailPassword,
                    EmailRecipient = var_emails.EmailRecipient,
                    EmailSender = var_emails.EmailSender,
                    EmailSubject = subject
                };

                var _serverResponse = await smtpMail.OpenMailClient();

                switch (_serverResponse)
                {
                    case "SendMailSuccess": App.ShowNotificationSuccess("Success", $"Email inviata con successo!"); break;

                    case "SmtpOpenFailed": App.ShowNotificationError("Operazione fallita", $"Impossibile establira una connessione sicura con il mail-server"); break;

                    case "SendMailFailed": App.ShowNotificationError("Errore", $"Se l'errore persiste selezionare un'altro mittente"); break;

                    default: App.ShowNotificationError("Errore", "Errore non previsto"); break;

                }

            }
            catch (Exception ex)
            {
                await App.ShowAlert("generic error", $"{ex.Message}<->{ex.InnerException}");
            }
        }

        #endregion
    }
}
