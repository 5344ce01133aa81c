/*
 * Host example: the phone platform's part, which Xamarin.Forms needs before App can start and
 * which no renderer does here. UI work runs at once on the calling thread; timers and the ticker
 * do nothing, sizes are zero.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraneVio.Host
{
    public class Piattaforma : IPlatformServices
    {
        /// <summary>
        /// Prepara la piattaforma e avvia l'app, come fa il telefono
        /// </summary>
        public static App Avvia()
        {
            Device.PlatformServices = new Piattaforma();
            DependencyService.Register<ISystemResourcesProvider, RisorseDiSistema>();
            var app = new App();
            Application.Current = app;
            app.SendStart();
            return app;
        }

        public bool IsInvokeRequired => false;
        public string RuntimePlatform => "Host";
        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => new TickerVuoto();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => Console.WriteLine("Apri " + uri);
        public void StartTimer(TimeSpan interval, Func<bool> callback) { }
        public void QuitApplication() { }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        class TickerVuoto : Ticker
        {
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }
    }

    public class RisorseDiSistema : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
