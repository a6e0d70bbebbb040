using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices.ActiveObjects;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// Runs the tasks of one active object one at a time, in the order they were queued, on pool
    /// threads. Tasks are cancelled through the scheduler's token source, which a restart replaces.
    /// </summary>
    internal sealed class ActiveObjectScheduler : TaskScheduler, IDisposable
    {
        [ThreadStatic]
        private static ActiveObjectScheduler runningScheduler;

        private readonly Queue<Task> tasks = new Queue<Task>();
        private bool isProcessing;
        private CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

        public ActiveObjectScheduler(ActiveObjectBase activeObject)
        {
            ActiveObject = activeObject;
        }

        public ActiveObjectBase ActiveObject { get; }

        public bool IsInScheduledTask => runningScheduler == this;

        public CancellationTokenSource CancellationTokenSource => cancellationTokenSource;

        public CancellationToken CancellationToken => cancellationTokenSource.Token;

        public CancellationSourceAndToken CancellationSourceAndToken
        {
            get
            {
                var source = cancellationTokenSource;
                return new CancellationSourceAndToken(source, source.Token);
            }
        }

        public void AllocateNewCancellationToken()
        {
            cancellationTokenSource = new CancellationTokenSource();
        }

        public void CancelAllTasks()
        {
            cancellationTokenSource.Cancel();
        }

        /// <summary>Cancels the tasks queued so far; tasks queued afterwards run again.</summary>
        public void CancelAllScheduledTasksThenResume()
        {
            var cancelled = cancellationTokenSource;
            AllocateNewCancellationToken();
            cancelled.Cancel();
        }

        public IEnumerable<KeyValuePair<string, string>> GetDiagnosticSnapshotProperties()
        {
            lock (tasks)
            {
                return new[] { new KeyValuePair<string, string>("ActiveObjectScheduler.QueuedTasks", tasks.Count.ToString()) };
            }
        }

        public void Dispose()
        {
            cancellationTokenSource.Dispose();
        }

        protected override void QueueTask(Task task)
        {
            lock (tasks)
            {
                tasks.Enqueue(task);
                if (isProcessing)
                {
                    return;
                }

                isProcessing = true;
            }

            ThreadPool.UnsafeQueueUserWorkItem(_ => ProcessTasks(), null);
        }

        /// <summary>Only the thread already running this scheduler's work may run a task inline.</summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return IsInScheduledTask && !taskWasPreviouslyQueued && TryExecuteTask(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            lock (tasks)
            {
                return tasks.ToArray();
            }
        }

        private void ProcessTasks()
        {
            runningScheduler = this;
            try
            {
                while (true)
                {
                    Task task;
                    lock (tasks)
                    {
                        if (tasks.Count == 0)
                        {
                            isProcessing = false;
                            return;
                        }

                        task = tasks.Dequeue();
                    }

                    TryExecuteTask(task);
                }
            }
            finally
            {
                runningScheduler = null;
            }
        }
    }
}
