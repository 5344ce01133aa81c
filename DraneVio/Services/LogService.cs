/*
 * Configures NLog so that all loggers write messages at Debug level or above to the app's log file
 * (FileUtility.GetLogPath), with the file archived daily, and writes the app's ILogger messages to it.
 */
using NLog;
using NLog.Config;
using NLog.Targets;
using System;

namespace DraneVio.Services
{
    public class LogService : ILogger
    {
        private static readonly Logger Log = LogManager.GetLogger("DraneVio");

        public void DebugText(string text) => Log.Debug(text);

        public void DoLog(string text) => Log.Info(text);


        public void Initialize(System.Reflection.Assembly assembly, string assemblyName)
        {



            var logFilePath= FileUtility.GetLogPath();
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
