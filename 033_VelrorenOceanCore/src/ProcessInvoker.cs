/*
 * Default process starter: creates a Process from the given start info, starts it, and can then
 * wait for it. The timed overload waits up to the timeout, truncated to whole milliseconds, and
 * returns whether the process exited in time. A process still running when the wait ends is left
 * running.
 */
using System.Diagnostics;

namespace Velroren.Ocean.Core
{
    using System;

    internal class ProcessInvoker : IProcessInvoker
    {
        #region IProcessInvoker Members

        public void Invoke(ProcessStartInfo startInfo, bool waitForProcessFinish)
        {
            var process = StartProcess(startInfo);
            if (waitForProcessFinish)
                process.WaitForExit();
        }

        public bool Invoke(ProcessStartInfo startInfo, TimeSpan waitTimeout)
        {
            return StartProcess(startInfo).WaitForExit((int) waitTimeout.TotalMilliseconds);
        }

        #endregion

        #region Private Members

        private static Process StartProcess(ProcessStartInfo startInfo)
        {
            var process = new Process {StartInfo = startInfo};
            process.Start();
            return process;
        }

        #endregion
    }
}
