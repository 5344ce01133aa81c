/*
 * Shows the TLC lamp values saved in App._TLC_DATA on the settings page, and opens the page that
 * mails them.
 */
using DraneVio.Pages;
using Xamarin.Forms;

namespace DraneVio.ViewModels
{
    public class ImpostazioniTLCviewModel
    {
        public string MaxDimAscii => App._TLC_DATA.LampAscii.MaxDimAscii?.ToString();
        public string MinDimAscii => App._TLC_DATA.LampAscii.MinDimAscii?.ToString();
        public string SleepDimAscii => App._TLC_DATA.LampAscii.SleepDimAscii?.ToString();

        public Command GoToSendConfiguration { get; } = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new SendConfiguration()));
    }
}
