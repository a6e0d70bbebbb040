using System;
using System.Threading;

namespace NORVOTOR.Utilities
{
    // https://blogs.msdn.microsoft.com/pfxteam/2012/05/08/threads-vs-tasks/

    public class RecurringTask : IDisposable
    {
        // Timer object for scheduling subsequent invocations
        // This should be the only "long-lived" object in use
        private Timer _timer;

        // Represents the interval between invocations of the supplied method
        private TimeSpan _period;

        // Represents the TimerCallback (delegate) that encapsulates the method being invoked
        private TimerCallback _callback;

        // Provides synchronization between Stop and Invoke
        private object _threadLock = new Object();

        // Indicates whether the encapsulated method is currently being invoked
        private Boolean _isInvoking;

        // Tracks the time of the last invocation
        private DateTime _lastInvoked;

        // Facilitates cancellation of the encapsulated method
        private CancellationTokenSource _cancelSource;

        // Observe the notification of 'Trace' event
        public static event EventHandler<DiagnosticsEventArgs> Trace;

        #region Constructors

        ///<param name="state">An object containing information to be used by the callback method, or null</param>
        public RecurringTask(TimerCallback callback, TimeSpan period, object state = null)
        {
            _callback = callback;

            // Create the underlying Timer in disabled state
            _timer = new Timer(Invoke, state, Timeout.Infinite, Timeout.Infinite);

            // This must precede the Period assignment, because the setter computes the first due
            // time from _lastInvoked; the first run comes one period after construction.
            _lastInvoked = DateTime.Now; //initialise the object
            Period = period;
        }

        #endregion Constructors

        #region Dispose/Finalize Pattern

        ~RecurringTask()
        {
            Dispose(false);
        }

        // Called by Dispose(), or by the finalizer to cleanup resources
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        // Called by Dispose() or the finalizer to cleanup resources
        private void Dispose(bool disposing)
        {
            // The disposing flag is ignored, and both paths stop quietly so no Trace handlers run
            // from the finalizer.
            Stop(true);
        }

        #endregion Dispose/Finalize Pattern

        #region Public Members

        ///<summary>
        /// Gets or sets the time interval between method invocations.
        ///</summary>
        ///<remarks>
        /// <para>
        ///   Setting a value of <see cref="TimeSpan.Zero">TimeSpan.Zero</see> suspends the task's execution.
        ///</para><para>
        ///   If the task is executing when the period is modified, the period is stored
        ///   and applied subsequent to the conclusion of the current execution.
        /// </para>
        ///</remarks>
        public TimeSpan Period
        {
            // WARNING: If the period is set to zero, the periodic task will be suspended.
            //          Resuming the periodic task will need to be done manually.

            get
            {
                return new TimeSpan(_period.Ticks);
            }
            set
            {
                lock (_threadLock)
                {
                    // While the callback runs, only the value is stored. Invoke's finally block
                    // reads it through PeriodMilliseconds to schedule the next run, so the timer
                    // is not re-armed twice.
                    if (_isInvoking)
                    {
                        // Store the new period, this will be read by the Invoke thread when it
                        //  finishes.
                        _period = value;

                        return;
                    }

                    if (value == TimeSpan.Zero)
                    {
                        // Suspend the task
                        Stop();
                    }
                    else
                    {
                        // Calculate the due time for next invocation
                        TimeSpan dueTime = _lastInvoked + value - DateTime.Now;

                        // Use 0 for negative due time (TimeSpan converted to int represented in milliseconds)
                        int nextWaitTime = (dueTime <= TimeSpan.Zero) ? 0 : GetPeriodMilliseconds(dueTime);

                        // The period argument is always Infinite, so each firing is one-shot and
                        // the next one is armed only after the callback returns. This keeps runs
                        // from overlapping.
                        _timer.Change(nextWaitTime, Timeout.Infinite);
                    }

                    _period = value;
                }
            }
        }

        ///<summary>
        /// Restarts a repeatable <see cref='RecurringTask' /> that has been stopped.
        ///</summary>
        public void Restart()
        {
            lock (_threadLock)
            {
                if (_isInvoking)
                {
                    // A run is in progress; it re-arms the timer itself when it completes.
                    _cancelSource.Dispose();
                    _cancelSource = new CancellationTokenSource();
                    return;
                }

                // Under the same lock, so a run cannot begin between the check and the stop.
                Stop();
            }

            //Debug message
            EmitDiagnostics($"Re-starting timer.");

            // The full period is counted from now, not from the last run. A zero period leaves the
            // task stopped.
            _timer.Change(PeriodMilliseconds, Timeout.Infinite);
        }

