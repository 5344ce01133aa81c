using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DraneVio.Tests
{
    /// <summary>
    /// Records what the app shows through UserDialogs.
    /// </summary>
    public class Dialoghi : IUserDialogs
    {
        public List<string> Mostrati { get; } = new List<string>();

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            lock (Mostrati) Mostrati.Add(title + ": " + message);
            return Task.CompletedTask;
        }

        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            lock (Mostrati) Mostrati.Add(title);
            return null;
        }

        public bool Mostra(string testo)
        {
            lock (Mostrati) return Mostrati.Any(m => m.Contains(testo));
        }
    }

    /// <summary>
    /// A minimal SMTP receiver on 127.0.0.1 that keeps the recipients and the data of each mail.
    /// </summary>
    public class RicevitoreSmtp
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, Ambiente.PortaSmtp);
        public List<string> Posta { get; } = new List<string>();

        public RicevitoreSmtp()
        {
            listener.Start();
            Task.Run(Ascolta);
        }

        private async Task Ascolta()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                var _ = Task.Run(() => Servi(client));
            }
        }

        private void Servi(TcpClient client)
        {
            using (client)
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                string mail = "";
                writer.WriteLine("220 localhost");
                for (string riga; (riga = reader.ReadLine()) != null && !riga.StartsWith("QUIT");)
                {
                    if (riga.StartsWith("RCPT")) mail += riga + "\n";
                    if (riga.StartsWith("DATA"))
                    {
                        writer.WriteLine("354 go");
                        for (string dati; (dati = reader.ReadLine()) != "." && dati != null;) mail += dati + "\n";
                        lock (Posta) Posta.Add(mail);
                    }
                    writer.WriteLine("250 OK");
                }
                writer.WriteLine("221 bye");
            }
        }
    }

    public static class Ambiente
    {
        public const int PortaCentralina = 18080;
        public const int PortaSmtp = 18025;
        public static readonly string FileDispositivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dispositivo.xml");

        // One controller stand-in and one SMTP receiver for all the tests, each on its own port.
        public static readonly Centralina.Centralina Centralina = new Centralina.Centralina(FileDispositivo, PortaCentralina);
        public static readonly RicevitoreSmtp Smtp = new RicevitoreSmtp();

        /// <summary>
        /// Points the app's settings at this machine's controller stand-in and SMTP receiver.
        /// </summary>
        public static void Imposta(int portaCentralina = PortaCentralina, int portaSmtp = PortaSmtp)
        {
            string cartella = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Directory.CreateDirectory(cartella);
            File.WriteAllText(Path.Combine(cartella, ConfigUtility.NomeFileImpostazioni),
                $"<Impostazioni><HostNameDelServer>root</HostNameDelServer><IP>127.0.0.1</IP><PortaConfig>{portaCentralina}</PortaConfig>" +
                "<PortaVoice>102</PortaVoice><PortaString>101</PortaString><PortaMain>103</PortaMain><StatusServerAbilitato>true</StatusServerAbilitato>" +
                $"<SmtpHost>127.0.0.1</SmtpHost><SmtpPort>{portaSmtp}</SmtpPort><SmtpSsl>false</SmtpSsl></Impostazioni>");
        }

        /// <summary>
        /// Starts the app as the host example does, on the given WiFi.
        /// </summary>
        public static App Avvia(string ssid = "DRAVINIX DRAVONIX", int portaCentralina = PortaCentralina)
        {
            Imposta(portaCentralina);
            lock (Centralina.Richieste) Centralina.Richieste.Clear();
            lock (Centralina.Comandi) Centralina.Comandi.Clear();
            lock (Smtp.Posta) Smtp.Posta.Clear();
            Environment.SetEnvironmentVariable("DRANEVIO_SSID", ssid);
            // As in the host example, no UI thread's context: completions run on the thread pool.
            SynchronizationContext.SetSynchronizationContext(null);
            // The tests wait by blocking their thread, and the app blocks pool threads too (setComando):
            // enough pool threads at once, rather than mono adding them slowly.
            ThreadPool.SetMinThreads(32, 32);
            return Host.Piattaforma.Avvia();
        }

        public static void Attendi(Func<bool> condizione, [System.Runtime.CompilerServices.CallerLineNumber] int riga = 0)
        {
            for (int i = 0; i < 200 && !condizione(); i++) Thread.Sleep(50);
            Xunit.Assert.True(condizione(), "attesa a riga " + riga);
        }

        public static Page PaginaCorrente => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        public static T Vista<T>(Element radice, Func<T, bool> scelta = null) where T : Element =>
            radice.Descendants().OfType<T>().First(v => scelta == null || scelta(v));

        public static void Premi(Element radice, Func<Button, bool> scelta) => ((IButtonController)Vista(radice, scelta)).SendClicked();

        public static void Premi(ImageButton bottone) => ((IButtonController)bottone).SendClicked();
    }
}
