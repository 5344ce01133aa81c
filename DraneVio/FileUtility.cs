/*
 * Builds the app's file paths from the internal directory given by the IFileHelper that
 * DependencyService resolves. It writes XML configuration text to ConfigFile.xml and reads files
 * back as UTF-8 strings. The static constructor fixes four paths once, while the Get*Path methods
 * rebuild the same paths on every call. Reading goes through GetTextoFileAsync, which chooses a
 * path and hands it to ReadFileAsync; ReadFileAsync logs and swallows any error and returns the
 * text it has collected.
 */
using DraneVio.Models;
using DraneVio.Services;
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraneVio
{
    public static class FileUtility
    {

        /// <summary>
        /// Indica il percorso della cartella dove salvare definitivamente l'immagine
        /// </summary>
        private static string _qrcodePath;

        /// <summary>
        /// Indica il percorso del file di configurazione
        /// </summary>
        private static string _configPath;

        private static string _userFileXml;
        private static string _LogPath;

        // variabile x poter far scrivere le righe d'errore nella console
        public static ILogger logger;

        /// <summary>
        /// Returns the File name and the complete path of the QrCode
        /// </summary>
        public static string QrcodePath
        {
            get => _qrcodePath;
        }
        public static string UserFileXml
        {
            get => _userFileXml;
        }


        /// <summary>
        /// Returns the File name and the complete path of the ConfigPath
        /// </summary>
        public static string ConfigPath
        {
            get => _configPath;
        }

        /// <summary>
        /// Path del log
        /// </summary>
        public static string LogPath
        {
            get => _LogPath;
        }


        /// <summary>
        /// Runs once, before the first use of any FileUtility member. An IFileHelper must already
        /// be registered with DependencyService, otherwise the null result makes the type
        /// initializer fail.
        /// </summary>
        static FileUtility()
        {
            // Paths are joined with a literal slash, so an internal directory D gives
            // D/qrCode.png, D/ConfigFile.xml, D/UserFile.xml and D/logFile.txt.
            _qrcodePath = DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/qrCode.png";

            _configPath = DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/ConfigFile.xml";

            _userFileXml = DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/UserFile.xml";

            _LogPath = DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/logFile.txt";
        }

        /// <summary>
        /// Scrive il contenuto del file ConfigFile.xml
        /// </summary>
        public static async Task WriteFileAsync(string XmlDaFileLocale)
        {
            // Null or empty input writes nothing, and any existing ConfigFile.xml is left as it
            // was.
            if (XmlDaFileLocale != null && XmlDaFileLocale != "")
            {
                // Each ç in the incoming text marks a line break and becomes the platform newline.
                // For example, açb is written as a, a newline, then b.
                string XMLconfiguration = XmlDaFileLocale.Replace("ç", Environment.NewLine);

                // Callers await the returned task to know the file is written, or to catch its errors.
                await Task.Run(() =>
                {
                    // A StreamWriter built from a path alone overwrites the whole file as UTF-8.
                    // WriteLine then adds one newline at the end.
                    using (StreamWriter writer = new StreamWriter(ConfigPath))
                    {
                        writer.WriteLine(XMLconfiguration);
                        writer.Close();
                    }
                });
            }
        }

        public static string GetQrCodePath()
        {
            logger?.DoLog("****** FileUtility.GetQrCodePath: ");
            return DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/qrCode.png";
        }

        public static string GetUserFileXml()
        {
            logger?.DoLog("xxxxxxx FileUtility.GetUserFileXml: ");

            return DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/UserFile.xml";
        }

        public static string GetConfigPath()
        {
            logger?.DoLog("####### FileUtility.GetConfigPath ");

            return DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/ConfigFile.xml";
        }

        public static string GetLogPath()
        {
            // non scrivere nulla!!!

            return DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/logFile.txt";
        }

        /// <summary>
        /// Legge il conetenuto file calato da server
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Task<string> GetTextoFileAsync(string filePath)
        {
            logger?.DoLog("XXXXXXXXXXXX FileUtility.GetTextoFileAsync(filePath)");

            // Only null is guarded here. An empty or missing path still reaches ReadFileAsync, which
            // logs the exception and returns an empty string.
            if (filePath != null)
            {
                return ReadFileAsync(filePath);
            }
            else
            {
                return Task<string>.FromResult(string.Empty);
            }
        }

        /// <summary>
        /// Legge il conetenuto file calato da server
        /// </summary>
        /// <returns></returns>
        public static Task<string> GetTextoFileAsync()
        {
            string filePath = DependencyService.Get<IFileHelper>().GetInternalDirectory() + "/UserFile.xml";

            if (filePath != null)
            {
                return ReadFileAsync(filePath);
            }
            else
            {
                return Task<string>.FromResult(string.Empty);
            }
        }

        /// <summary>
        /// Legge il conetenuto file calato da server
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static async Task<string> ReadFileAsync(string filePath)
        {
            logger?.DoLog("xxxxxxxxxx FileUtility.ReadFileAsync - Path = " + filePath);

            StringBuilder filecontent = new StringBuilder();
            try
            {
                // FileShare.None asks for exclusive access. If another stream, such as the writer
                // in WriteFileAsync, has the file open, the open throws and the result is empty.
                using(FileStream reader = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    byte[] bytes = new byte[reader.Length];
                    int numBytesToRead = (int)reader.Length;
                    int numBytesRead = 0;

                    // ReadAsync may return fewer bytes than asked, so the offset grows and the
                    // remainder shrinks. For example, a 10-byte file read as 6 bytes and then 4
                    // ends with numBytesRead at 10 and numBytesToRead at 0.
                    while (numBytesToRead > 0)
                    {
                        // Read may return anything from 0 to numBytesToRead.
                        int n = await reader.ReadAsync(bytes, numBytesRead, numBytesToRead);
                        // Break when the end of the file is reached.
                        if (n == 0)
                            break;

                        numBytesRead += n;
                        numBytesToRead -= n;
                    }
                    // Only the bytes actually read are decoded, so a file that shrinks during the
                    // read gives its shorter text.
                    string s = Encoding.UTF8.GetString(bytes, 0, numBytesRead);
                    filecontent.Append(s);
                }
            }
            catch (Exception ec)
            {
                // Any failure to open or read is logged and not rethrown, so callers get an empty
                // string rather than an exception.
                logger?.DoLog("XXXXXXXXXXXX FileUtility.ReadFileAsync Eccezione " + ec);
            }
            logger?.DoLog("XXXXXXXXXXXX FileUtility.ReadFileAsync fine");

            return filecontent.ToString();
        }
    }
}
