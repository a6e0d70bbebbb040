/*
 * Runs named background actions under one cancellation source and calls a callback when every
 * action recorded so far has finished. Cancelling the source, as Dispose does, abandons each
 * result query registered through AddResultQuery. Task names key a status map, so a duplicate name
 * shares one entry. A lock on the token source keeps adding a task and checking completion from
 * interleaving.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    public class TaskWithCancellation:IDisposable, ITaskCancellation
    {
        public TaskWithCancellation(Action onAllTasksFinished)
        {
            m_onAllTasksFinished = onAllTasksFinished;
            // Registered here so that the Cancel in Dispose runs CancelAll before the source is
            // disposed.
            m_cancellationTokenSource.Token.Register(CancelAll);
        }

        private void CancelAll()
        {
            var api = ServiceDirectory.GetService<IResultService>();
            foreach (var queryPair in m_sentQueries)
            {
                api.AbandonQuery(queryPair.Key);
            }
        }

        public CancellationToken Token => m_cancellationTokenSource.Token;
        /// <summary>
        /// IsDisposed is checked first, so a disposed instance reports true without reading its
        /// token.
        /// </summary>
        public bool IsCancellationRequested => IsDisposed || Token.IsCancellationRequested;

        public void AddResultQuery(IAsyncResult asyncResult)
        {
            m_sentQueries.TryAdd(asyncResult, asyncResult);
        }

        public Task AddTask(Action action, string taskName)
        {
            lock (m_cancellationTokenSource)
            {
                if (m_cancellationTokenSource.Token.IsCancellationRequested)
                {
                    // A task asked for after cancellation is neither run nor recorded, so it
                    // cannot hold back the finished callback.
                    return Task.CompletedTask;
                }
                m_allTaskstatus.TryAdd(taskName, false);
                // The continuation runs whether the action completes, faults or is cancelled
                // before it starts, so each recorded name gets marked done. The returned task is
                // that continuation.
                Task result = Task.Factory.StartNew(action, m_cancellationTokenSource.Token)
                                            .ContinueWith((task1) => SetTaskStatus(taskName));
                
                return result;         
            }
        }

        private bool SetTaskStatus(string taskName)
        {
            lock (m_cancellationTokenSource)
            {
                m_allTaskstatus[taskName] = true;
                var allTasksDone = m_allTaskstatus.All(kvp => kvp.Value);

                // The callback fires each time the map becomes all done, so a task added after an
                // earlier batch has finished triggers it again.
                if (allTasksDone)
                {
                    m_onAllTasksFinished.Invoke();
                }

                return true;
            }
        }

        public bool IsDisposed { get; private set; }
        public void Dispose()
        {
            IsDisposed = true;
            m_cancellationTokenSource?.Cancel();
            m_cancellationTokenSource?.Dispose();
        }

        private readonly Action m_onAllTasksFinished;
        private readonly ConcurrentDictionary<string, bool> m_allTaskstatus = new ConcurrentDictionary<string, bool>();
        private readonly ConcurrentDictionary<IAsyncResult, IAsyncResult> m_sentQueries = new ConcurrentDictionary<IAsyncResult, IAsyncResult>();
        private readonly CancellationTokenSource m_cancellationTokenSource = new CancellationTokenSource();
       
    }
}
