/*
 * Static front for a single ALogger chosen once in the static constructor. Every Log method
 * forwards to that instance, and a ProcessExit handler disposes it, which for FileLogger flushes
 * its buffered file.
 */
using System;
using System.Collections.Generic;

namespace Velroren.AppEvents.Engine
{
    public static class TelemetryLogger
    {
        private static ALogger logger;

        static TelemetryLogger()
        {
            var varDbg = Environment.GetEnvironmentVariable("TelemetryLoggerTarget");
            // The match ignores case and accepts substrings, so "MyDebugTarget" selects
            // DebugLogger, while an unset or empty variable falls to FileLogger.
            if (!string.IsNullOrEmpty(varDbg) && varDbg.ToLower().Contains("debug"))
                logger = new DebugLogger(Velroren.Petrel.Apm.TelemetryUtils.SessionId);
            else
                logger = new FileLogger(Velroren.Petrel.Apm.TelemetryUtils.SessionId);

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
        }

        public static void LogInformation(string message) => logger.LogInfo(message);
        internal static void LogInformation(string type, string message, IDictionary<string, string> props) => logger.LogInfo(type, message, props);
        public static void LogWarning(string message) => logger.LogWarning(message);
        public static void LogError(string message) => logger.LogError(message);
        public static void LogException(Exception ex) => logger.LogException(ex);

        static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            // Logged before Dispose so the line still goes into the buffer that Dispose then
            // flushes.
            logger.LogInfo("This is the CurrentDomain_ProcessExit calling dispose...");
            logger.Dispose();
        }
    }
}
