using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Velroren.Production.Ofm.Data.Utilities
{
    /// <summary>
    /// Utility methods for dealing with thread behaviors.
    /// </summary>
    public static class ThreadUtil
    {
        /// <exclude/>
        [DllImport("Kernel32", ExactSpelling = true)]
        public static extern bool SwitchToThread();
        /// <exclude/>
        public static readonly bool IsSingleCpuMachine = Environment.ProcessorCount == 1;
        /// <summary>
        /// Culture of the calling thread.
        /// </summary>
        public static System.Globalization.CultureInfo CurrentCulture
        {
            get { return Thread.CurrentThread.CurrentCulture; }
            set { Thread.CurrentThread.CurrentCulture = value; }
        }
        /// <summary>
        /// Voluntarily stalls the current thread execution.
        /// </summary>
        /// <externalAPI/>
        public static void StallThread()
        {
            // On one CPU spinning cannot let another thread progress, so the time slice is given
            // up; with more CPUs a short spin avoids a context switch.
            if (ThreadUtil.IsSingleCpuMachine)
            {
                ThreadUtil.SwitchToThread();
            }
            else
            {
                Thread.SpinWait(1);
            }

        }
    }
}
