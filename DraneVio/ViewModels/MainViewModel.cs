/*
 * Holds the bindable state of the main, configuration and file-selection screens and runs the
 * checks that decide whether commands can be used. Most properties keep a backing field and raise
 * PropertyChanged through OnPropertyChanged only when a new value differs from the stored one, so
 * views bound to them refresh on real changes. LoadConfiguration shows a warning, refreshes the
 * WiFi network name when internet access is reported, and either queries the controller status or
 * switches commands off. GetConfiguration downloads the controller's configuration over HTTP and
 * its completion handler reads it into the app's device and puts the response, or a fixed error
 * text, into Notification on the UI thread. OpenManualCommandPage
 * replaces the app's root page with a manual-commands page built from a label's text.
 */
using MvvmHelpers;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Net;
using Xamarin.Forms;
using System.Windows.Input;
using DraneVio.Services;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Essentials;
using NetworkAccess = Xamarin.Essentials.NetworkAccess;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using System.Xml.Serialization;
using DraneVio.Models;
using System.IO;
using System.ComponentModel;
using DraneVio.Pages;



namespace DraneVio.ViewModels
{
    public partial class MainViewModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// CallerMemberName fills name with the calling property's name, so setters call this with no
    /// argument; when nothing is subscribed, the null-conditional call skips the invoke.
    /// </summary>
    public void OnPropertyChanged([CallerMemberName] string name = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    #region Parametri Pagina MainPage

    private ICommand _cancel;
    public ICommand CancelCommand
    {
        get => _cancel;
        set { _cancel = value; }
    }

    /// <summary>
    /// Public so the creator can supply it; LoadConfiguration writes its debug messages through it.
    /// </summary>
    public ILogger logger;

    ChatService SRService;

    /// <summary>
    /// Reset to false and logged by LoadConfiguration before the controller status is queried.
    /// </summary>
    bool StatusServerDravonix;

    /// <summary>
    /// Consulted in LoadConfiguration to decide whether the server status query runs at all.
    /// </summary>
    ConfigUtility config;



    public MainViewModel()
    {
        config = new ConfigUtility();
        logger = DependencyService.Get<ILogger>();

        getConfigurationCommand = new Command(GetConfiguration);
        goToManualCommandsPage = new Command(OpenManualCommandPage);
        sendAsyncManualCommand = new Command(DoSendAsyncManualCommand);
        GoToSettingsPage = new Command(async () => await App.Current.MainPage.Navigation.PushAsync(new ImpostazioniTLC()));
        InviaFileLog = new Command(async () => await App.Current.MainPage.Navigation.PushAsync(new MailPage()));
        downloadXml = new Command(async () => await App.Current.MainPage.Navigation.PushAsync(new DownloadXmlFromSite()));

        LoadConfiguration();
    }

    public Color myColor{ set { OnPropertyChanged(); } }

    String _nameFile;
    /// <summary>
    /// String != compares text, not references, so assigning "a.xml" twice raises PropertyChanged
    /// only the first time.
    /// </summary>
    public String nameFile
    {
        get => _nameFile;
        set
        {
            if (value != _nameFile)
            {
                _nameFile = value;
                OnPropertyChanged();
            }
        }
    }

    String _titleHomePage;
    public String titleHomePage
    {
        get => _titleHomePage;
        set
        {
            if (value != _titleHomePage)
            {
                _titleHomePage = value;
                OnPropertyChanged();
            }
        }
    }

    String _titleCommandsPage;
    public String titleCommandsPage
    {
        get => _titleCommandsPage;
        set
        {
            if (value != _titleCommandsPage)
            {
                _titleCommandsPage = value;
                OnPropertyChanged();
            }
        }
    }

    String _BtnSxTextAmbiti;
    public String BtnSxTextAmbiti
    {
        get => _BtnSxTextAmbiti;
        set
        {
            if (value != _BtnSxTextAmbiti)
            {
                _BtnSxTextAmbiti = value;
                OnPropertyChanged();
            }
        }
    }

    string _percorso;
    public string percorso
    {
        get => _percorso;
        set
        {
            if (value != _percorso)
            {
                _percorso = value;
                OnPropertyChanged();
            }
        }
    }

    bool _checkInternetStatus;
    /// <summary>
    /// Stores the value without raising PropertyChanged, so a bound view is not told when it
    /// changes.
    /// </summary>
    public bool checkInternetStatus
    {
        get => _checkInternetStatus;
        set
        {
            if (value != _checkInternetStatus)
            {
                _checkInternetStatus = value;

            }
        }
    }

    bool _statusDisabled;
    /// <summary>
    /// Set to false by LoadConfiguration when the phone is not on the controller's network.
    /// </summary>
    public bool statusDisabled
    {
        get => _statusDisabled;
        set
        {
            if (value != _statusDisabled)
            {
                _statusDisabled = value;
                OnPropertyChanged();
            }
        }
    }

    private ImageSource _imageSourceRemoteControl;
    public ImageSource ImageSourceRemoteControl
    {
        get => _imageSourceRemoteControl;
        set
        {
            if (value != _imageSourceRemoteControl)
            {
                _imageSourceRemoteControl = value;
                OnPropertyChanged();
            }
        }
    }

    private ImageSource _imageSourceVoiceControl;
    public ImageSource ImageSourceVoiceControl
    {
        get => _imageSourceVoiceControl;
        set
        {
            if (value != _imageSourceVoiceControl)
            {
                _imageSourceVoiceControl = value;
                OnPropertyChanged();
            }
        }
    }

    private ImageSource _imageSourceIpCameraButton;
    public ImageSource ImageSourceIpCameraButton
    {
        get => _imageSourceIpCameraButton;
        set
        {
            if (value != _imageSourceIpCameraButton)
            {
                _imageSourceIpCameraButton = value;
                OnPropertyChanged();
            }
        }
    }

    bool _imgBtnEnvirovmentPageIsEnabled;
    public bool ImgBtnEnvirovmentPageIsEnabled
    {
        get => _imgBtnEnvirovmentPageIsEnabled;
        set
        {
            if (value != _imgBtnEnvirovmentPageIsEnabled)
            {
                _imgBtnEnvirovmentPageIsEnabled = value;
                OnPropertyChanged();
            }
        }
    }

    bool _imgBtnCommandsPageIsEnabled;
    public bool ImgBtnCommandsPageIsEnabled
    {
        get => _imgBtnCommandsPageIsEnabled;
        set
        {
            if (value != _imgBtnCommandsPageIsEnabled)
            {
                _imgBtnCommandsPageIsEnabled = value;
                OnPropertyChanged();
            }
        }
    }

    Configuration configuration;
    public Configuration Configuration
    {
        get => configuration;
        set
        {
            if (value != configuration)
            {
                configuration = value;
                OnPropertyChanged();
            }
        }
    }

    #endregion

    #region Parametri Pagina ConfigPage

    public Command InviaFileLog { get; }
    public Command Reset_Command { get; }

    public Command GoToScanPage { get; }
    public Command GoToSettingsPage { get; }
    public Command downloadXml { get; }

    Command _changeColor;
    public Command changeColor
    {
        get => _changeColor;
        set
        {
            if (_changeColor != value)
            {
                _changeColor = value;
                OnPropertyChanged();
            }
        }
    }
    public Command cambiaColoreBottone { get; }

    public Command FoundIPAddress { get; }

    /// <summary>
    /// Readonly, so it can only be set in a constructor; the property below only exposes it.
    /// </summary>
    readonly Xamarin.Forms.Command goToManualCommandsPage;

    public Command GoToManualCommandsPage
    {
        get { return goToManualCommandsPage; }
    }
    /// <summary>
    /// Expects the command parameter to be a Label; its Text becomes the argument of the new
    /// ManualCommandsPage.
    /// </summary>
    async void OpenManualCommandPage(object state)
    {
        var label = state as Label;

        string valore = label.Text;

        // Page replacement is queued on the main thread, where Xamarin.Forms requires UI changes
        // to happen.
        Device.BeginInvokeOnMainThread(() =>
        {
            // An empty label text leaves the current page in place.
            if (valore != "")
            {
                // Assigning MainPage discards the current navigation stack and starts a new one
                // rooted at the manual-commands page.
                App.Current.MainPage = new NavigationPage(new ManualCommandsPage(valore));
            }

        });
    }


    String _configPageTitle;
    public String ConfigPageTitle
    {
        get => _configPageTitle;
        set
        {
            if (value != _configPageTitle)
            {
                _configPageTitle = value;
                OnPropertyChanged();
            }
        }
    }

    bool _activityRunning;
    /// <summary>
    /// Raises a change only on a real transition, so a bound activity indicator is updated once per
    /// start or stop.
    /// </summary>
    public bool ActivityRunning
    {
        get => _activityRunning;
        set
        {
            if (value != _activityRunning)
            {
                _activityRunning = value;
                OnPropertyChanged();

            }
        }
    }

    ImageSource _imageSourceBtnScan;
    public ImageSource ImageSourceBtnScan
    {
        get => _imageSourceBtnScan;
        set
        {
            if (value != _imageSourceBtnScan)
            {
                _imageSourceBtnScan = value;
                OnPropertyChanged();
            }
        }
    }

    ImageSource _imageSourceBtnConfigura;
    public ImageSource ImageSourceBtnConfigura
    {
        get => _imageSourceBtnConfigura;
        set
        {
            if (value != _imageSourceBtnConfigura)
            {
                _imageSourceBtnConfigura = value;
                OnPropertyChanged();
            }
        }
    }

    bool _imageButtonConfiguraIsEnabled;
    public bool ImageButtonConfiguraIsEnabled
    {
        get => _imageButtonConfiguraIsEnabled;
        set
        {
            if (value != _imageButtonConfiguraIsEnabled)
            {
                _imageButtonConfiguraIsEnabled = value;
                OnPropertyChanged();
            }
        }
    }

    #endregion

    #region Parametri selezione File Configurazione

    ImageSource _imageSelectFile;
    public ImageSource imageSelectFile
    {
        get => _imageSelectFile;
        set
        {
            if (value != _imageSelectFile)
            {
                _imageSelectFile = value;
                OnPropertyChanged();
            }
        }
    }

    string _xMLconfiguration;
    /// <summary>
    /// Holds configuration text as a string; like the other setters it notifies only when the text
    /// changes.
    /// </summary>
    public string XMLconfiguration
    {
        get => _xMLconfiguration;
        set
        {
            if (value != _xMLconfiguration)
            {
                _xMLconfiguration = value;
                OnPropertyChanged();
            }
        }
    }

    String _lblFile;
    public String lblFile
    {
        get => _lblFile;
        set
        {
            if (value != _lblFile)
            {
                _lblFile = value;
                OnPropertyChanged();
            }
        }
    }

    public Command OpenScannerCommand { get; }

    public Command GetConfigurationFromFile { get; }

    readonly Xamarin.Forms.Command getConfigurationCommand;

    public Command GetConfigurationCommand
    {
        get { return getConfigurationCommand; }
    }

    /// <summary>
    /// The handler is attached before DownloadStringAsync starts, so the completion is reported to
    /// it; the call returns at once and the result arrives later in
    /// webclient_DownloadStringCompleted. The controller's address comes from the settings. The
    /// state argument is not used.
    /// </summary>
    async void GetConfiguration(object state)
    {
        string http = $"http://{config.IP}:{config.PortaConfig}/";
        var webclient = new WebClient();
        webclient.DownloadStringCompleted += webclient_DownloadStringCompleted;
        webclient.DownloadStringAsync(new Uri(http));
    }

    string HttpResult;

    /// <summary>
    /// Reading e.Result throws when the download failed or was cancelled, which sends control to
    /// the catch block instead of the success path.
    /// </summary>
    void webclient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
    {
        try
        {
            // Keeps the raw body of the last successful download.
            HttpResult = e.Result;

            // The body is the controller's device description; a body that is not one is a wrong answer.
            App.dispositivo = (Dispositivo)new XmlSerializer(typeof(Dispositivo)).Deserialize(new StringReader(HttpResult));


            // Notification is assigned on the main thread so its PropertyChanged reaches bound
            // views on the UI thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                Notification = HttpResult;
            });
        }
        catch (Exception ex)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                // Any failure shows the same fixed text, so the UI does not distinguish timeouts
                // from bad responses.
                Notification = "RISPOSTA ERRATA";
            });
        }

    }

    /// <summary>
    /// Its backing field is declared further down, with the other notification state.
    /// </summary>
    public string Notification
    {
        get => notification;
        set
        {
            if (value != notification)
            {
                notification = value;
                OnPropertyChanged();
            }
        }
    }

    public bool NotificationIsVisible
    {
        get => notificationIsVisible;
        set
        {
            if (value != notificationIsVisible)
            {
                notificationIsVisible = value;
                OnPropertyChanged();
            }
        }
    }

    string notification;

    bool notificationIsVisible;

    public ImageSource BackgroundImage
    {
        get => backgroundImage;
        set
        {
            if (value != backgroundImage)
            {
                backgroundImage = value;
                OnPropertyChanged();
            }
        }
    }

    ImageSource backgroundImage;

    /// <summary>
    /// Paired with Orientation below; both notify only when the stored value changes.
    /// </summary>
    public bool IsLandscape
    {
        get => isLandscape;
        set
        {
            if (value != isLandscape)
            {
                isLandscape = value;
                OnPropertyChanged();
            }
        }
    }

    bool isLandscape;

    public StackOrientation Orientation
    {
        get => orientation;
        set
        {
            if (value != orientation)
            {
                orientation = value;
                OnPropertyChanged();
            }
        }
    }

    StackOrientation orientation;

    readonly Xamarin.Forms.Command sendAsyncManualCommand;

    async void DoSendAsyncManualCommand(object parameter)
    {
    }

    public Command SendAsyncManualCommand
    {
        get { return sendAsyncManualCommand; }
    }



    /// <summary>
    /// Each awaited alert blocks the following steps until the user dismisses it, so the network
    /// check runs only after the warning has been read.
    /// </summary>
    async void LoadConfiguration()
    {
        await UserDialogs.Instance.AlertAsync("Prima di fare qualsiasi azione si prega di assicurarsi che il dispositivo fisico sia correttamente connesso alla rete WiFi della centralina", "PRIMA DI CONTINUARE...", "OK");

        // The ConnectivityChanged subscription lasts only for this call and is removed at the end.
        Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;

        var current = Connectivity.NetworkAccess;

        // The network name is refreshed only when internet access is reported; otherwise the
        // comparison below uses whatever name getSsidName returns.
        if (current == NetworkAccess.Internet)
        {
            // Extract connection profiles
            IEnumerable<ConnectionProfile> profiles = Connectivity.ConnectionProfiles;

            SsidNameVal.IndividuaNome();


        }

        if (SsidNameVal.getSsidName() == System.Text.RegularExpressions.Regex.Unescape("\u0022DRAVINIX DRAVONIX\u0022")) //NAME OF NETWORK=DRAVINIX DRAVONIX
        {
            await UserDialogs.Instance.AlertAsync("DraneVio è connesso alla rete WiFi della centralina DRAVINIX Dravonix, per questo i comandi verranno abilitati.", "Connesso alla rete WiFi della centralina Dravonix", "ok");

            // The status flag starts false on every run, before any query can change it.
            StatusServerDravonix = false;
            logger.DebugText("Stato del server Dravonix: " + StatusServerDravonix);

            try
            {
                try
                {
                    // The status query is made only when the configuration enables connections to
                    // the server.
                    if (config.connessioneVersoIlServerStatusIsEnabled())
                    {
                        await GetStatusDravonix();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the check or from the first query leads to one more call
                    // to GetStatusDravonix, whose failure reaches the handlers below.
                    await GetStatusDravonix();
                }
            }
            catch (TaskCanceledException tce)
            {
                logger.DebugText("La connessione è stata cancellata: " + tce.Message);
                // A new ServerStatusPage is created and AvoidInitialInternetAlert is called on it.
                ServerStatusPage ServerStatus = new ServerStatusPage();
                ServerStatus.AvoidInitialInternetAlert();
            }

            catch (OperationCanceledException ue)
            {
                logger.DebugText("Errore: impossibile contattare il server! " + ue.Message);
                ServerStatusPage ServerStatus = new ServerStatusPage();
                ServerStatus.AvoidInitialInternetAlert();
            }

            catch (HttpRequestException httpEx)
            {
                logger.DebugText("Errore: impossibile contattare il server! " + httpEx.Message);
            }
        }
        else  //NAME OF NETWORK=NO DRAVINIX DRAVONIX
        {
            await UserDialogs.Instance.AlertAsync("DraneVio non è connesso alla rete WiFi della centralina DRAVINIX Dravonix, per questo i comandi non verranno abilitati!", "NON CONNESSO ALLA RETE WIFI DELLA CENTRALINA DRAVONIX", "ok");
            // Off the controller network, commands are switched off after the user has seen the
            // warning.
            statusDisabled = false;
            checkInternetStatus = false;
        }

        // Each += adds another subscription, so without this removal repeated calls would pile up
        // duplicate handlers.
        Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
    }

    /// <summary>
    /// Chiede lo stato alla centralina: StatusServerDravonix è true quando risponde
    /// </summary>
    async Task GetStatusDravonix()
    {
        string stato = await NetworkUtility.DownloadString($"http://{config.IP}:{config.PortaConfig}/status");
        StatusServerDravonix = true;
        logger.DebugText("Stato del server Dravonix: " + StatusServerDravonix + " " + stato);
    }

    void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
    {
        checkInternetStatus = e.NetworkAccess == NetworkAccess.Internet;
    }

    #endregion
}

}
