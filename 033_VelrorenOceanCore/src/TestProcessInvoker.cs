/*
 * Stands in for process launching by appending each requested call to a log file instead of
 * starting anything. Each line is "Process invocation:", a space, and the TestProcessInvocation
 * text form. GetLoggedProcessInvocations reads the file back, keeps the lines with that prefix and
 * parses the rest. The timed Invoke logs the wait flag as true and always reports the process as
 * exited in time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Intercepts and logs all process invocations
    /// supposed to be a test helper component to be used in isolation
    /// by unit and integration tests when they have calls to external processes.
    /// </summary>
    internal class TestProcessInvoker : IProcessInvoker
    {
        private readonly string logFilePath;

        #region Constructors

        public TestProcessInvoker(string logFilePath)
        {
            this.logFilePath = logFilePath;
            // The log is deleted on construction, so each instance starts with an empty record.
            // File.Delete does nothing when the file is absent.
            ClearLogFile();
        }

        #endregion

        #region IProcessInvoker Interface implementation

        public void Invoke(ProcessStartInfo startInfo, bool waitForProcessFinish)
        {
            LogCommandLine(startInfo, waitForProcessFinish);
        }

        public bool Invoke(ProcessStartInfo startInfo, TimeSpan waitTimeout)
        {
            LogCommandLine(startInfo, true, waitTimeout);
            return true;
        }

        #endregion

        public TestProcessInvocation[] GetLoggedProcessInvocations()
        {
            if (!File.Exists(logFilePath))
                return new TestProcessInvocation[0];

            // The extra one character skips the space written after the prefix. For example,
            // "Process invocation: [WaitForProcessFinish:False][x.exe a]" is parsed from the '['.
            return File.ReadAllLines(logFilePath)
                       .Where(current => current != null && current.StartsWith(ProcessInvocationPrefix) && current.Length > ProcessInvocationPrefix.Length + 1)
                       .Select(current =>
                               TestProcessInvocation.Parse(current.Substring(ProcessInvocationPrefix.Length + 1)))
                       .ToArray();
        }

        public void ClearLogFile()
        {
            File.Delete(logFilePath);
        }

        #region Private members

        private const string ProcessInvocationPrefix = "Process invocation:";

        private void LogCommandLine(ProcessStartInfo startInfo, bool waitForProcessFinish = false, TimeSpan? waitTimeOut = null)
        {
            // Only the executable's file name is kept, so the same tool run from different folders
            // logs the same command line.
            var processInvocation = new TestProcessInvocation(
                Path.GetFileName(startInfo.FileName),
                startInfo.Arguments,
                waitForProcessFinish,
                waitTimeOut);
            LogCommandLine(processInvocation);
        }

        private void LogCommandLine(TestProcessInvocation processInvocation)
        {
            // Each record ends with Environment.NewLine, so ReadAllLines later sees one invocation
            // per line.
            var content = string.Format("{0} {1}{2}", ProcessInvocationPrefix, processInvocation, Environment.NewLine);
            File.AppendAllText(logFilePath, content);
        }

        #endregion
    }
}
