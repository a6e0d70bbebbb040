using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>A message of the message center: its severity, text, category and context, when it came and for which study.</summary>
    public class MessageEntry
    {
        public MessageEntry(JournalEntrySeverity severityLevel, string message, string category, string context)
        {
            SeverityLevel = severityLevel;
            Message = message;
            Category = category;
            Context = context;
            TimeStamp = DateTime.Now;
        }

        public JournalEntrySeverity SeverityLevel { get; }

        public string Message { get; }

        public string Category { get; }

        public string Context { get; }

        public DateTime TimeStamp { get; set; }

        public Study Study { get; set; }
    }
}
