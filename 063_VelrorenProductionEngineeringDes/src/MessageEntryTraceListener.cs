using System.Collections.ObjectModel;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// The logging block's listener that keeps the log's entries for the message center, in the
    /// order written; the logging block writes each entry as a line under its category.
    /// </summary>
    public class MessageEntryTraceListener : TraceListener
    {
        public ObservableCollection<MessageEntry> Messages { get; } = new ObservableCollection<MessageEntry>();

        public override void Write(string message)
        {
            WriteLine(message);
        }

        public override void WriteLine(string message)
        {
            Messages.Add(new MessageEntry(JournalEntrySeverity.Information, message, string.Empty, string.Empty));
        }

        public override void WriteLine(string message, string category)
        {
            Messages.Add(new MessageEntry(JournalEntrySeverity.Information, message, category, string.Empty));
        }
    }
}
