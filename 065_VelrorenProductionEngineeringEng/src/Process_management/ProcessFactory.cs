/*
 * Starts processes and registers each one's handle with a WindowsChildProcessMonitor that the
 * factory owns. Disposing the factory disposes that monitor.
 */
using System;
using System.Diagnostics;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    public class ProcessFactory : IDisposable
    {
        private readonly WindowsChildProcessMonitor _windowsChildProcessMonitor;

        public ProcessFactory()
        {
            _windowsChildProcessMonitor = new WindowsChildProcessMonitor();
        }

        public Process CreateAndStartProcess(ProcessStartInfo startInfo)
        {
            var process = Process.Start(startInfo);

            // The handle goes to the monitor right after start, before the caller receives the
            // process.
            _windowsChildProcessMonitor.AddProcess(process.Handle);

            return process;
        }

        public void Dispose()
        {
            _windowsChildProcessMonitor.Dispose();
        }
    }
}
