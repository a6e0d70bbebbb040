using System;
using System.Collections.Generic;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Base class that provides notification of result files added as part
    /// of a simulation run. 
    /// </summary>
    public abstract class OperationResultStream : IDisposable
    {
        /// <summary>
        /// Event args holding an instance of a result stream
        /// </summary>
        public class DisposedEventArgs : EventArgs
        {
            /// <summary>
            /// Initializes a new instance of the DisposedEventArgs class
            /// </summary>
            /// <param name="stream"></param>
            public DisposedEventArgs(OperationResultStream stream)
            {
                Stream = stream;
            }

            /// <summary>
            /// An instance of a result stream
            /// </summary>
            public readonly OperationResultStream Stream;
        }

        private readonly ManualResetEvent _streamUpdating = new ManualResetEvent(true);
        private int _streamUpdateRefCount;

        /// <summary>A token whose disposal disposes this stream, which hands it back to its result's pool.</summary>
        internal IDisposable DisposeToken()
        {
            return new DisposableToken(Dispose);
        }

        internal IDisposable AcquireUpdateToken()
        {
            // We need to stall sending notifications until the operation completes, but we still need to be able to fire notifications while the
            // completion task is happening, so we "count" the acquires and only reset the event when the count goes from zero to one and set it
            // when the count goes from one to zero
            if (Interlocked.Increment(ref _streamUpdateRefCount) == 1) { _streamUpdating.Reset(); }
            return new DisposableToken(
                () =>
                {
                    if (Interlocked.Decrement(ref _streamUpdateRefCount) == 0) { _streamUpdating.Set(); }
                });
        }

        private System.EventHandler<DisposedEventArgs> DisposedEvent;
        internal event System.EventHandler<DisposedEventArgs> Disposed
        {
            add
            {
                System.EventHandler<DisposedEventArgs> start;
                System.EventHandler<DisposedEventArgs> currentState = DisposedEvent;
                do
                {
                    start = currentState;
                    System.EventHandler<DisposedEventArgs> end = value;
                    System.EventHandler<DisposedEventArgs> desired = (System.EventHandler<DisposedEventArgs>)System.Delegate.Combine(start, end);
                    currentState = System.Threading.Interlocked.CompareExchange(ref DisposedEvent, desired, start);
                } while (currentState != start);
            } 
            remove
            {
                System.EventHandler<DisposedEventArgs> start;
                System.EventHandler<DisposedEventArgs> currentState = DisposedEvent;
                do
                {
                    start = currentState;
                    System.EventHandler<DisposedEventArgs> end = value;
                    System.EventHandler<DisposedEventArgs> desired = (System.EventHandler<DisposedEventArgs>)System.Delegate.Remove(start, end);
                    currentState = System.Threading.Interlocked.CompareExchange(ref DisposedEvent, desired, start);
                } while (currentState != start);
            }
        }

        /// <summary>
        /// Occurs when one or more output files are added during execution
        /// </summary>
        public event EventHandler<FilesAddedEventArgs> OutputFilesAdded;

        private List<ResultFile> _outputFilesAddedQueue = new List<ResultFile>();

        /// <summary>
        /// Occurs when one or more summary files are added during execution
        /// </summary>
        public event EventHandler<FilesAddedEventArgs> SummaryFilesAdded;

        private List<ResultFile> _summaryFilesAddedQueue = new List<ResultFile>();

        /// <summary>
        /// Occurs when one or more plot files are added during execution
        /// </summary>
        public event EventHandler<FilesAddedEventArgs> PlotFilesAdded;

        private List<ResultFile> _plotFilesAddedQueue = new List<ResultFile>();

        /// <summary>
        /// Guards each write to a queue against the swap of that queue.
        /// </summary>
        protected readonly object queueLock = new object();

        protected T SwapQueue<T>(ref T queue, T fresh) where T : class
        {
            lock (queueLock)
            {
                return Interlocked.Exchange(ref queue, fresh);
            }
        }

        /// <summary>
        /// Collects all notifications available and creates an enumerable of items to fire each event
        /// </summary>
        /// <returns>An enumerable of notification delegates</returns>
        public virtual IEnumerable<Action> PrepareNotifications()
        {
            // We capture the results returned by the Exchange statements below to ensure the event arguments cannot be re-added to via closure by
            // the local variable being reused
            var outputFilesAddedQueueCapture = SwapQueue(ref _outputFilesAddedQueue, new List<ResultFile>());
            if (outputFilesAddedQueueCapture.Count > 0) { yield return () => OnOutputFilesAdded(new FilesAddedEventArgs(outputFilesAddedQueueCapture)); }

            var summaryFilesAddedQueueCapture = SwapQueue(ref _summaryFilesAddedQueue, new List<ResultFile>());
            if (summaryFilesAddedQueueCapture.Count > 0) { yield return () => OnSummaryFilesAdded(new FilesAddedEventArgs(summaryFilesAddedQueueCapture)); }

            var plotFilesAddedQueueCapture = SwapQueue(ref _plotFilesAddedQueue, new List<ResultFile>());
            if (plotFilesAddedQueueCapture.Count > 0) { yield return () => OnPlotFilesAdded(new FilesAddedEventArgs(plotFilesAddedQueueCapture)); }
        }

        private void OnOutputFilesAdded(FilesAddedEventArgs e)
        {
            SendNotifications(OutputFilesAdded, e);
        }

        private void OnSummaryFilesAdded(FilesAddedEventArgs e)
        {
            SendNotifications(SummaryFilesAdded, e);
        }

        /// <summary>
        /// Processes the PlotFilesAdded event
        /// </summary>
        /// <param name="e">Details of the new plot files</param>
        protected virtual void OnPlotFilesAdded(FilesAddedEventArgs e)
        {
            SendNotifications(PlotFilesAdded, e);
        }

        /// <summary>
        /// Processes events
        /// </summary>
        /// <typeparam name="T">The type of event args being processed</typeparam>
        /// <param name="handler">The handler function</param>
        /// <param name="e">The event arguments</param>
        protected void SendNotifications<T>(EventHandler<T> handler, T e) where T : EventArgs
        {
            if (_streamUpdating.WaitOne(TimeSpan.FromSeconds(15)) == false) { throw new Exception(Strings.TimeoutWaitingForStreamToBeUnlocked); }

            if (handler != null) { handler(this, e); }
        }

        internal void AddToOutputFilesAddedQueue(ResultFile file)
        {
            lock (queueLock)
            {
                _outputFilesAddedQueue.Add(file);
            }
        }

        internal void AddToSummaryFilesAddedQueue(ResultFile file)
        {
            lock (queueLock)
            {
                _summaryFilesAddedQueue.Add(file);
            }
        }

        internal void AddToPlotFilesAddedQueue(ResultFile file)
        {
            lock (queueLock)
            {
                _plotFilesAddedQueue.Add(file);
            }
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Disposes of this instance
        /// </summary>
        /// <param name="disposing">True if calling Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clear out the queues so no pending files are delivered after disposal
                Interlocked.Exchange(ref _outputFilesAddedQueue, new List<ResultFile>());
                Interlocked.Exchange(ref _summaryFilesAddedQueue, new List<ResultFile>());
                Interlocked.Exchange(ref _plotFilesAddedQueue, new List<ResultFile>());
                OutputFilesAdded = null;
                SummaryFilesAdded = null;
                PlotFilesAdded = null;
                // Let subscribers know the stream has been disposed
                EventHandler<DisposedEventArgs> thisHandler = DisposedEvent;
                if (thisHandler != null) { thisHandler(this, new DisposedEventArgs(this)); }
            }
        }

        /// <summary>
        /// Link to a Disposed event
        /// </summary>
        public class DisposedSubscription : StandardEventSubscription<OperationResultStream, DisposedEventArgs>
        {
            /// <summary>
            /// Initializes a new instance of the DisposedSubscription class.
            /// </summary>
            /// <param name="eventPublisher">The publisher of the event</param>
            /// <param name="del">A subscribing delegate</param>
            /// <param name="useWeakDelegate">Whether the link should use a weak delegation connection.</param>
            public DisposedSubscription(OperationResultStream eventPublisher, System.EventHandler<DisposedEventArgs> del, bool useWeakDelegate = false)
                : base(eventPublisher, del, (x,y) => x.Disposed += y, (x,y) => x.Disposed -= y, useWeakDelegate) { }
        }
    }
}
