/*
 * Configures NLog so that all loggers write messages at Debug level or above to one log file in
 * the personal folder, with the file archived daily.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System;

namespace DraneVio.Services
{
    public class LogService
    {


        public void Initialize(System.Reflection.Assembly assembly, string assemblyName)
        {



            var logFilePath= System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "org.Dorvilin.DraneVio.DraneVio.AndroidService/log.txt");
            var config = new LoggingConfiguration();
            // The layout keeps only the message text, and any existing log file is deleted when
            // the app starts.
            var fileTarget = new FileTarget()
            {
                FileName = logFilePath,
                Layout = "${message}",
                ArchiveEvery = FileArchivePeriod.Day,
               DeleteOldFileOnStartup=true
            };

            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Debug, fileTarget));
            // Assigning the configuration replaces whatever NLog setup was active before.
            LogManager.Configuration = config;


        }
    }
}
