using System;
using System.IO;
using System.Linq;
using Acr.UserDialogs;
using Codificatore;
using DraneVio.Pages;
using DraneVio.Services.RestService;
using DraneVio.ViewModels;
using Xamarin.Forms;
using Xunit;
using static DraneVio.Models.SpecifiedModel;
using static DraneVio.Tests.Ambiente;

namespace DraneVio.Tests
{
    public class AppTests
    {
        /// <summary>
        /// xUnit creates a new AppTests for each test, so each test records into its own empty
        /// list.
        /// </summary>
        private readonly Dialoghi dialoghi = new Dialoghi();
        private readonly Centralina.Centralina centralina = Ambiente.Centralina;

        /// <summary>
        /// Runs before each test: alerts and toasts reach the recorder instead of the console, and
        /// the lamp values start unset, so isLightningDataSet is false.
        /// </summary>
        public AppTests()
        {
            UserDialogs.Instance = dialoghi;
            App._TLC_DATA = new TLC_DATA();
        }

        /// <summary>
        /// The navigation root, so it stays the home page whatever has been pushed over it.
        /// </summary>
        private MainPage Home => (MainPage)((NavigationPage)Application.Current.MainPage).RootPage;

        /// <summary>
        /// Reads the current page right after the press, so this relies on the push showing up at
        /// once; the cast fails the test if another page opened.
        /// </summary>
        private ConfigurationPage ApriConfigurazione()
        {
            Premi(Home.FindByName<ImageButton>("imgBtnCommands"));
            return (ConfigurationPage)PaginaCorrente;
        }

        /// <summary>
        /// Finds the download button by its bound command rather than by its text.
        /// </summary>
        private static void Scarica(ConfigurationPage pagina) =>
            Premi(pagina, b => b.Command == ((MainViewModel)pagina.BindingContext).GetConfigurationCommand);

        [Fact]
        public void OnTheControllerWifiTheStartAsksTheControllerStatus()
        {
            Avvia();
            Assert.Equal("DraneVio", Home.Title);
            Assert.True(dialoghi.Mostra("PRIMA DI CONTINUARE"));
            Assert.True(dialoghi.Mostra("Connesso alla rete WiFi della centralina Dravonix"));
            // The status request goes out in the background, so it is waited for rather than
            // asserted at once.
            Attendi(() => centralina.Richieste.Contains("GET /status"));
        }

        [Fact]
        public void OnAnotherWifiTheStartWarnsAndAsksNothing()
        {
            Avvia("ALTRA RETE");
            Assert.True(dialoghi.Mostra("NON CONNESSO ALLA RETE WIFI DELLA CENTRALINA DRAVONIX"));
            // Avvia emptied the list, so any request made since the start would appear here.
            Assert.Empty(centralina.Richieste);
        }

        [Fact]
        public void TheDownloadShowsTheConfigurationAndSetsTheDevice()
        {
            Avvia();
            var pagina = ApriConfigurazione();
            Scarica(pagina);
            Attendi(() => ((MainViewModel)pagina.BindingContext).Notification == File.ReadAllText(FileDispositivo));
            Assert.Equal(new[] { 1, 2, 3 }, Configurazioni.myDispositivo.Pulsante.Select(p => p.IdPulsante));
            Assert.Equal(7, Configurazioni.myDispositivo.IdDispositivo);
            Assert.Equal("Cancello", Configurazioni.myDispositivo.Name);
        }

        [Fact]
        public void WithNoControllerTheDownloadShowsAWrongAnswer()
        {
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "logFile.txt");
            // Split gives one piece more than the phrase occurs: a log holding it twice gives 3,
            // and a missing log counts as 1, like a log without it.
            Func<int> errori = () => File.Exists(log) ? File.ReadAllText(log).Split(new[] { "impossibile contattare il server" }, StringSplitOptions.None).Length : 1;
            int prima = errori();
            // Nothing listens on port 18081, so every controller request fails.
            Avvia(portaCentralina: PortaCentralina + 1);
            var pagina = ApriConfigurazione();
            Scarica(pagina);
            Attendi(() => ((MainViewModel)pagina.BindingContext).Notification == "RISPOSTA ERRATA");
            // The status query at the start failed too, and the retry's failure is logged.
            Attendi(() => errori() > prima);
        }

        [Fact]
        public void TappingTheProjectOpensItsManualCommands()
        {
            Avvia();
            var etichetta = ApriConfigurazione().FindByName<Label>("lblFirstProject");
            ((TapGestureRecognizer)etichetta.GestureRecognizers[0]).SendTapped(etichetta);
            Assert.IsType<ManualCommandsPage>(PaginaCorrente);
            Assert.Equal(etichetta.Text, PaginaCorrente.Title);
        }

