// Stand-in for the Enterprise Library 5.0 logging block, which can't be had here: the static
// logger's plain write, for the engine host 092. With no logging configuration to route it, the
// message goes, in the General category, to the process's trace listeners.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static partial class Logger
    {
        public static void Write(object message)
        {
            Trace.WriteLine(message, "General");
        }
    }
}
