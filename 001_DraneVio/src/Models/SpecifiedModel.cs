/*
 * Groups three bindable models as nested classes: a list row, a detail-screen button with up to
 * three integer timings, and a device detail page holding pairing data, button styling and the
 * commands for its left, right and stop buttons. Most properties have a public setter and a
 * private getter, so other code can assign them but cannot read them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DraneVio.Models
{
    /// <summary>
    /// Has no members of its own and only scopes the three nested models.
    /// </summary>
    public class SpecifiedModel
    {
        /// <summary>
        /// Row data for a list: name, detail, two images, specifications, text and cell colours,
        /// two visibility flags, an item value and an enable flag for the panel.
        /// </summary>
        public class ListModel : INotifyPropertyChanged
        {
            #region Backing field
            private string _name;
            private string _detail;
            private ImageSource _image;
            private ImageSource _imgLoginItems;
            private string _specifiche;
            private bool _visibilitàBoxView;
            private bool _visibilitàItemsNumber;
            private string _valueItems;
            private bool _abilitaPannello;
            #endregion

            #region Proprietà
            /// <summary>
            /// With a private getter, outside code can set coloreTesto but cannot read it back; the
            /// same holds for every member marked private get.
            /// </summary>
            public Color coloreTesto { set; private get; }
            public string Name { set; get; }
            public string Detail { set; get; }
            public ImageSource Image { set; private get; }
            public ImageSource ImgLoginItems { set; get; }
            public string Specifiche { set; get; }
            public Color SfondoCellaGriglia { set; private get; }
            /// <summary>
            /// Both visibility flags are bool and start false until a caller sets them.
            /// </summary>
            public bool VisibilitàBoxView { set; private get; }
            public bool VisibilitàItemsNumber { set; private get; }
            public string ValueItems { set; private get; }
            public bool abilitaPannello { set; get; }
            #endregion

            #region INotify implementation
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Reports the caller's member name through CallerMemberName, as in Comando.
            /// </summary>
            private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion
        }

        /// <summary>
        /// Data for a detail-screen button: text and image, a repetition label, labels and integer
        /// values for three timings, the save-settings text and visibility flags for the second and
        /// third timing.
        /// </summary>
        public class DetailButton : INotifyPropertyChanged
        {
            #region Backing field
            private string _testo;
            private ImageSource _image;
            private bool _seT3Ripetizioni;
            private string _etichettaRipetizioni;
            private string _etichettaT1;
            private string _etichettaT2;
            private string _etichettaT3;
            private string _textSalvaImpostazioni;
            private int t1;
            private int t2;
            private int t3;
            private bool _visibilitàT2;
            private bool _visibilitàT3;
            #endregion

            #region Proprietà
            public string Testo { set; private get; }
            public ImageSource Image { set; private get; }
            public bool seT3Ripetizioni { set; private get; }
            public string EtichettaRipetizioni { set; private get; }
            public string EtichettaT1 { set; private get; }
            public string EtichettaT2 { set; private get; }
            public string EtichettaT3 { set; private get; }
            public string textSalvaImpostazioni { set; private get; }
            /// <summary>
            /// T1, T2 and T3 default to 0, and no range is enforced, so zero or negative values are
            /// stored as given.
            /// </summary>
            public int T1 { set; private get; }
            public int T2 { set; private get; }
            public int T3 { set; private get; }
            /// <summary>
            /// Only the second and third timings have visibility flags; both start false.
            /// </summary>
            public bool visibilitàT2 { set; private get; }
            public bool visibilitàT3 { set; private get; }
            #endregion

            #region INotify implementation
            public event PropertyChangedEventHandler PropertyChanged;
            private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion
        }

        /// <summary>
        /// Data for a device detail page: names, detail sections, an icon as Base64 text, pairing
        /// fields, an instruction, the colours, borders and visibility of a left and a right
        /// button, the commands those buttons and a stop button send, and the device.
        /// </summary>
        public class DetailModel : INotifyPropertyChanged
        {
            #region Backing field
            private string _name;
            private string _nameDevice;
            private List<Tuple<string, Dictionary<string, string>>> _detail;
            private string _base64Icona;
            private string _specifiche;
            private bool _lblIPPairing;
            private string _ifPair;
            private string _iPPairing;
            private ImageSource _imageLetto;
            private string _istruzione;
            private string _nameBtnDx;
            private string _nameBtnSx;
            private double _borderWidthBtnSx;
            private double _borderWidthBtnDx;
            private bool _visibilitàBtnDx;
            private bool _visibilitàBtnSx;
            private Comando _comandoBtnSx;
            private Comando _comandoBtnDx;
            private Comando _comandoBtnStop;
            private Dispositivo _dispositivo;
            #endregion

            #region Proprietà
            public string Name { set; private get; }
            public string nameDevice { set; private get; }
            /// <summary>
            /// Each entry pairs a string with a string-to-string dictionary; entries keep list
            /// order and nothing stops two of them from sharing the same first string.
            /// </summary>
            public List<Tuple<string, Dictionary<string, string>>> Detail { set; private get; }
            /// <summary>
            /// The icon is kept as Base64 text; nothing here decodes it into an image.
            /// </summary>
            public string Base64Icona { set; private get; }
            public string Specifiche { set; private get; }
            /// <summary>
            /// lblIPPairing is a bool flag, while the pairing address itself is the string
            /// IPPairing.
            /// </summary>
            public bool lblIPPairing { set; private get; }
            public Color coloreMsg { set; private get; }
            public string ifPair { set; private get; }
            public string IPPairing { set; private get; }
            public ImageSource ImageLetto { set; private get; }
            public string Istruzione { set; private get; }
            public string NameBtnDx { set; private get; }
            public string NameBtnSx { set; private get; }
            public Color BorderColorBtnSx { set; private get; }
            public Color BorderColorBtnDx { set; private get; }
            /// <summary>
            /// Border widths are doubles that default to 0 until set.
            /// </summary>
            public double BorderWidthBtnSx { set; private get; }
            public double BorderWidthBtnDx { set; private get; }
            public bool VisibilitàBtnDx { set; private get; }
            public bool VisibilitàBtnSx { set; private get; }
            public Color ColoreBtnDx { set; private get; }
            public Color ColoreBtnSx { set; private get; }
            public Color TxtSxColor { set; private get; }
            public Color TxtDxColor { set; private get; }
            public Color BGColor { set; private get; }
            /// <summary>
            /// Comando is a class, so these hold references: changes made to an assigned Comando
            /// object show through the button that holds it.
            /// </summary>
            public Comando ComandoBtnSx { set; private get; }
            public Comando ComandoBtnDx { set; private get; }
            public Comando ComandoBtnStop { set; private get; }
            public Dispositivo Dispositivo { set; private get; }
            public string Nome { get; set; }
            public string Valore { get; set; }
            #endregion

            #region INotify implementation
            public event PropertyChangedEventHandler PropertyChanged;
            private void NotifyPropertyChanged([CallerMemberName]string propertyName = "")
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            #endregion
        }
    }
}
