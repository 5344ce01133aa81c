/*
 * TLC command encoder: builds the command text from the TLC data, with short codes (reduced) or
 * with the value names (full), prefixed by the particle when one is given, and returns that text
 * encrypted by Enigma with the particle as passphrase, in Base64.
 */
using System.IO;
using System.Text;

namespace Codificatore
{
    public class CTLC
    {
        private string _ComandoTesto = "";

        public string OnSET_ComandiRidotti_TLC_VPN(TLC_DATA dati, string particle = null)
        {
            return Comando(particle, "MX=" + dati.LampAscii.MaxDimAscii, "MN=" + dati.LampAscii.MinDimAscii, "SL=" + dati.LampAscii.SleepDimAscii);
        }

        public string OnSET_Comandi_TLC_VPN(TLC_DATA dati, string particle = null)
        {
            return Comando(particle, "MaxDimAscii=" + dati.LampAscii.MaxDimAscii, "MinDimAscii=" + dati.LampAscii.MinDimAscii, "SleepDimAscii=" + dati.LampAscii.SleepDimAscii);
        }

        private string Comando(string particle, params string[] valori)
        {
            _ComandoTesto = (string.IsNullOrEmpty(particle) ? "" : particle + ";") + string.Join(";", valori);
            return _ComandoTesto;
        }

        public string OnGET_ComandoTestoCodificato(string particle)
        {
            string chiaro = Path.GetTempFileName();
            string cifrato = Path.GetTempFileName();
            try
            {
                File.WriteAllText(chiaro, _ComandoTesto, Encoding.ASCII);
                new Enigma(particle).Cripta(chiaro, cifrato);
                return System.Convert.ToBase64String(File.ReadAllBytes(cifrato));
            }
            finally
            {
                File.Delete(chiaro);
                File.Delete(cifrato);
            }
        }
    }
}
