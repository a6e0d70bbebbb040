/*
 * Writes timing lines for the web API to a log file and to trace output, each enabled by an
 * environment variable read when the logger is created. StartScope hands out a PerformanceWatch
 * whose reports come back through DisposeAction as "key took N" lines. When both outputs are off,
 * it returns a watch that does nothing. Dispose flushes and closes the file.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class WebApiPerformanceLogger : IDisposable
    {
        private readonly StreamWriter _writer;
        private bool IsActive { get; }
        /// <summary>
        /// File output is on only when this variable names a file that opens for appending; trace
        /// output is on for any non-empty value of the trace variable.
        /// </summary>
        private readonly string _pathToLogFile = Environment.GetEnvironmentVariable("WebApiPerformanceLogFile");
        private readonly string _trace = Environment.GetEnvironmentVariable("WebApiPerformanceTrace");
        private bool NeedTrace => !string.IsNullOrEmpty(_trace);

        public WebApiPerformanceLogger()
        {
            IsActive = !string.IsNullOrEmpty(_pathToLogFile);
            if (!IsActive)
            {
                return;
            }

            try
            {
                // FileShare.Write lets other writers open the same file at once, which is why
                // PrintLine seeks to the end before each line.
                var fs = new FileStream(_pathToLogFile, FileMode.Append, FileAccess.Write, FileShare.Write);
                _writer = new StreamWriter(fs);
            }
            catch (Exception ex)
            {
                // Console is fine since this is only used in visual studio debugging scenario
                Console.WriteLine(ex);
                IsActive = false;
            }
        }

        public IPerformanceWatch StartScope(string key)
        {
            if (!IsActive && !NeedTrace)
            {
                return new DummyDisposable();
            }

            return new PerformanceWatch(key, DisposeAction);
        }

        public void PrintLine(string line)
        {
            if (NeedTrace)
            {
                Trace.WriteLine(line);
            }

            if (IsActive)
            {
                // Moves to the current end first, since another writer may have added lines.
                _writer.BaseStream.Seek(0, SeekOrigin.End);
                _writer.WriteLine(line);
                // Flushing after every line keeps the file current for other readers and writers,
                // at the cost of one write per line.
                _writer.Flush();
            }
        }

        public void PrintEmptyLine()
        {
            PrintLine("");
        }

        private void DisposeAction(string key, long elapsedMilliseconds)
        {
            // The elapsed time is in milliseconds with no unit, for example "Validate took 42".
            var result = $"{key} took {elapsedMilliseconds}";

            PrintLine(result);
        }

        public void Dispose()
        {
            if (_writer != null)
            {
                _writer.Flush();
                _writer.Dispose();
            }
        }

        private class DummyDisposable : IPerformanceWatch
        {
            public void Dispose()
            {
            }

            public void PrintElapsed(string additional = null)
            {
            }
        }
    }
}