        ///<summary>
        /// Prevents execution of a repeatable <see cref="RecurringTask" />
        /// that has been restarted.
        ///</summary>
        public void Stop()
        { Stop(false); }

        ///<summary>
        /// Prevents execution of a repeatable <see cref="RecurringTask" /> that has been restarted.
        ///</summary>
        ///<param name="quiet">if set to <see langword="true" /> silence diagnostics.</param>
        private void Stop(bool quiet)
        {
            bool _cancelRequested = false;

            lock (_threadLock)
            {
                // Check whether the callback is currently being invoked
                if (_cancelSource != null)
                {
                    // A non-null source means a run is in progress. The timer is then left alone
                    // and only cancellation is signalled.
                    _cancelRequested = true;

                    if (!quiet)
                    {
                        // Debug message
                        EmitDiagnostics($"Cancelling timer.");
                    }

                    // The callback is currently being invoked, so signal that it should cancel
                    _cancelSource.Cancel();
                }
            }

            if (!_cancelRequested)
            {
                if (!quiet)
                {
                    // Debug message
                    EmitDiagnostics($"Disabling timer.");
                }

                // Change throws ObjectDisposedException on a disposed timer. It is swallowed so
                // Stop, also reached from the finalizer, never throws.
                try
                {
                    _timer.Change(Timeout.Infinite, Timeout.Infinite);
                }
                catch (ObjectDisposedException) { }
            }
        }

        #endregion Public Members

        #region Private/Protected Members

        private void Invoke(object stateInfo)
        {
            try
            {
                int nextWaitTime;

                // Prevent Stop() until complete
                lock (_threadLock)
                {
                    // Each run gets a fresh source, and Stop treats its presence as the sign that
                    // a run is active.
                    _cancelSource = new CancellationTokenSource();
                    _isInvoking = true;
                }

                try
                {
                    // Invoke the encapsulated method
                    _callback(stateInfo);
                }
                finally // Ensure the following continues after cancellation is requested
                {
                    lock (_threadLock)
                    {
                        // The completion time is recorded, not the start time, so the interval is
                        // measured between the end of one run and the start of the next.
                        _lastInvoked = DateTime.Now;

                        //Restart the timer - either with the newly set value or the old period value,
                        // unless Stop was called during the run
                        nextWaitTime = _cancelSource.IsCancellationRequested ? Timeout.Infinite : PeriodMilliseconds;

                        //Clean-up
                        _cancelSource.Dispose();
                        _cancelSource = null;
                        _isInvoking = false;
                    }
                }

                //Debug message
                EmitDiagnostics($"Re-starting timer.");
                // Set timer to fire at next interval
                _timer.Change(nextWaitTime, Timeout.Infinite);
            }
            catch (OperationCanceledException)
            {
                //Debug message
                EmitDiagnostics($"Handled OperationCanceledException, disabling timer.");

                // If the callback ends by throwing OperationCanceledException, the timer is
                // disabled instead of re-armed.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private void EmitDiagnostics(String message)
        {
            // The event is static, so subscribers receive messages from every instance, with this
            // as the sender.
            Trace?.Invoke(this, new DiagnosticsEventArgs(message));
        }

        // Calculates the number of milliseconds to represent the instantiated interval
        private int PeriodMilliseconds
        {
            get
            {
                lock (_threadLock)
                {
                    if (TimeSpan.Zero == _period)
                    {
                        // Timeout.Infinite is -1, so a zero period never fires.
                        return Timeout.Infinite;
                    }
                    else
                        return GetPeriodMilliseconds(_period);
                }
            }
        }

        ///<summary>
        ///Convert a Timespan object to milliseconds.
        ///</summary>
        ///<param name="period"></param>
        ///<returns>the milliseconds of the task period's execution interval.</returns>
        private static int GetPeriodMilliseconds(TimeSpan period)
        {
            //Convert a floating-point value to the next whole number using floor.
            return Convert.ToInt32(Math.Floor(period.TotalMilliseconds));
        }

        #endregion Private/Protected Members
    }
}
