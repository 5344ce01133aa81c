/*
 * Holds the connection settings: server host name, LAN IP, and the configuration, voice, string
 * and main ports, each kept in a private string field behind a get-only property, whether the
 * server status query is enabled, and the SMTP host, port and SSL flag. There is also a set-only
 * unique identifier. The constructor reads them from the settings file in the app's internal
 * directory, and creates that file with the defaults when it is missing.
 */
using System.IO;
using DraneVio.Services;
using Xamarin.Forms;

namespace DraneVio
{
    /// <summary>
    /// This class retrieve from file or auto create all the information needed to login in the system
    /// </summary>
    public class ConfigUtility
    {
        #region Variables

        /// <summary>
        /// Path della folder in cui ci saranno i file
        /// </summary>
        private readonly string percorsoCartella;

        /// <summary>
        /// doc, root and percorsoCartella are readonly, so only the constructor assigns them.
        /// </summary>
        private readonly System.Xml.XmlDocument doc;
        private readonly System.Xml.XmlElement root;

        // fa riferimento al nome del dispositivo
        private string _HostNameDelServer;

        // indirizzo LAN (serverAddress) del computer
        private string _IP;

        // TCP, Reverse Telnet, Crediale & Comandi custom
        // per verifica connessione
        private string _PortaConfig;

        // PORTA SOCKET ONLY VOICE
        private string _PortaVoice;

        // PORTA TCP STRINGHE
        private string _PortaString;

        // PORTA SOCKET IMMAGINI
        // (ancora non implementata)
        private string _PortaMain;

        /// <summary>
        /// Only the UniqueIdentifier setter writes this field. With no getter, the value cannot be
        /// read back through this class.
        /// </summary>
        private string _UniqueIdentifier;

        #endregion Variables

        /// <summary>
        /// Start this system, retrieve all the config Stirng
        /// </summary>
        public ConfigUtility()
        {
            percorsoCartella = DependencyService.Get<IFileHelper>().GetInternalDirectory();
            string percorso = Path.Combine(percorsoCartella, NomeFileImpostazioni);
            doc = new System.Xml.XmlDocument();
            if (File.Exists(percorso))
            {
                doc.Load(percorso);
            }
            else
            {
                doc.LoadXml(ImpostazioniPredefinite);
                doc.Save(percorso);
            }
            root = doc.DocumentElement;

            _HostNameDelServer = root["HostNameDelServer"].InnerText;
            _IP = root["IP"].InnerText;
            _PortaConfig = root["PortaConfig"].InnerText;
            _PortaVoice = root["PortaVoice"].InnerText;
            _PortaString = root["PortaString"].InnerText;
            _PortaMain = root["PortaMain"].InnerText;
        }

        public const string NomeFileImpostazioni = "Impostazioni.xml";

        private const string ImpostazioniPredefinite =
            "<Impostazioni><HostNameDelServer>root</HostNameDelServer><IP>203.0.113.99</IP>" +
            "<PortaConfig>80</PortaConfig><PortaVoice>102</PortaVoice><PortaString>101</PortaString><PortaMain>103</PortaMain>" +
            "<StatusServerAbilitato>true</StatusServerAbilitato>" +
            "<SmtpHost>localhost</SmtpHost><SmtpPort>25</SmtpPort><SmtpSsl>false</SmtpSsl></Impostazioni>";

        /// <summary>
        /// True when the settings enable the query of the controller's status
        /// </summary>
        public bool connessioneVersoIlServerStatusIsEnabled() => bool.Parse(root["StatusServerAbilitato"].InnerText);

        public string SmtpHost { get => root["SmtpHost"].InnerText; }

        public int SmtpPort { get => int.Parse(root["SmtpPort"].InnerText); }

        public bool SmtpSsl { get => bool.Parse(root["SmtpSsl"].InnerText); }

        #region variabili GET/SET

        /// <summary>
        /// Returns the hostname of the Server<br /> e.g.: [root]
        /// </summary>
        public string HostNameDelServer { get => _HostNameDelServer; }

        /// <summary>
        /// Returns the LAN IP Address<br /> e.g.: [2]
        /// </summary>
        public string IP { get => _IP; }

        /// <summary>
        /// Returns the Configuration port<br /> e.g.: [100] CONFIG/SCAN
        /// </summary>
        public string PortaConfig { get => _PortaConfig; }

        /// <summary>
        /// Returns the Voice port
        /// </summary>
        public string PortaVoice { get => _PortaVoice; }

        /// <summary>
        /// Returns the Text port<br /> e.g.: [101]
        /// </summary>
        public string PortaString { get => _PortaString; }

        public string PortaMain { get => _PortaMain; }

        /// <summary>
        /// Gets or sets the unique device identifier<br /> [5]  
        /// </summary>
        public string UniqueIdentifier
        { set => _UniqueIdentifier = value; }

        #endregion variabili GET/SET
    }
}
