using System;
using System.IO;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Manages console logging during plug-in install/remove operations.
    /// </summary>
    class PluginManagerLogging
    {
        /// <summary>
        /// Static, so one log target is shared by every plug-in manager in the process.
        /// </summary>
        private static string logFile;

        /// <summary>
        /// Whether log output should be printed to console
        /// </summary>
        internal static bool QuietMode { get; set; }

        internal static string LogFile
        {
            get
            {
                return logFile;
            }

            set
            {
                logFile = value;
            }
        }

        /// <summary>
        /// Logs a message to log
        /// </summary>
        /// <param name="message"></param>
        internal static void Log(string message)
        {
            // When a log file is set, all output goes there and QuietMode has no effect. The file
            // is opened in append mode and reopened for each message.
            if (!string.IsNullOrEmpty(logFile))
            {
                using (var streamWriter = new StreamWriter(logFile, true))
                {
                    streamWriter.WriteLine(message);
                }
            }
            else
            {
                if (!QuietMode)
                {
                    Console.WriteLine(message);
                }
            }
        }
    }
}
