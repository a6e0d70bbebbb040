/*
 * Records one intercepted process call as a command line, a wait flag and an optional timeout, and
 * round-trips it through a one-line text form. ToString writes
 * [WaitForProcessFinish:flag][command], or [WaitForProcessFinish:flag;WaitTimeOut:span][command]
 * when a timeout is set. Parse reads that form back with a regular expression and throws
 * ArgumentException for anything else.
 */
using System;
using System.Text.RegularExpressions;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Class to Describe an interception of a call to a Process instance
    /// takes a process start info and captures the instance fields to a serializable list of properties
    /// </summary>
    internal class TestProcessInvocation
    {
        private const string WaitForProcessFinishString = "WaitForProcessFinish";
        private const string WaitTimeOutString = "WaitTimeOut";

        #region Constructors

        internal TestProcessInvocation(string commandLine,
                                       bool waitForProcessFinish,
                                       TimeSpan? waitTimeOut)
        {

            CommandLine = commandLine;
            WaitForProcessFinish = waitForProcessFinish;
            WaitTimeout = waitTimeOut;

        }
        internal TestProcessInvocation(string executable,
                                       string arguments,
                                       bool waitForProcessFinish,
                                       TimeSpan? waitTimeOut)
        {

            // Joins executable and arguments with one space. For example, x.exe with /add "C:\d"
            // gives x.exe /add "C:\d", and empty arguments leave a trailing space.
            CommandLine = string.Format("{0} {1}", executable, arguments);
            WaitForProcessFinish = waitForProcessFinish;
            WaitTimeout = waitTimeOut;

        }

        #endregion

        internal string CommandLine
        {
            get;
            set;
        }
        internal bool WaitForProcessFinish
        {
            get;
            set;
        }
        internal TimeSpan? WaitTimeout
        {
            get;
            set;
        }

        public override string ToString()
        {
            if (WaitTimeout != null)
            {
                return string.Format("[{0}:{1};{2}:{3}][{4}]", WaitForProcessFinishString, WaitForProcessFinish, WaitTimeOutString, WaitTimeout, CommandLine);
            }

            return string.Format("[{0}:{1}][{2}]", WaitForProcessFinishString, WaitForProcessFinish, CommandLine);
        }

        internal static TestProcessInvocation Parse(string line)
        {
            // The command group ends at the first ']', and the timeout group accepts only digits
            // and colons. Timeouts round-trip only when under a day and in whole seconds, such as
            // 00:00:20 from a 20000 ms wait.
            var regex = new Regex(@"^\s*(\[WaitForProcessFinish:(?<waitForProcessFinishValue>\w+)(;WaitTimeOut:(?<waitTimeOutValue>[0-9:]+))?\]\[(?<commandLineValue>[^\]]+)])$",
                RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
            var match = regex.Match(line);

            if (!match.Success)
            {
                throw new ArgumentException("Cannot parse line: " + line);
            }

            var waitForProcessFinish = false;
            // bool.TryParse accepts True or False in any case, as ToString writes them; other word
            // characters throw.
            if (!bool.TryParse(match.Groups["waitForProcessFinishValue"].Value, out waitForProcessFinish))
            {
                throw new ArgumentException("Cannot parse line [waitForProcessFinish]: " + line);
            }

            TimeSpan? waitTimeOut = null;
            // When the optional group is absent its value is empty, which leaves WaitTimeout null
            // so ToString reproduces the shorter form.
            if (!string.IsNullOrEmpty(match.Groups["waitTimeOutValue"].Value))
            {
                TimeSpan timeOutValue;
                if (!TimeSpan.TryParse(match.Groups["waitTimeOutValue"].Value, out timeOutValue))
                {
                    throw new ArgumentException("Cannot parse line [waitTimeOut]: " + line);
                }
                waitTimeOut = timeOutValue;
            }

            return new TestProcessInvocation(match.Groups["commandLineValue"].Value, waitForProcessFinish, waitTimeOut);
        }
    }
}
