/*
 * Holds the connection settings: server host name, LAN IP, and the configuration, voice, string
 * and main ports, each kept in a private string field behind a get-only property. There is also a
 * set-only unique identifier. The constructor assigns nothing, so right after construction every
 * getter returns null.
 */
using System.IO;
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
        private readonly string qrCodeContent;

        /// <summary>
        /// doc, root and qrCodeContent are readonly and have neither an initializer nor a
        /// constructor assignment. By the language rules they can never be assigned later, so they
        /// stay null for the object's whole lifetime.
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

        }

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
