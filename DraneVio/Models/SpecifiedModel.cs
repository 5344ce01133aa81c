/*
 * Groups three bindable models as nested classes: a list row, a detail-screen button with up to
 * three integer timings, and a device detail page holding pairing data, button styling and the
 * commands for its left, right and stop buttons. Each property keeps a backing field and raises
 * PropertyChanged when set, so views bound to it read it and see its updates.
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
            private Color _coloreTesto;
            private Color _sfondoCellaGriglia;
            #endregion

            #region Proprietà
            public Color coloreTesto { get => _coloreTesto; set { _coloreTesto = value; NotifyPropertyChanged(); } }
            public string Name { get => _name; set { _name = value; NotifyPropertyChanged(); } }
            public string Detail { get => _detail; set { _detail = value; NotifyPropertyChanged(); } }
            public ImageSource Image { get => _image; set { _image = value; NotifyPropertyChanged(); } }
            public ImageSource ImgLoginItems { get => _imgLoginItems; set { _imgLoginItems = value; NotifyPropertyChanged(); } }
            public string Specifiche { get => _specifiche; set { _specifiche = value; NotifyPropertyChanged(); } }
            public Color SfondoCellaGriglia { get => _sfondoCellaGriglia; set { _sfondoCellaGriglia = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// Both visibility flags are bool and start false until a caller sets them.
            /// </summary>
            public bool VisibilitàBoxView { get => _visibilitàBoxView; set { _visibilitàBoxView = value; NotifyPropertyChanged(); } }
            public bool VisibilitàItemsNumber { get => _visibilitàItemsNumber; set { _visibilitàItemsNumber = value; NotifyPropertyChanged(); } }
            public string ValueItems { get => _valueItems; set { _valueItems = value; NotifyPropertyChanged(); } }
            public bool abilitaPannello { get => _abilitaPannello; set { _abilitaPannello = value; NotifyPropertyChanged(); } }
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
            public string Testo { get => _testo; set { _testo = value; NotifyPropertyChanged(); } }
            public ImageSource Image { get => _image; set { _image = value; NotifyPropertyChanged(); } }
            public bool seT3Ripetizioni { get => _seT3Ripetizioni; set { _seT3Ripetizioni = value; NotifyPropertyChanged(); } }
            public string EtichettaRipetizioni { get => _etichettaRipetizioni; set { _etichettaRipetizioni = value; NotifyPropertyChanged(); } }
            public string EtichettaT1 { get => _etichettaT1; set { _etichettaT1 = value; NotifyPropertyChanged(); } }
            public string EtichettaT2 { get => _etichettaT2; set { _etichettaT2 = value; NotifyPropertyChanged(); } }
            public string EtichettaT3 { get => _etichettaT3; set { _etichettaT3 = value; NotifyPropertyChanged(); } }
            public string textSalvaImpostazioni { get => _textSalvaImpostazioni; set { _textSalvaImpostazioni = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// T1, T2 and T3 default to 0, and no range is enforced, so zero or negative values are
            /// stored as given.
            /// </summary>
            public int T1 { get => t1; set { t1 = value; NotifyPropertyChanged(); } }
            public int T2 { get => t2; set { t2 = value; NotifyPropertyChanged(); } }
            public int T3 { get => t3; set { t3 = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// Only the second and third timings have visibility flags; both start false.
            /// </summary>
            public bool visibilitàT2 { get => _visibilitàT2; set { _visibilitàT2 = value; NotifyPropertyChanged(); } }
            public bool visibilitàT3 { get => _visibilitàT3; set { _visibilitàT3 = value; NotifyPropertyChanged(); } }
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
            private Color _coloreMsg;
            private Color _borderColorBtnSx;
            private Color _borderColorBtnDx;
            private Color _coloreBtnDx;
            private Color _coloreBtnSx;
            private Color _txtSxColor;
            private Color _txtDxColor;
            private Color _bgColor;
            private string _nome;
            private string _valore;
            #endregion

            #region Proprietà
            public string Name { get => _name; set { _name = value; NotifyPropertyChanged(); } }
            public string nameDevice { get => _nameDevice; set { _nameDevice = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// Each entry pairs a string with a string-to-string dictionary; entries keep list
            /// order and nothing stops two of them from sharing the same first string.
            /// </summary>
            public List<Tuple<string, Dictionary<string, string>>> Detail { get => _detail; set { _detail = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// The icon is kept as Base64 text; nothing here decodes it into an image.
            /// </summary>
            public string Base64Icona { get => _base64Icona; set { _base64Icona = value; NotifyPropertyChanged(); } }
            public string Specifiche { get => _specifiche; set { _specifiche = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// lblIPPairing is a bool flag, while the pairing address itself is the string
            /// IPPairing.
            /// </summary>
            public bool lblIPPairing { get => _lblIPPairing; set { _lblIPPairing = value; NotifyPropertyChanged(); } }
            public Color coloreMsg { get => _coloreMsg; set { _coloreMsg = value; NotifyPropertyChanged(); } }
            public string ifPair { get => _ifPair; set { _ifPair = value; NotifyPropertyChanged(); } }
            public string IPPairing { get => _iPPairing; set { _iPPairing = value; NotifyPropertyChanged(); } }
            public ImageSource ImageLetto { get => _imageLetto; set { _imageLetto = value; NotifyPropertyChanged(); } }
            public string Istruzione { get => _istruzione; set { _istruzione = value; NotifyPropertyChanged(); } }
            public string NameBtnDx { get => _nameBtnDx; set { _nameBtnDx = value; NotifyPropertyChanged(); } }
            public string NameBtnSx { get => _nameBtnSx; set { _nameBtnSx = value; NotifyPropertyChanged(); } }
            public Color BorderColorBtnSx { get => _borderColorBtnSx; set { _borderColorBtnSx = value; NotifyPropertyChanged(); } }
            public Color BorderColorBtnDx { get => _borderColorBtnDx; set { _borderColorBtnDx = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// Border widths are doubles that default to 0 until set.
            /// </summary>
            public double BorderWidthBtnSx { get => _borderWidthBtnSx; set { _borderWidthBtnSx = value; NotifyPropertyChanged(); } }
            public double BorderWidthBtnDx { get => _borderWidthBtnDx; set { _borderWidthBtnDx = value; NotifyPropertyChanged(); } }
            public bool VisibilitàBtnDx { get => _visibilitàBtnDx; set { _visibilitàBtnDx = value; NotifyPropertyChanged(); } }
            public bool VisibilitàBtnSx { get => _visibilitàBtnSx; set { _visibilitàBtnSx = value; NotifyPropertyChanged(); } }
            public Color ColoreBtnDx { get => _coloreBtnDx; set { _coloreBtnDx = value; NotifyPropertyChanged(); } }
            public Color ColoreBtnSx { get => _coloreBtnSx; set { _coloreBtnSx = value; NotifyPropertyChanged(); } }
            public Color TxtSxColor { get => _txtSxColor; set { _txtSxColor = value; NotifyPropertyChanged(); } }
            public Color TxtDxColor { get => _txtDxColor; set { _txtDxColor = value; NotifyPropertyChanged(); } }
            public Color BGColor { get => _bgColor; set { _bgColor = value; NotifyPropertyChanged(); } }
            /// <summary>
            /// Comando is a class, so these hold references: changes made to an assigned Comando
            /// object show through the button that holds it.
            /// </summary>
            public Comando ComandoBtnSx { get => _comandoBtnSx; set { _comandoBtnSx = value; NotifyPropertyChanged(); } }
            public Comando ComandoBtnDx { get => _comandoBtnDx; set { _comandoBtnDx = value; NotifyPropertyChanged(); } }
            public Comando ComandoBtnStop { get => _comandoBtnStop; set { _comandoBtnStop = value; NotifyPropertyChanged(); } }
            public Dispositivo Dispositivo { get => _dispositivo; set { _dispositivo = value; NotifyPropertyChanged(); } }
            public string Nome { get => _nome; set { _nome = value; NotifyPropertyChanged(); } }
            public string Valore { get => _valore; set { _valore = value; NotifyPropertyChanged(); } }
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