        [Fact]
        public void TheRemoteControlShowsTheVisibleButtonsAndSendsATap()
        {
            Avvia();
            var configurazione = ApriConfigurazione();
            Scarica(configurazione);
            // Waits for the downloaded device, so the remote-control page is built from it.
            Attendi(() => Configurazioni.myDispositivo?.IdDispositivo == 7);
            Premi(Home.FindByName<ImageButton>("imgBtnRemoteControl"));

            var griglia = PaginaCorrente.FindByName<Grid>("mGrid");
            // Assert.Equal on sequences also checks order: only rows 1 and 3 are used, so one of
            // the three buttons gets no row.
            Assert.Equal(new[] { 1, 3 }, griglia.Children.Select(Grid.GetRow).Distinct());
            var riga1 = griglia.Children.Where(v => Grid.GetRow(v) == 1).ToList();
            Assert.Contains(riga1, v => v.Descendants().OfType<Label>().Any(l => l.Text == "SUCCESSO"));
            Assert.Contains(riga1, v => v.Descendants().OfType<Label>().Any(l => l.Text == "ERRORE"));
            var pannello3 = Vista<StackLayout>(griglia, s => s.ClassId == "3");
            // Panel 3 takes no input and stands alone in its parent, with no success or error
            // panel beside it.
            Assert.True(pannello3.InputTransparent);
            Assert.Single(((StackLayout)pannello3.Parent).Children);

            var pannello = Vista<StackLayout>(griglia, s => s.ClassId == "1");
            ((TapGestureRecognizer)pannello.GestureRecognizers[0]).SendTapped(pannello);
            Attendi(() => centralina.Comandi.Contains("IdDispositivo=7&IdPulsante=1"));
        }

