// Stand-in for the Enterprise Library 5.0 logging block, which can't be had here: the static
// logger that 075's EnterpriseLogger and the engine host 092 write to. With no logging
// configuration block, each entry goes to the .NET trace listeners (System.Diagnostics.Trace),
// once per category it names; a plain message goes in the General category.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        public static void Write(object message)
        {
            Trace.WriteLine(message, "General");
        }

        public static void Write(LogEntry log)
        {
            var text = string.IsNullOrEmpty(log.Title)
                ? string.Format("{0}: {1}", log.Severity, log.Message)
                : string.Format("{0}: {1}: {2}", log.Severity, log.Title, log.Message);
            foreach (var category in log.Categories)
            {
                Trace.WriteLine(text, category);
            }
        }
    }
}
