using Xamarin.Forms;

namespace DraneVio
{
    /// <summary>
    /// Stato del server della centralina. Quando la centralina non risponde all'avvio, l'avviso
    /// iniziale di connessione a internet non va più mostrato.
    /// </summary>
    public class ServerStatusPage : ContentPage
    {
        public static bool MostraAvvisoInternetIniziale { get; private set; } = true;

        public void AvoidInitialInternetAlert()
        {
            MostraAvvisoInternetIniziale = false;
        }
    }
}
