/*
 * Stand-in for the Dravonix controller (a device): an HTTP server on 127.0.0.1 that serves its
 * configuration XML file (GET /), answers the status request (GET /status) and prints and keeps
 * the form fields of each command posted to it.
 * Start: mono Centralina.exe <configuration.xml> [port, 8080]
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Centralina
{
    public class Centralina : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string fileXml;

        public List<string> Richieste { get; } = new List<string>();
        public List<string> Comandi { get; } = new List<string>();

        public Centralina(string fileXml, int porta)
        {
            this.fileXml = fileXml;
            listener.Prefixes.Add($"http://127.0.0.1:{porta}/");
            listener.Start();
            Task.Run(Ascolta);
        }

        static void Main(string[] args)
        {
            new Centralina(args[0], args.Length > 1 ? int.Parse(args[1]) : 8080);
            Console.WriteLine("Centralina in ascolto");
            Thread.Sleep(Timeout.Infinite);
        }

        private async Task Ascolta()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }

                var _ = Task.Run(() => Rispondi(ctx));
            }
        }

        private void Rispondi(HttpListenerContext ctx)
        {
            string risposta = "OK";
            string richiesta = ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath;
            if (ctx.Request.HttpMethod == "POST")
            {
                string campi = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                lock (Comandi) Comandi.Add(campi);
                richiesta += " " + campi;
            }
            else if (ctx.Request.Url.AbsolutePath == "/")
            {
                risposta = File.ReadAllText(fileXml);
            }
            lock (Richieste) Richieste.Add(richiesta);
            Console.WriteLine(richiesta);

            byte[] corpo = Encoding.UTF8.GetBytes(risposta);
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.OutputStream.Write(corpo, 0, corpo.Length);
            ctx.Response.Close();
        }

        public void Dispose() => listener.Close();
    }
}
