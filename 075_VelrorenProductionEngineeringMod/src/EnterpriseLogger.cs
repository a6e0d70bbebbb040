/*
 * Sends log entries to the Enterprise Library logging block. Write turns a LogEntryItem into a
 * LogEntry and hands it to the static Logger. Any exception raised while converting or writing is
 * caught and only its message is printed to the console, so a logging failure never reaches the
 * caller.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    public class EnterpriseLogger : ILogger
    {
        public void Write(LogEntryItem logEntry)
        {
            try
            {
                var entry = ConvertToLogEntry(logEntry);

                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(entry);
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
        }

        private static LogEntry ConvertToLogEntry(LogEntryItem logEntryItem)
        {
            var entry = new LogEntry()
            {
                Message = logEntryItem.Message,
                Severity = logEntryItem.Severity,
                Title = logEntryItem.Title
            };
            // Each entry gets exactly one category, taken from the item's LogCategories value.
            entry.Categories.Add(ConvertToCategoryString(logEntryItem.Category));

            return entry;
        }

        private static string ConvertToCategoryString(LogCategories category)
        {
            switch (category)
            {
                case LogCategories.MessageCenter:
                    return "MessageCenter";

                case LogCategories.Console:
                    return "Console";
                // General, and any enum value without its own case, maps to "General".
                case LogCategories.General:
                default:
                    return "General";
            }
        }
    }
}
