/*
 * Emails the current unit configuration as XML to the support address from var_emails, but refuses
 * when App._TLC_DATA reports that no lighting data is set. The user's optional note is appended
 * below a separator. The message goes through SmtpMail.OpenMailClient with the address as
 * argument, and the returned string selects the notification, as on the mail page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Codificatore;
using DraneVio.Services.RestService;
using DraneVio.ViewModels;
using DraneVio.Converters;

namespace DraneVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendConfiguration : ContentPage
    {
        /// <summary>
        /// This file name is passed to App._TLC_DATA.toXML when the body is built.
        /// </summary>
        const string xmlName = "onlemail.xml";

        public SendConfiguration()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
        }

        private async void BtnSend_Clicked(object sender, EventArgs e)
        {
            try
            {
                /// Check tlc Project Config data
                if (!App._TLC_DATA.isLightningDataSet)
                {
                    // The method returns before any mail object is created, so nothing is sent.
                    App.ShowNotificationWithTimeSpan("Permesso Negato", $"L'operazione non è compatibile con questa configuraione!");
                    return;
                }

                string to = var_emails.EmailAssistance;
                string subject = "TxT to XML configuration.";
                // A blank note adds nothing, so the body is the XML alone. A note "hi" gives the
                // XML, a newline, the hash separator, a newline and "hi".
                string messageBody = $"{App._TLC_DATA.toXML(xmlName)}{(string.IsNullOrWhiteSpace(var_emails.EmailBody)?string.Empty: $"\n###############################\n{var_emails.EmailBody}")}";

                SmtpMail smtpMail = new SmtpMail()
                {
                    EmailBody = messageBody,
                    EmailSubject = subject,
                };

                var _serverResponse = await smtpMail.OpenMailClient(to);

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
    }
}
