/*
 * Runs a below-normal-priority background thread that wakes every SleepTimeSecs seconds and
 * scavenges every registered IScavengeable in batches, passing the current UTC time to each.
 * ForceScavenge starts one shared worker task or joins the running one, and a request that arrives
 * mid-pass makes that task restart from the first object. Pause and Resume keep a nesting count
 * that holds the timer thread back before its next pass. ExpireAll repeats forced passes with
 * DateTime.MaxValue as the time until no live objects remain, three tries are used, or the timeout
 * runs out. Dispose, or the system entering the Disintegrating state, ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
    internal class ScavengerService : IScavengerService, IDisposable
    {
        private const int BatchSize = 1000;
        private const int DefaultSleepTimeSecs = 15;
        private const int DefaultPauseTimeMS = 100;

        private int m_PauseCounter;
        /// <summary>
        /// 0 means no pass is running, 1 means a pass is running, and more than 1 means a new
        /// request came in during the pass, so it must restart.
        /// </summary>
        private int m_ForcedRunCounter;
        private readonly object m_PauseLock = new Object();
        private readonly ManualResetEvent m_TeardownEvent = new ManualResetEvent(false);
        /// <summary>
        /// Starts signalled, so the thread runs freely until the first Pause resets it.
        /// </summary>
        private readonly ManualResetEvent m_PauseEvent = new ManualResetEvent(true);
        private volatile Task m_ScavengeTask;
        private readonly object m_ScavengeTaskLock = new Object();
        private readonly Thread m_ScavengerThread;
        /// <summary>
        /// Each entry wraps a registered object so its last returned live count is cached; the list
        /// object itself is the lock for all access.
        /// </summary>
        private readonly List<TrackedScavengeable> m_ScavengeableObjects = new List<TrackedScavengeable>();

        private bool m_Disposed;
        private int m_SleepTimeSecs = DefaultSleepTimeSecs;
        private int m_PauseTimeMS = DefaultPauseTimeMS;
        private bool m_ExpireAll;

        public ScavengerService()
        {
            m_ScavengerThread = new Thread(ScavengeThread);
            m_ScavengerThread.IsBackground = true;
            m_ScavengerThread.Name = "Scavenger Thread";
            m_ScavengerThread.Priority = ThreadPriority.BelowNormal;
            m_ScavengerThread.Start();
            // Subscribing here means the service disposes itself when the system disintegrates,
            // even if no owner calls Dispose.
            NuSystem.SystemStateChanged += (sender, e) =>
                {
                    if (e.State == NuSystemState.Disintegrating)
                    {
                        Dispose();
                    }
                };
        }

        public int SleepTimeSecs
        {
            get { return m_SleepTimeSecs; }
            set { m_SleepTimeSecs = value; }
        }

        public int PauseTimeMS
        {
            get { return m_PauseTimeMS; }
            set { m_PauseTimeMS = value; }
        }

        private void ScavengeThread()
        {
            while (!m_Disposed)
            {
                // WaitOne returns true only when Dispose sets the teardown event; a timeout means
                // it is time for a regular pass.
                if (m_TeardownEvent.WaitOne(SleepTimeSecs * 1000))
                {
                    break;
                }
                if (m_PauseCounter > 0)
                {
                    m_PauseEvent.WaitOne();
                }
                // A -1 timeout blocks this thread until the pass ends, so timed passes never
                // overlap, and the next sleep counts from when the pass finished.
                ForceScavenge(-1);
            }
        }

        private void ScavengeWorker()
        {
            do
            {
                // Resets any queued requests to one running pass; callers who increment during the
                // pass push the counter above 1.
                Interlocked.Exchange(ref m_ForcedRunCounter, 1);
                try
                {
                    var scavengeableObjects = new TrackedScavengeable[BatchSize];
                    var startIndex = 0;
                    int numRead;
                    // The pass stops early if the service is disposed or a new request has raised
                    // the counter, leaving the outer loop to decide whether to restart.
                    while (!m_Disposed &&
                           m_ForcedRunCounter == 1 &&
                           (numRead = GetBatch(scavengeableObjects, startIndex)) > 0)
                    {
                        startIndex += numRead;
                        // Take(numRead) limits the work to the slots just filled, because slots
                        // beyond numRead may still hold objects from an earlier batch.
                        var batch = from scavengeableObject in scavengeableObjects.Take(numRead)
                            where scavengeableObject != null && scavengeableObject.HasEntries
                            select scavengeableObject;
                        foreach (var scavengeable in batch)
                        {
                            lock (scavengeable.SyncRoot)
                            {
                                int numExpired;
                                int totalNumExpired;
                                int numScavenged;

                                // Scavenging under the object's own SyncRoot keeps it from running
                                // at the same time as other code that locks that root.
                                scavengeable.Scavenge(m_ExpireAll ? DateTime.MaxValue : DateTime.UtcNow, out numExpired,
                                    out totalNumExpired, out numScavenged);
                            }
                            // Stops the batch as soon as another request arrives, so the restart
                            // begins from index 0 without finishing this pass first.
                            if (m_ForcedRunCounter > 1)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and the outer loop still checks the counter, so a failing
                    // pass can restart if new requests are pending.
                    NuLogger.Error(string.Format(@"Failed to complete scavenge pass: {0}", ex));
                }
            } while (Interlocked.CompareExchange(ref m_ForcedRunCounter, 0, 1) != 1);
        }

        /// <summary>
        /// Sums the cached counts, but saturates to int.MaxValue if any entry reports int.MaxValue.
        /// For example, counts 3 and 5 give 8, but an entry that has never been scavenged makes the
        /// whole result int.MaxValue.
        /// </summary>
        protected int LiveObjectCount
        {
            get
            {
                var result = 0;
                lock (m_ScavengeableObjects)
                {
                    foreach (var scavengeableObject in m_ScavengeableObjects)
                    {
                        if (scavengeableObject.LiveObjectCount == int.MaxValue)
                        {
                            result = int.MaxValue;
                            break;
                        }
                        result += scavengeableObject.LiveObjectCount;
                    }
                }
                return result;
            }
        }

        private int GetBatch(TrackedScavengeable[] objects, int startIndex)
        {
            lock (m_ScavengeableObjects)
            {
                // With 2500 objects and startIndex 2000, this gives min(1000, 500) = 500; once
                // startIndex reaches Count it gives 0, which ends the pass.
                var numToRead = Math.Min(objects.Length, Math.Max(0, m_ScavengeableObjects.Count - startIndex));
                if (numToRead > 0)
                {
                    // Copying under the lock and scavenging outside it lets Register and
                    // Unregister run while a pass is in progress.
                    m_ScavengeableObjects.CopyTo(startIndex, objects, 0, numToRead);
                }
                return numToRead;
            }
        }

        public void Register(IScavengeable scavengeable)
        {
            lock (m_ScavengeableObjects)
            {
                // TrackedScavengeable.Equals accepts a raw IScavengeable, so registering the same
                // object twice adds only one entry.
                var existingIndex = m_ScavengeableObjects.Find(x => x.Equals(scavengeable));
                if (existingIndex == null)
                {
                    m_ScavengeableObjects.Add(new TrackedScavengeable(scavengeable));
                }
            }
        }

        public void Unregister(IScavengeable scavengeable)
        {
            lock (m_ScavengeableObjects)
            {
                var existingIndex = m_ScavengeableObjects.FindIndex(x => x.Equals(scavengeable));
                if (existingIndex >= 0)
                {
                    m_ScavengeableObjects.RemoveAt(existingIndex);
                }
            }
        }

        public bool ForceScavenge(int millisecondsTimeout)
        {
            Task task;
            lock (m_ScavengeTaskLock)
            {
                // Only the call that moves the counter from 0 to 1 starts a task; later callers
                // raise the counter and share the same task.
                if (Interlocked.Increment(ref m_ForcedRunCounter) == 1)
                {
                    m_ScavengeTask = Task.Factory.StartNew(ScavengeWorker);
                }
                task = m_ScavengeTask;
            }
            try
            {
                return task.Wait(millisecondsTimeout);
            }
            catch (AggregateException e)
            {
                // Handle rethrows unless every inner exception is a TaskCanceledException; in that
                // case the call reports false, as it does on timeout.
                e.Handle(x => x is TaskCanceledException);
                return false;
            }
        }

        /// <summary>
        /// Calls from the scavenger thread itself are ignored, so the thread cannot block itself on
        /// the pause event. Pauses nest, and only the first one resets the event.
        /// </summary>
        public void Pause()
        {
            if (Thread.CurrentThread == m_ScavengerThread)
            {
                return;
            }
            lock (m_PauseLock)
            {
                if (Interlocked.Increment(ref m_PauseCounter) == 1)
                {
                    m_PauseEvent.Reset();
                }
            }
        }

        public IDisposable Suspend()
        {
            // Wraps Pause and Resume in a DisposableToken and returns it as an IDisposable.
            var disposableToken = new DisposableToken(() => Pause(), () => Resume(), true);
            return disposableToken;
        }

        public void Resume()
        {
            if (Thread.CurrentThread == m_ScavengerThread)
            {
                return;
            }
            lock (m_PauseLock)
            {
                // The event is set only when the count returns to zero, so every Pause needs a
                // matching Resume.
                if (Interlocked.Decrement(ref m_PauseCounter) == 0)
                {
                    m_PauseEvent.Set();
                }
            }
        }

        public void ExpireAll(int millisecondsTimeout)
        {
            try
            {
                // While set, every pass, including timed ones on the background thread, passes
                // DateTime.MaxValue to Scavenge in place of the current time.
                m_ExpireAll = true;
                const int maxTryCount = 3;
                var tryCount = maxTryCount;
                var startTime = DateTime.Now;
                int timeoutRemaining;
                // A newly registered object reports int.MaxValue until it has been scavenged, so a
                // single unscavenged registration makes at least one pass run.
                while (LiveObjectCount > 0 && tryCount > 0 &&
                       ComputeTimeoutRemaining(millisecondsTimeout, startTime, out timeoutRemaining))
                {
                    tryCount--;
                    ForceScavenge(timeoutRemaining);
                }
            }
            finally
            {
                // Clearing the flag in finally returns later passes to real-time expiry even if a
                // pass throws.
                m_ExpireAll = false;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Setting the teardown event wakes the timer thread at once, and the disposed flag stops a
        /// running worker at its next batch check.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            m_Disposed = true;
            m_TeardownEvent.Set();
        }

        /// <summary>
        /// Passes -1 through as an infinite wait. Otherwise, with 5000 ms allowed and 1200 ms gone,
        /// it returns 3800 and true; once the result goes negative it returns false.
        /// </summary>
        private static bool ComputeTimeoutRemaining(int millisecondsTimeout, DateTime startTime, out int timeoutRemaining)
        {
            timeoutRemaining = -1;
            if (millisecondsTimeout != -1)
            {
                timeoutRemaining = millisecondsTimeout - (int)DateTime.Now.Subtract(startTime).TotalMilliseconds;
                if (timeoutRemaining < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Equality and hash code are taken from the wrapped object, so list searches can match
        /// either the wrapper or the raw object.
        /// </summary>
        private class TrackedScavengeable : IScavengeable
        {
            private readonly IScavengeable InnerScavengeable;

            public TrackedScavengeable(IScavengeable scavengeable)
            {
                InnerScavengeable = scavengeable;
                // int.MaxValue marks the count as unknown until the first Scavenge stores a real
                // value.
                LiveObjectCount = Int32.MaxValue;
            }

            public override bool Equals(object obj)
            {
                if (InnerScavengeable != null)
                {
                    if (obj is TrackedScavengeable)
                    {
                        return InnerScavengeable.Equals(((TrackedScavengeable)obj).InnerScavengeable);
                    }
                    if (obj is IScavengeable)
                    {
                        return InnerScavengeable.Equals(obj);
                    }
                }
                return ReferenceEquals(this, obj);
            }

            public override int GetHashCode()
            {
                if (InnerScavengeable == null)
                {
                    return base.GetHashCode();
                }
                return InnerScavengeable.GetHashCode();
            }

            public int LiveObjectCount { get; private set; }

            public object SyncRoot
            {
                get { return InnerScavengeable.SyncRoot; }
            }

            public int Scavenge(DateTime now, out int numExpired, out int totalNumExpired, out int numScavenged)
            {
                LiveObjectCount = InnerScavengeable.Scavenge(now, out numExpired, out totalNumExpired, out numScavenged);
                return LiveObjectCount;
            }

            public bool HasEntries
            {
                get { return InnerScavengeable.HasEntries; }
            }
        }
    }
}
