// Stand-in for the Enterprise Library 5.0 logging block, which can't be had here: the entry that
// a logger fills in; Logger.Write hands it on.
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public TraceEventType Severity { get; set; }

        public IDictionary<string, object> ExtendedProperties { get; set; }

        public ICollection<string> Categories { get; set; } = new List<string>();
    }
}
