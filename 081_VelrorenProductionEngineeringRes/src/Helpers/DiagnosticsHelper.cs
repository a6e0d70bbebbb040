/*
 * Writes timing messages to the trace output, but only while activated. Activate sets the flag,
 * and each ResultTimer copies it when created, so a later call to Activate does not change timers
 * already running. A timer starts measuring as soon as it is built and writes "<message> took
 * <milliseconds>" when printed or disposed.
 */
using System;
using System.Diagnostics;

namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    // This class CAN NOT be used in any context other than reporting performance during this plugin loading process,
    // in particular it can NOT be used in BulkImply context as it won't work, as they will try to unload the library
    public class DiagnosticsHelper
    {
        private bool canPrint;

        public class ResultTimer : IDisposable
        {
            private readonly bool canPrint;
            private readonly Stopwatch timer = Stopwatch.StartNew();
            /// <summary>
            /// Set by Print, so that Dispose only stops the watch instead of writing a second line.
            /// </summary>
            private bool printed;

            public string Message { get; set; } = string.Empty;

            public ResultTimer(bool canPrint)
            {
                this.canPrint = canPrint;
            }

            public ResultTimer(bool canPrint, string message) : this(canPrint)
            {
                Message = message;
            }

            public void Dispose()
            {
                if (!printed)
                {
                    Print();
                }
                else
                {
                    Stop();
                }
            }

            public void Stop()
            {
                timer.Stop();
            }

            /// <summary>
            /// Stopwatch.Start does not reset the watch, so a restarted timer adds the new interval
            /// to the time already measured.
            /// </summary>
            public void Start()
            {
                Stop();
                timer.Start();
            }

            public void Print(string msg)
            {
                Message = msg;
                Print();
            }

            /// <summary>
            /// Marks the timer as printed even when nothing is written (output disabled or empty
            /// message), so a later Dispose will not try again.
            /// </summary>
            public void Print()
            {
                Stop();
                printed = true;
                if (!canPrint)
                {
                    return;
                }

                if (string.IsNullOrEmpty(Message))
                {
                    return;
                }

                Trace.WriteLine($"{Message} took {timer.ElapsedMilliseconds}");
            }
        }

        /// <summary>
        /// Announces the start with Trace.Write, which adds no line break, then returns a timer
        /// carrying the same message for the closing line.
        /// </summary>
        public ResultTimer StartTimer(string msg)
        {
            Print("Starting: " + msg);
            return new ResultTimer(canPrint, msg);
        }

        /// <summary>
        /// This timer has an empty message, so nothing is written unless Message is set or
        /// Print(msg) is called.
        /// </summary>
        public ResultTimer StartTimer()
        {
            return new ResultTimer(canPrint);
        }

        public void Activate(bool b)
        {
            canPrint = b;
        }

        public void Print(string msg)
        {
            if (!canPrint)
            {
                return;
            }
            Trace.Write(msg);
        }
    }
}
