/*
 * Host example: starts App as the phone does and prints the title of each page it shows, until
 * Enter is pressed.
 */
using System;
using Xamarin.Forms;

namespace DraneVio.Host
{
    static class Program
    {
        static void Main()
        {
            var app = Piattaforma.Avvia();
            Mostra(app.MainPage);
            app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) Mostra(app.MainPage); };
            Console.ReadLine();
        }

        static void Mostra(Page pagina)
        {
            if (pagina is NavigationPage navigazione)
            {
                navigazione.Pushed += (s, e) => Console.WriteLine("Pagina: " + e.Page.Title);
                pagina = navigazione.CurrentPage;
            }
            Console.WriteLine("Pagina: " + pagina.Title);
        }
    }
}
