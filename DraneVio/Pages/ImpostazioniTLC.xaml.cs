/*
 * Settings page for the unit's ASCII dimming values. The max-dim field is checked for blank text
 * both while the user types and on save. Saving copies the max, min and sleep values into the
 * app-wide App._TLC_DATA.LampAscii, then passes the whole App._TLC_DATA to a new CTLC encoder
 * through its reduced-command or full-command setter, depending on the use-code-name switch.
 * Errors are logged through the class logger and are not propagated.
 */
using static DraneVio.Models.SpecifiedModel;
using DraneVio.ViewModels;
using DraneVio.Services.RestService;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Codificatore;
using Acr.UserDialogs;

namespace DraneVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImpostazioniTLC : ContentPage
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Write-only: assigning a collection replaces the list view's items directly, without
        /// going through the binding context.
        /// </summary>
        public ObservableCollection<DetailButton> ElencoBottoni { set => this.lvElenco.ItemsSource = value; }

        #region "COSTRUTTORI"
        public ImpostazioniTLC()
        {
            try
            {                    
                 InitializeComponent();

                this.BindingContext = new ImpostazioniTLCviewModel(); 
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        /// <summary>
        /// The parameterless constructor creates its own ImpostazioniTLCviewModel, but this one
        /// binds to the model the caller supplies. A failure in either constructor is only logged,
        /// which leaves the page partly built.
        /// </summary>
        public ImpostazioniTLC(ListPageButtonsModel _BindingContext)
        {
            try
            {
                InitializeComponent();

                this.BindingContext = _BindingContext;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }
        #endregion

        #region "EVENTI DI CONTROLLO FORM"     
        /// <summary>
        /// Only the entry whose StyleId is entryMaxDimAscii is handled; it shows the error icon
        /// while its text is blank, and any other entry falls through the switch untouched. A
        /// sender that is not an Entry makes entry null, and the resulting exception is caught and
        /// logged.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Entry entry = sender as Entry;
                string valorizzazione_entry = entry.Text;

                switch (entry.StyleId)
                {
                    case "entryMaxDimAscii":
                        if (string.IsNullOrWhiteSpace(valorizzazione_entry))
                        {
                            this.imgEntryMaxDimAscii.IsVisible = true;
                            this.imgEntryMaxDimAscii.Source = "ic_error.png";
                        }
                        else
                        {
                            this.imgEntryMaxDimAscii.IsVisible = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
            }
        }

        #endregion

        #region "EVENTI BUTTON_CLICKED"
        public void SaveNewData(object sender, EventArgs e)
        {
            bool isEmpty = false;
            string particle = string.Empty;

            try
            {
                // Only the max field is checked for blank text; the min and sleep values reach
                // Convert.ToInt32 unchecked.
                if (string.IsNullOrWhiteSpace(entryMaxDimAscii.Text))
                {
                    this.imgEntryMaxDimAscii.IsVisible = true;
                    this.imgEntryMaxDimAscii.Source = "ic_error.png";
                    isEmpty = true;
                }
                else
                {
                    this.imgEntryMaxDimAscii.IsVisible = false;
                }


                if (isEmpty)
                    App.ShowNotificationError("Dati non validi", $"Riempire correttamente tutti i campi evidenziati in rosso!");
                else
                {
                    /// Operation
                    // Convert.ToInt32 throws FormatException on text such as "12a" or an empty
                    // string. All three are converted before any is stored, so a bad min or sleep
                    // value leaves the saved values as they were while the catch reports the failure.
                    int max = Convert.ToInt32(entryMaxDimAscii.Text), min = Convert.ToInt32(entryMinDimAscii.Text), sleep = Convert.ToInt32(entrySleepDimAscii.Text);
                    App._TLC_DATA.LampAscii.MaxDimAscii = max;
                    App._TLC_DATA.LampAscii.MinDimAscii = min;
                    App._TLC_DATA.LampAscii.SleepDimAscii = sleep;

                    //Refresh Codificatore object
                    var _codificatore = new CTLC();

                    // particle is the empty string at this point, so both branches make the call
                    // without a particle. "TLC" and null lead to that same call, and only another
                    // value is passed on as the second argument.
                    if (switchUseCodeName.IsToggled)
                    {
                        switch (particle)
                        {
                            case "TLC": _codificatore.OnSET_ComandiRidotti_TLC_VPN(App._TLC_DATA); break;

                            case "":
                            case null:
                                _codificatore.OnSET_ComandiRidotti_TLC_VPN(App._TLC_DATA);
                                break;

                            default:
                                _codificatore.OnSET_ComandiRidotti_TLC_VPN(App._TLC_DATA, particle);
                                break;
                        }
                    }
                    else
                    {
                        switch (particle)
                        {
                            case "TLC": _codificatore.OnSET_Comandi_TLC_VPN(App._TLC_DATA); break;

                            case "":
                            case null:
                                _codificatore.OnSET_Comandi_TLC_VPN(App._TLC_DATA);
                                break;

                            default :
                                _codificatore.OnSET_Comandi_TLC_VPN(App._TLC_DATA, particle);
                                    break;
                        }

                        // This is requested only in the full-command branch, not after the reduced
                        // commands.
                        _codificatore.OnGET_ComandoTestoCodificato("TLC");

                    }

                    App.ShowNotificationSuccess("Operazione completata", "Salvataggio avvenuto con successo!");

                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                // The exception message is shown in a notification, with 4 passed as the time span
                // argument.
                App.ShowNotificationWithTimeSpan("Operazione fallita", ex.Message, 4);
            }
        }

        #endregion

        #region "FINE CLASSE"
        #endregion
    }
}
