/*
 * Sends engine messages to ContextCoreLogger at a level chosen from an integer severity code.
 * Several codes share one logger level. The most severe code also writes a second, fatal marker
 * line.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Utility Class for engine messages logging.
    /// </summary>
    public static class EngineMessageLogger
    {
        /// <summary>
        /// Severity codes run from 1 to 6, and LogMessage takes them as raw integers.
        /// </summary>
        private const int SeverityInfo = 1;
        private const int SeverityWarn = 2;
        private const int SeverityError = 3;
        private const int SeverityApproximationApplied = 4;
        private const int SeverityFail = 5;
        private const int SeveritySevere = 6;

        /// <summary>
        /// Log engine message.
        /// </summary>
        /// <param name="severity">Severity of message.</param>
        /// <param name="title">Title of engine message.</param>
        /// <param name="message">Engine message text.</param>
        public static void LogMessage(int severity, string title, string message)
        {
            // A code outside 1 to 6, such as 0 or 7, matches no case, and nothing is logged.
            switch (severity)
            {
                case SeverityInfo:
                    ContextCoreLogger.Info(message, title);                    
                    break;
                case SeverityWarn:
                // Warn, Error and ApproximationApplied (codes 2, 3 and 4) are all logged at
                // warning level.
                case SeverityError:
                case SeverityApproximationApplied:
                    ContextCoreLogger.Warn(message, title);
                    break;
                case SeverityFail:
                    ContextCoreLogger.Error(message, title);
                    break;
                // A severe message is logged at error level, the same as Fail. It is then followed
                // by a fatal marker line under the same title.
                case SeveritySevere:
                    ContextCoreLogger.Error(message, title);
                    ContextCoreLogger.Error("FATAL-EVENT: ********FATAL EVENT************ ", title);
                    break;
            }
        }
    }
}
