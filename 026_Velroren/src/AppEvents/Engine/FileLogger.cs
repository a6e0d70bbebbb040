/*
 * Logger that queues each EventData into a BufferedFileRequests writing a JSON file in the temp
 * folder. The buffer is configured with Initialize and then Start in the constructor. Dispose
 * flushes and stops it.
 */
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.WindowsServer.TelemetryChannel;
using System;
using System.Diagnostics;
using System.IO;

namespace Velroren.AppEvents.Engine
{
    class FileLogger : ALogger
    {
        private bool disposed = false;
        private BufferedFileRequests file;

        internal FileLogger(string sessionId) : base(sessionId)
        {
            file = new BufferedFileRequests()
            {
                LogFileName = GetFilename()
            };

            file.Initialize(100, 5, 2000);
            file.Start();
        }

        internal override void Write(EventData data)
        {
            // Only queues the record, so the write to disk happens later on the buffer's side.
            file.Add(data);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so Flush and Stop run at most once.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Flush comes before Stop so records still queued get a chance to reach the
                    // file.
                    file.Flush(500);
                    file.Stop();
                }
                this.disposed = true;
                base.Dispose(disposing);
            }
        }

        private string GetFilename()
        {
            // Yields ProcessName_yyyyMMdd-HHmmss_Id.json; the process id keeps two instances
            // started in the same second from sharing one file.
            var filename = String.Format("{0}_{1:yyyyMMdd-HHmmss}_{2}.json",
                Process.GetCurrentProcess().ProcessName, DateTime.Now, Process.GetCurrentProcess().Id);
            return Path.Combine(Path.GetTempPath(), filename);
        }
    }
}
