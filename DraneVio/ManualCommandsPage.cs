using Xamarin.Forms;

namespace DraneVio
{
    /// <summary>
    /// Pagina dei comandi manuali del progetto scelto, titolata con il suo nome
    /// </summary>
    public class ManualCommandsPage : ContentPage
    {
        public ManualCommandsPage(string progetto)
        {
            Title = progetto;
        }
    }
}
