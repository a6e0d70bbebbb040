// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that its callers use.
using System;
using System.Threading;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// Runs an action once after a short quiet time: each call restarts the wait, so a burst of
    /// calls runs the action once. The action runs on the synchronization context (the UI
    /// thread) of the creator, or on a pool thread when there is none.
    /// </summary>
    public class DelayedActionInvoker : IDisposable
    {
        private readonly object gate = new object();
        private readonly SynchronizationContext context;
        private readonly Timer timer;
        private Action action;

        public DelayedActionInvoker(Action action, int delayMilliseconds = 100)
        {
            this.action = action;
            Delay = delayMilliseconds;
            context = SynchronizationContext.Current;
            timer = new Timer(_ => Run(), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// The quiet time in milliseconds.
        /// </summary>
        public int Delay { get; }

        /// <summary>
        /// Schedules the action given at construction.
        /// </summary>
        public void InvokeDelayed()
        {
            timer.Change(Delay, Timeout.Infinite);
        }

        /// <summary>
        /// Schedules this action in place of the one scheduled before.
        /// </summary>
        public void InvokeDelayed(Action newAction)
        {
            lock (gate)
            {
                action = newAction;
            }

            InvokeDelayed();
        }

        /// <summary>Cancels what is scheduled; nothing runs after this.</summary>
        public void Dispose()
        {
            lock (gate)
            {
                action = null;
            }

            timer.Dispose();
        }

        private void Run()
        {
            Action toRun;
            lock (gate)
            {
                toRun = action;
            }

            if (toRun == null)
            {
                return;
            }

            if (context != null)
            {
                context.Post(_ => toRun(), null);
            }
            else
            {
                toRun();
            }
        }
    }
}
