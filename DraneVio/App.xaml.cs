/*
 * Declares the Xamarin.Forms application class. Its constructor loads the XAML resources, registers
 * the app's services and shows the home page with its view model. It shows the app's notifications
 * and alerts, holds the TLC data, and it has a set of static write-only properties that pass every assigned value to a member of
 * Configurazioni. Code that sets session state through App and code that reads it from
 * Configurazioni therefore share one store. The state covers the language, cycle and step
 * counters, stop flag, XML configuration text and document, connection address, DNS check, write
 * and update handshake flags, server messages, port configuration and device. None of these
 * properties has a getter, so values can only be read back through Configurazioni.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;

using Acr.UserDialogs;
using Codificatore;
using MvvmHelpers;
using DraneVio.Models;
using DraneVio.ViewModels;
using NLog;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneVio
{
    public partial class App : Application
    {
        #region Variables
       

        #region Variabili Enter Page

        /// <summary>
        /// Assigning App.comeFromTPage stores the value in Configurazioni._comeFromTPage. With no
        /// getter, reading App.comeFromTPage does not compile.
        /// </summary>
        public static bool comeFromTPage { set => Configurazioni._comeFromTPage = value; }
        /// <summary>
        /// Only the list reference is handed over. Items added to the same list later are also seen
        /// through Configurazioni._bottoniTelecomando.
        /// </summary>
        public static List<ImageButton> bottoniTelecomando { set => Configurazioni._bottoniTelecomando = value; }

        // E' stata premuta ok nell'EnterPage,
        // ed è stato verificato che esiste un file già caricato
        // ma non è questo che verrà analizzato/caricato
        // Quest'ultimo file verrà preso da TestoFile e poi AperturaFile

        public static string linguaApp { set => Configurazioni._linguaApp = value; }
        public static bool caricatoFileManuale { set => Configurazioni._caricatoFileManuale = value; }

        #endregion

        #region Variabili condivise fra HomePage e ForegroundService (NON CAMBIARE I NOMI!)

        // numero secondi da quando l'ultimo file è stato caricato manualmente
        public static int secondiNonUtilizzati { set => Configurazioni._secondiNonUtilizzati = value; }
        /// <summary>
        /// Counter values pass straight through with no range check, so a negative value or a reset
        /// to zero is stored as given.
        /// </summary>
        public static int cicleNumber { set => Configurazioni._cicleNumber = value; }
        public static int stepNumber { set => Configurazioni._stepNumber = value; }
        public static bool stepFinito { set => Configurazioni._stepFinito = value; }

        // count: è solo per info
        public static int _secondiResidui { set => Configurazioni.__secondiResidui = value; }
        public static bool premutoStop { set => Configurazioni._premutoStop = value; }

        // WRITE E READ xml

        // è il contenuto del file che devo scrivere
        public static string contenutoFile { set => Configurazioni._contenutoFile = value; }

        // è il file di configurazione (da controllare)
        public static XmlDocument fileXmlNodes { set => Configurazioni._fileXmlNodes = value; }

        /// <summary>
        /// Like every setter in this region, this writes only to Configurazioni, not to the private
        /// static field of the same name further down in App.
        /// </summary>
        public static bool verificaDNS { set => Configurazioni._verificaDNS = value; }

        // è il file che deve essere controllato
        public static string indirizzoConnessione { set => Configurazioni._indirizzoConnessione = value; }

        // booleana utilizzata dal Service per attendere la fine della scrittura del file
        public static bool fileScritto { set => Configurazioni._fileScritto = value; }
        // booleana utilizzata dalla pagina per attendere la fine dell'aggiornamento
        public static bool fileAggiornato { set => Configurazioni._fileAggiornato = value; }
        #endregion

        // messaggio che riceve da server tramite mail per egistrazione/sblocco licenza
        public static int _aMessage { set => Configurazioni.__aMessage = value; }
        /// <summary>
        /// The setter names carry one leading underscore fewer than the Configurazioni members they
        /// write, such as _msgFromServer going to __msgFromServer.
        /// </summary>
        public static string _msgFromServer { set => Configurazioni.__msgFromServer = value; }

        // Configurazione IP
        public static Configuration configurazione { set => Configurazioni.configurazione = value; }
        /// <summary>
        /// The targets are named differently from the properties: configurazione goes to
        /// Configurazioni.configurazione and dispositivo goes to Configurazioni.myDispositivo.
        /// </summary>
        public static Dispositivo dispositivo { set => Configurazioni.myDispositivo = value; }

        // chat message
        public static bool _entratoChatMessage { set => Configurazioni.__entratoChatMessage = value; }

        #endregion

        /// <summary>
        /// Holds the view model assigned through the write-only MainViewModel property: the
        /// constructor sets the one that the home page binds.
        /// </summary>
        private MainViewModel _mainViewModel;
        public MainViewModel MainViewModel
        {
            set => _mainViewModel = value;
        }

        // stringa che identifica l'utente all'uscita dell'App
        private static string _UIdent;

        /// <summary>
        /// Unlike the properties above, this setter keeps the value inside App, in the static
        /// _UIdent, rather than passing it to Configurazioni.
        /// </summary>
        public static string UIdent
        {
            set => _UIdent = value;
        }

        public App()
        {
            // InitializeComponent loads App.xaml, which registers the color resources such as
            // primaryDarkColor so that pages can refer to them by key.
            InitializeComponent();

            DependencyService.RegisterSingleton<Services.IFileHelper>(new Services.FileHelper());
            var logService = new Services.LogService();
            logService.Initialize(GetType().Assembly, "DraneVio");
            DependencyService.RegisterSingleton<Services.ILogger>(logService);

            MainViewModel = new MainViewModel();
            MainPage = new NavigationPage(new MainPage(_mainViewModel));
        }

        // dati della TLC (lampade) salvati nelle impostazioni
        public static TLC_DATA _TLC_DATA = new TLC_DATA();

        public static void ShowNotificationSuccess(string title, string message) => UserDialogs.Instance.Toast($"{title}: {message}");

        public static void ShowNotificationError(string title, string message) => UserDialogs.Instance.Toast($"{title}: {message}");

        public static void ShowNotificationWithTimeSpan(string title, string message, int secondi = 3) => UserDialogs.Instance.Toast($"{title}: {message}", TimeSpan.FromSeconds(secondi));

        public static Task ShowAlert(string message) => UserDialogs.Instance.AlertAsync(message);

        public static Task ShowAlert(string title, string message) => UserDialogs.Instance.AlertAsync(message, title);

        /// <summary>
        /// Nothing is saved or reset on sleep or resume, so the shared flags and counters keep the
        /// values they held.
        /// </summary>
        protected override void OnSleep()
        {
            
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        #region Static members
        /// <summary>
        /// These private fields have the same names as the Configurazioni members written by the
        /// setters above. Because those setters target Configurazioni, assigning App.comeFromTPage
        /// leaves this field at false.
        /// </summary>
        private static bool _comeFromTPage = false;

        // LINGUA PRESCELTA
        private static string _linguaApp = "x";

        // file caricato tramite picker
        private static bool _caricatoFileManuale = false;

        /// <summary>
        /// A public static list with no initializer, so it is null until some caller assigns a list
        /// to it.
        /// </summary>
        public static List<string> IP;

        // variabili condivise fra HomePage e BackgroundService
        // (NON CAMBIARE NOME)
        private static int _secondiNonUtilizzati = 0;
        private static int _cicleNumber = 0;
        private static int _stepNumber = 0;
        private static bool _stepFinito = false;
        // count: è solo per info
        private static int __secondiResidui = 0;
        private static bool _premutoStop = false;
        
        // STATIC LIVE CHANGES: WRITE/READ XML FILE CONFIG

        // è il contenuto del file che devo scrivere
        private static string _contenutoFile;
        // è il file di configurazione
        private static XmlDocument _fileXmlNodes = new XmlDocument();
        
        // utilizzata per effettuare la verifica/recupero del nome del dispositivo sfruttando il DNS
        private static bool _verificaDNS = false;
        // indica qual'è il file di connessione da verificare
        private static string _indirizzoConnessione;

        // booleana utilizzata dal Service per attendere la fine della scrittura del file
        private static bool _fileScritto = false;
        // booleana utilizzata dalla pagina per attendere la fine dell'aggiornamento
        private static bool _fileAggiornato = false;

        #region connessione
        // per scrivere sulla console cosa è andato male nella connessione
        private static int __aMessage = 99;
        private static string __msgFromServer;
        #endregion

        #region Per inviare via mail numero seriale, impronta, faccia
        // STATIC LIVE CHANGES
        // configurazione dall'avvio dell'App

        // configurazione delle porte
        // e identificativo per la registrazione
        private static Configuration _configurazione;

        // dispositivo per far effettuare  scatto
        // x controllo reale del segnale
        private static Dispositivo _myDispositivo;
        #endregion

        // entratoMessage
        private static bool __entratoChatMessage = false;

        #endregion
    }
}
