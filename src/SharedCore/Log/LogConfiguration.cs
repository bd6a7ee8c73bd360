using NLog;
using NLog.Config;
using NLog.Targets;
using System;
using System.IO;

namespace PartnerIntegration.SharedCore.Log
{
    public class LogConfiguration : ILogConfiguration
    {
        /// <summary>
        /// One log file a tax year under LocalApplicationData; Debug and up when verbose, Info and
        /// up otherwise.
        /// </summary>
        public void InitializeConfig(bool isVerboseLogEnabled, string taxYear)
        {
            string logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PartnerIntegration", taxYear, "PartnerIntegration.log");
            var config = new LoggingConfiguration();
            config.AddRule(isVerboseLogEnabled ? LogLevel.Debug : LogLevel.Info, LogLevel.Fatal, new FileTarget("file") { FileName = logFile });
            LogManager.Configuration = config;
        }
    }
}
