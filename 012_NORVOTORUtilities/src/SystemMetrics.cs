/*
 * Calls the user32 GetSystemMetrics function for the metric IDs listed in Metric. It returns 0
 * when the call throws, so a failed call reads the same as a metric value of 0.
 */
using System;
using System.Runtime.InteropServices;

namespace NORVOTOR.Utilities
{
    // http://msdn.microsoft.com/de-de/library/windows/desktop/ms724385%28v=vs.85%29.aspx
    internal static class SystemMetrics
    {
        public enum Metric : int
        {
            SM_REMOTESESSION = 0x1000,
            SM_SERVERR2 = 89
        }

        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
        static extern int GetSystemMetrics(int metric);

        public static int GetMetric(Metric metric)
        {
            try
            {
                // The enum value is passed unchanged as the native metric index.
                return GetSystemMetrics((int)metric);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleVeryQuietly(ex);
            }
            return 0;
        }
    }
}
