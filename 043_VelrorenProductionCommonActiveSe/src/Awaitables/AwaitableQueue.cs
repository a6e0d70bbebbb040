/*
 * A thread-safe first-in, first-out queue whose consumers either take an item at once or get a
 * one-shot awaitable that completes when an item is handed to them later. One lock guards both the
 * item queue and a line of pending awaiters. ProcessAwaitersLocked runs after each Enqueue and
 * after each newly queued waiter, and it hands items to waiters strictly in the order they asked.
 * Immediate takes are allowed only while no waiter is pending, so a caller cannot jump the line.
 * Dispose disposes the pending awaiters and sets the awaiter line to null, and that null is the
 * disposed flag for every later call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.Awaitables
{
    public sealed class AwaitableQueue<TItem>
        : IEnumerable<TItem>,
          IDisposable,
          ICanEnqueue<TItem>,
          ICanDequeueAwaitable<TItem>,
          ICanTryDequeue<TItem>
    {
        private readonly Queue<TItem> queue;
        private readonly object syncRoot = new object();

        /// <summary>
        /// This field is not readonly because null marks the queue as disposed.
        /// </summary>
        private Queue<CancelableAwaiter> awaiters = new Queue<CancelableAwaiter>();

        public AwaitableQueue()
        {
            queue = new Queue<TItem>();
        }

        public AwaitableQueue(IEnumerable<TItem> items)
        {
            queue = new Queue<TItem>(items);
        }

        public int Count
        {
            get
            {
                lock ( syncRoot )
                {
                    ThrowIfDisposed();
                    return queue.Count;
                }
            }
        }

        public void Clear()
        {
            lock ( syncRoot )
            {
                ThrowIfDisposed();
                queue.Clear();
            }
        }

        /// <summary>
        /// Every request is queued with CancellationToken.None, so it can end only by receiving an
        /// item or by disposal.
        /// </summary>
        public IPseudoAwaitable<TItem> DequeueAwaitable()
        {
            var dequeueResult = new OneTimeValueAwaiter<TItem>();

            lock ( syncRoot )
            {
                // For example, with two items stored and no waiters, the first item is returned at
                // once as an already completed awaitable.
                if ( CanOpportunisiticallyDequeue() )
                {
                    dequeueResult.SetResult( queue.Dequeue() );
                }
                else
                {
                    awaiters.Enqueue( new CancelableAwaiter( CancellationToken.None, dequeueResult ) );
                    // This pass also removes completed waiters at the head, so the new waiter may
                    // be served in the same call.
                    ProcessAwaitersLocked();
                }
            }

            return dequeueResult;
        }

        /// <summary>
        /// A repeated call returns early and does not throw. Stored items are kept, but every other
        /// member then throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            lock ( syncRoot )
            {
                if ( awaiters == null )
                    return;

                foreach ( var awaiter in awaiters )
                    awaiter.Dispose();

                awaiters.Clear();
                awaiters = null;
            }
        }

        public void Enqueue( TItem value )
        {
            lock ( syncRoot )
            {
                ThrowIfDisposed();

                queue.Enqueue( value );
                ProcessAwaitersLocked();
            }
        }

        public IEnumerator<TItem> GetEnumerator()
        {
            // Enumerates a snapshot, so later changes to the queue do not affect it; the snapshot
            // itself is taken under the lock.
            lock ( syncRoot )
            {
                ThrowIfDisposed();

                return queue.ToImmutableList().GetEnumerator();
            }
        }

        /// <summary>
        /// Queue&lt;T&gt;.Peek throws InvalidOperationException when no item is stored.
        /// </summary>
        public TItem Peek()
        {
            lock ( syncRoot )
            {
                ThrowIfDisposed();

                return queue.Peek();
            }
        }

        /// <summary>
        /// This returns false even when items are stored if a waiter is pending. It throws if the
        /// queue is disposed.
        /// </summary>
        public bool TryDequeue( out TItem item )
        {
            lock ( syncRoot )
            {
                var canDequeue = CanOpportunisiticallyDequeue();
                item = canDequeue ? queue.Dequeue() : default(TItem);
                return canDequeue;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// It must be called under the lock, and it throws if the queue is disposed.
        /// </summary>
        private bool CanOpportunisiticallyDequeue()
        {
            ThrowIfDisposed();
            return awaiters.Count == 0 && queue.Count > 0;
        }

        private void ProcessAwaiterCancellation()
        {
            lock ( syncRoot )
            {
                if ( awaiters == null )
                    return;

                var cancelled = awaiters.Where( cancellableAwaiter =>
                    {
                        var token = cancellableAwaiter.Token;
                        var awaiter = cancellableAwaiter.Awaiter;
                        return token.IsCancellationRequested && !awaiter.IsCompleted;
                    } );

                foreach ( var awaiter in cancelled )
                    awaiter.Cancel();
            }
        }

        /// <summary>
        /// The caller must hold the lock. The loop settles the head waiter: a completed one is
        /// dropped, one with a cancelled token is failed, and any other gets the oldest item. For
        /// example, with waiters A and B and one item, A receives the item, and the loop stops on
        /// the empty item queue while B stays pending.
        /// </summary>
        private void ProcessAwaitersLocked()
        {
            while ( awaiters != null )
            {
                if ( awaiters.Count == 0 )
                    break;

                var awaiter = awaiters.Peek();

                if ( awaiter.Awaiter.IsCompleted )
                {
                    awaiters.Dequeue();
                }
                else if ( awaiter.Token.IsCancellationRequested )
                {
                    awaiter = awaiters.Dequeue();
                    awaiter.Cancel();
                }
                else
                {
                    // This stops at the first live waiter, so later waiters are never served ahead
                    // of it.
                    if ( queue.Count == 0 )
                        break;

                    awaiter = awaiters.Dequeue();
                    var value = queue.Dequeue();
                    awaiter.Awaiter.SetResult( value );
                }
            }
        }

        private void ThrowIfDisposed()
        {
            if ( awaiters == null )
                throw new ObjectDisposedException( "AwaitableQueue<TItem>" );
        }

        /// <summary>
        /// Pairs a one-shot awaiter with the token that can cancel it. Copies of this struct refer
        /// to the same awaiter object.
        /// </summary>
        private struct CancelableAwaiter : IDisposable
        {
            public readonly OneTimeValueAwaiter<TItem> Awaiter;
            public readonly CancellationToken Token;

            public CancelableAwaiter(
                CancellationToken token,
                [NotNull] OneTimeValueAwaiter<TItem> awaiter )
            {
                Preconditions.ArgumentNotNull( awaiter, nameof( awaiter ) );

                Token = token;

                Awaiter = awaiter;
            }

            /// <summary>
            /// The completed check keeps an awaiter from being completed twice.
            /// </summary>
            public void Cancel()
            {
                if ( !Awaiter.IsCompleted )
                    Awaiter.SetException( new OperationCanceledException( Token ) );
            }

            public void Dispose()
            {
                Awaiter.Dispose();
            }
        }
    }
}
