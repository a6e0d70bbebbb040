/*
 * Queues tasks from any thread and runs them one by one on whichever thread calls Run. A producer
 * locks the queue to add a task, then calls the OnEnqueued hook and signals the auto-reset handle,
 * so a waiting consumer wakes and calls Run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Linguacode
{
    public class OfmTaskQueue : ITaskQueueProducer, ITaskQueueConsumer
    {
        Queue<Task> _queue = new Queue<Task>();
        AutoResetEvent _waitHandle = new AutoResetEvent(false);
        public OfmTaskQueue()
        {
        }

        public virtual void EnqueueTask(Task t)
        {
            if (t == null)
            {
                throw new ArgumentNullException("t");
            }

            lock (_queue)
            {
                _queue.Enqueue(t);
            }

            OnEnqueued();
            _waitHandle.Set();
        }


        public virtual WaitHandle WaitHandle { get { return _waitHandle; } }

        public void Run()
        {
            int itemsLeft = 0;
            do
            {
                Task t = null;
                lock (_queue)
                {
                    // The count is read before dequeuing, so the loop ends only after a pass finds
                    // the queue empty.
                    itemsLeft = _queue.Count;
                    if (itemsLeft > 0)
                    {
                        t = _queue.Dequeue();
                    }
                }
                if (t != null)
                {
                    // Runs outside the lock, so a task may enqueue more work, which this same loop
                    // then picks up.
                    t.RunSynchronously();
                }
            } while (itemsLeft > 0);

        }

        protected virtual void OnEnqueued()
        {
        }
    }
}
