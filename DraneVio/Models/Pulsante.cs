/*
 * One button of a device's remote control, as the controller's configuration XML describes it.
 * Visibile is "1" for a shown button, Abilitata 0 for a disabled one, and a nonzero Ripetizione
 * adds the success and error panels. The icon is not in the XML; a missing one shows the
 * not-found image.
 */
using System.Xml.Serialization;

namespace DraneVio.Models
{
    public class Pulsante
    {
        public int IdPulsante { get; set; }
        public int Abilitata { get; set; }
        public string Testo { get; set; }
        [XmlIgnore]
        public System.Drawing.Bitmap Icona { get; set; }
        public int Ripetizione { get; set; }
        public string Visibile { get; set; }
    }
}
