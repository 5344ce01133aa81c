/*
 * The TLC unit's data that the app keeps in App._TLC_DATA: the lamp dimming values in ASCII steps.
 * The lighting data counts as set once all three lamp values have been saved.
 */
using System.IO;
using System.Xml.Serialization;

namespace Codificatore
{
    public class TLC_DATA
    {
        public LampAscii LampAscii { get; set; } = new LampAscii();

        [XmlIgnore]
        public bool isLightningDataSet => LampAscii.MaxDimAscii.HasValue && LampAscii.MinDimAscii.HasValue && LampAscii.SleepDimAscii.HasValue;

        /// <summary>
        /// Salva i dati come file XML (nome) nella cartella temporanea e ne restituisce il testo
        /// </summary>
        public string toXML(string nome)
        {
            string percorso = Path.Combine(Path.GetTempPath(), nome);
            using (var writer = new StreamWriter(percorso))
            {
                new XmlSerializer(typeof(TLC_DATA)).Serialize(writer, this);
            }
            return File.ReadAllText(percorso);
        }
    }

    public class LampAscii
    {
        public int? MaxDimAscii { get; set; }
        public int? MinDimAscii { get; set; }
        public int? SleepDimAscii { get; set; }
    }
}
