/*
 * Sends a remote-control button's command to the controller and restores the buttons' visibility.
 */
using DraneVio.Models;
using DraneVio.Services;

namespace DraneVio.ViewModels
{
    public class DispositiviViewModel : BaseViewModel
    {
        bool _pulsantiVisibili;
        public bool PulsantiVisibili
        {
            get => _pulsantiVisibili;
            set
            {
                if (value != _pulsantiVisibili)
                {
                    _pulsantiVisibili = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Invia alla centralina (Common.init ne prepara l'indirizzo) il dispositivo e il pulsante
        /// </summary>
        public string setComando(Monitoraggio monitoraggio)
        {
            string postData = $"IdDispositivo={monitoraggio.IdDispositivo}&IdPulsante={monitoraggio.IdPulsante}";
            return NetworkUtility.DownloadString(Common.UrlCentralina, postData).Result;
        }

        public void setObservabilityStato(Monitoraggio monitoraggio)
        {
            PulsantiVisibili = true;
        }
    }
}
