/*
 * The session state that App's write-only static properties store, shared by the whole app.
 */
using System.Collections.Generic;
using System.Xml;
using DraneVio.Models;
using Xamarin.Forms;

namespace DraneVio
{
    /// <summary>
    /// Static fields live for the whole process, so an App started again in the same process, as
    /// each test does, sees whatever the previous one left here.
    /// </summary>
    public static class Configurazioni
    {
        public static bool _comeFromTPage;
        public static List<ImageButton> _bottoniTelecomando;
        public static string _linguaApp;
        public static bool _caricatoFileManuale;
        public static int _secondiNonUtilizzati;
        public static int _cicleNumber;
        public static int _stepNumber;
        public static bool _stepFinito;
        public static int __secondiResidui;
        public static bool _premutoStop;
        public static string _contenutoFile;
        public static XmlDocument _fileXmlNodes;
        public static bool _verificaDNS;
        public static string _indirizzoConnessione;
        public static bool _fileScritto;
        public static bool _fileAggiornato;
        public static int __aMessage;
        public static string __msgFromServer;
        public static Configuration configurazione;
        /// <summary>
        /// Null until assigned; the tests read the downloaded device's buttons, id and name from
        /// here.
        /// </summary>
        public static Dispositivo myDispositivo;
        public static bool __entratoChatMessage;
    }
}
