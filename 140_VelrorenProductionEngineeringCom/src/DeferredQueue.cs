using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// Queues items and hands them to its subscribers in batches: on a background task, or at once
    /// on the enqueuing thread when built to execute synchronously.
    /// </summary>
    public class DeferredQueue<T> : IObservable<IEnumerable<T>>
    {
        private readonly bool executeSynchronously;
        private readonly ConcurrentQueue<T> queue = new ConcurrentQueue<T>();
        private readonly Subject<IEnumerable<T>> subject = new Subject<IEnumerable<T>>();
        private readonly object drainLock = new object();
        private int pending;

        public DeferredQueue() : this(false)
        {
        }

        public DeferredQueue(bool executeSynchronously)
        {
            this.executeSynchronously = executeSynchronously;
        }

        /// <summary>Whether no item waits and no batch is being delivered.</summary>
        public bool IsIdle => Volatile.Read(ref pending) == 0;

        public void Enqueue(T item)
        {
            Interlocked.Increment(ref pending);
            queue.Enqueue(item);
            if (executeSynchronously) Drain();
            else Task.Run(Drain);
        }

        public IDisposable Subscribe(IObserver<IEnumerable<T>> observer) => subject.Subscribe(observer);

        private void Drain()
        {
            lock (drainLock)
            {
                var batch = new List<T>();
                while (queue.TryDequeue(out var item)) batch.Add(item);
                if (batch.Count == 0) return;
                try
                {
                    subject.OnNext(batch);
                }
                finally
                {
                    Interlocked.Add(ref pending, -batch.Count);
                }
            }
        }
    }
}