        /// <summary>
        /// Starts from the root on each call, so a second call opens a fresh settings page; the
        /// page is returned for checks on its error images or toolbar.
        /// </summary>
        private ImpostazioniTLC Salva(string max, string min, string sleep, bool ridotti)
        {
            ((NavigationPage)Application.Current.MainPage).PopToRootAsync(false);
            Premi(ApriConfigurazione(), b => b.Text == "Impostazioni TLC");
            var pagina = (ImpostazioniTLC)PaginaCorrente;
            pagina.FindByName<Entry>("entryMaxDimAscii").Text = max;
            pagina.FindByName<Entry>("entryMinDimAscii").Text = min;
            pagina.FindByName<Entry>("entrySleepDimAscii").Text = sleep;
            // On selects the reduced, short-code commands; the theory runs both positions.
            pagina.FindByName<Switch>("switchUseCodeName").IsToggled = ridotti;
            Premi(pagina, b => b.Text == "Salva");
            return pagina;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SavingTheLampValuesStoresThem(bool ridotti)
        {
            Avvia();
            Salva("80", "10", "30", ridotti);
            Assert.True(dialoghi.Mostra("Operazione completata"));
            Assert.Equal(new int?[] { 80, 10, 30 }, new[] { App._TLC_DATA.LampAscii.MaxDimAscii, App._TLC_DATA.LampAscii.MinDimAscii, App._TLC_DATA.LampAscii.SleepDimAscii });
            Assert.True(App._TLC_DATA.isLightningDataSet);
        }

        [Fact]
        public void ABlankMaxOrANonNumericMinIsRefused()
        {
            Avvia();
            var pagina = Salva(" ", "10", "30", false);
            Assert.True(dialoghi.Mostra("Dati non validi"));
            Assert.True(pagina.FindByName<Image>("imgEntryMaxDimAscii").IsVisible);

            Salva("80", "x", "30", false);
            Assert.True(dialoghi.Mostra("Operazione fallita"));
            // The constructor emptied the data, and neither refused save leaves all three values
            // set.
            Assert.False(App._TLC_DATA.isLightningDataSet);
        }

        [Fact]
        public void TheSavedOptionsListShowsEachValue()
        {
            Avvia();
            Salva("80", "10", "30", false);
            ((NavigationPage)Application.Current.MainPage).PopToRootAsync(false);
            Premi(Home.FindByName<ImageButton>("imgBtnEnvirovment"));

            var lista = PaginaCorrente.FindByName<ListView>("lvElenco");
            var opzioni = lista.ItemsSource.Cast<DetailModel>().ToList();
            Assert.Equal(new[] { "80", "10", "30" }, opzioni.Select(o => o.Valore));
            // Row 0 is MaxDimAscii, the first option CostantsModel lists; the alert joins the name
            // and the value with a dash.
            lista.NotifyRowTapped(0, null);
            Assert.True(dialoghi.Mostra("MaxDimAscii-80"));
        }

        [Fact]
        public void TheCodedCommandDecryptsBackToTheCommandText()
        {
            var dati = new TLC_DATA();
            dati.LampAscii.MaxDimAscii = 80;
            dati.LampAscii.MinDimAscii = 10;
            dati.LampAscii.SleepDimAscii = 30;
            var codificatore = new CTLC();
            // With no particle there is no prefix and no leading semicolon.
            Assert.Equal("MX=80;MN=10;SL=30", codificatore.OnSET_ComandiRidotti_TLC_VPN(dati));
            string testo = codificatore.OnSET_Comandi_TLC_VPN(dati, "VPN");
            Assert.Equal("VPN;MaxDimAscii=80;MinDimAscii=10;SleepDimAscii=30", testo);

            string file = Path.GetTempFileName();
            // The encoder encrypts the text it built last, the full VPN one, using passphrase TLC;
            // decoding the Base64 into a file and decrypting it with the same passphrase must give
            // that text back.
            File.WriteAllBytes(file, Convert.FromBase64String(codificatore.OnGET_ComandoTestoCodificato("TLC")));
            Assert.Equal(testo, new Enigma("TLC").DecriptaStringa(file));
        }

        [Fact]
        public void TheConfigurationIsMailedOnlyOnceTheLampValuesAreSaved()
        {
            Avvia();
            var impostazioni = Salva("80", "10", "30", false);
            // Empties the values while the settings page stays open, so the send page sees them as
            // unset.
            App._TLC_DATA = new TLC_DATA();
            impostazioni.ToolbarItems[0].Command.Execute(null);
            var invio = (SendConfiguration)PaginaCorrente;
            Premi(invio, b => b.Text == "Invia");
            // Refused while the values are unset; the Single calls below prove that no mail went
            // out here.
            Assert.True(dialoghi.Mostra("Permesso Negato"));

            // Saving again pops back to the root, yet invio still refers to the earlier send page,
            // which is used again.
            Salva("80", "10", "30", false);
            Vista<Editor>(invio).Text = "nota di prova";
            Premi(invio, b => b.Text == "Invia");
            Attendi(() => dialoghi.Mostra("Email inviata con successo"));
            // The body carries the serialized TLC_DATA and the note, and the mail goes to the
            // assistance address.
            Assert.Contains("<MaxDimAscii>80</MaxDimAscii>", Smtp.Posta.Single());
            Assert.Contains("nota di prova", Smtp.Posta.Single());
            Assert.Contains("RCPT TO:<" + var_emails.EmailAssistance + ">", Smtp.Posta.Single());
        }

        [Fact]
        public void TheMailPageSendsTheLogAndTheMessageToEachRecipient()
        {
            Avvia();
            Premi(ApriConfigurazione(), b => b.Text == "Invia mail");
            var pagina = (MailPage)PaginaCorrente;
            var campi = pagina.Descendants().OfType<Entry>().ToList();
            // Entries are picked by position: the third takes the comma-separated recipients, the
            // fourth the subject.
            campi[2].Text = "uno@example.com,due@example.com";
            campi[3].Text = "Prova";
            Vista<Editor>(pagina).Text = "messaggio";
            Premi(pagina, b => b.Text == "Invia");

            Attendi(() => dialoghi.Mostra("Email inviata con successo"));
            string mail = Smtp.Posta.Single();
            Assert.Contains("RCPT TO:<uno@example.com>", mail);
            // Each address in the list becomes its own RCPT command.
            Assert.Contains("RCPT TO:<due@example.com>", mail);
            // Expects Stato del server Dravonix somewhere above a line of twelve hashes that
            // directly precedes the message; \r? accepts either line ending.
            Assert.Matches("Stato del server Dravonix(.|\n)*############\r?\nmessaggio", mail);
            // Moves the SMTP port to 18026, where nothing listens; SmtpMail reads the settings on
            // each send, so the retry can't connect.
            Imposta(portaSmtp: PortaSmtp + 1);
            Premi(PaginaCorrente, b => b.Text == "Invia");
            Attendi(() => dialoghi.Mostra("Impossibile establira una connessione sicura"));
        }

        [Fact]
        public void TheDownloadButtonOpensTheDownloadPage()
        {
            Avvia();
            Premi(ApriConfigurazione(), b => b.Text == "Scarica XML");
            // No wait here: the download page must be current right after the press.
            Assert.IsType<DownloadXmlFromSite>(PaginaCorrente);
        }
    }
}
