/*
 * Models one device within an area: network addresses, a pairing value, display tile size and icon
 * orientation, protocol, login credentials, commands and per-page labels. Each of these properties
 * reads and writes its value directly in a private field. XmlSerializer fills them, with the device
 * id and its remote-control buttons, from the controller's configuration XML.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DraneVio.Models
{
    public class Dispositivo : INotifyPropertyChanged
    {
        string movimentazione;
        string _codiceStop;
        string indirizzoDNS;
        string _indirizzoIP;
        string indirizzoMAC;
        int pairDevice;
        string nome;
        string icona;
        string rendering;
        int hTileDimension;
        int vTileDimension;
        string orientamentoIcona;
        string ambito;
        string _default;
        string complementoOggetto;
        string alias;
        string complementoSpecificazione;
        string tipologia;
        string funzionamento;
        string username;
        string password;
        string protocollo;

        List<Comando> comandi;
        List<EtichettePerPagina> etichette;

        public string Movimentazione { get => movimentazione; set => movimentazione = value; }
        /// <summary>
        /// The codiceStop property uses a lowercase name, while its field takes an underscore
        /// prefix.
        /// </summary>
        public string codiceStop { get => _codiceStop; set => _codiceStop = value; }
        public string IndirizzoDNS { get => indirizzoDNS; set => indirizzoDNS = value; }
        public string IndirizzoIP { get => _indirizzoIP; set => _indirizzoIP = value; }
        public string IndirizzoMAC { get => indirizzoMAC; set => indirizzoMAC = value; }
        public int PairDevice { get => pairDevice; set => pairDevice = value; }
        /// <summary>
        /// The Name property writes to the field nome.
        /// </summary>
        public string Name { get => nome; set => nome = value; }
        public string Icona { get => icona; set => icona = value; }
        public string Rendering { get => rendering; set => rendering = value; }
        /// <summary>
        /// HDimension and VDimension store the horizontal and vertical tile dimensions.
        /// </summary>
        public int HDimension { get => hTileDimension; set => hTileDimension = value; }
        public int VDimension { get => vTileDimension; set => vTileDimension = value; }
        public string Orientation { get => orientamentoIcona; set => orientamentoIcona = value; }

        /// <summary>
        /// This property is a string that shares its name with the Ambito class, so inside this
        /// class the bare name refers to the property and the type must be written as
        /// DraneVio.Models.Ambito.
        /// </summary>
        public string Ambito { get => ambito; set => ambito = value; }

        /// <summary>
        /// The field is named _default because default is a C# keyword, whereas the property name
        /// Default is not.
        /// </summary>
        public string Default { get => _default; set => _default = value; }

        public string ComplementoOggetto { get => complementoOggetto; set => complementoOggetto = value; }
        public string Alias { get => alias; set => alias = value; }
        public string ComplementoDiSpecificazione { get => complementoSpecificazione; set => complementoSpecificazione = value; }
        public string Tipologia { get => tipologia; set => tipologia = value; }
        public string Funzionamento { get => funzionamento; set => funzionamento = value; }
        public string Username { get => username; set => username = value; }
        public string Password { get => password; set => password = value; }
        public string Protocollo { get => protocollo; set => protocollo = value; }
        /// <summary>
        /// These list setters store the reference they are given, so later changes made through
        /// that list show up here as well.
        /// </summary>
        public List<Comando> Comandi { get => comandi; set => comandi = value; }
        public List<EtichettePerPagina> Etichette { get => etichette; set => etichette = value; }

        public int IdDispositivo { get; set; }
        [System.Xml.Serialization.XmlElement("Pulsante")]
        public List<Pulsante> Pulsante { get; set; } = new List<Pulsante>();

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Passes the calling member's name, supplied by CallerMemberName, to PropertyChanged.
        /// </summary>
        void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        => PropertyChanged(this, new PropertyChangedEventArgs(propertyName));



    }
}
