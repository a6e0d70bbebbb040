/*
 * Acts as an actor mailbox backed by an awaitable queue: TellMe wraps each message with its sender
 * in an envelope and enqueues it, the consumer takes envelopes through DequeueAwaitable, and
 * Dispose disposes the queue.
 */
using System;
using Velroren.Production.Common.ActiveServices.Awaitables;
using Velroren.Production.Common.ActiveServices.Internals;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>The default implementation of an ActorMailbox.</summary>
    internal sealed class UnboundedActorMailbox : ICanBeTold, IDisposable, ICanDequeueAwaitable<ActorMessageEnvelope>
    {
        private readonly AwaitableQueue<ActorMessageEnvelope> queue = new AwaitableQueue<ActorMessageEnvelope>();

        public int Count => queue.Count;

        /// <inheritdoc />
        public IPseudoAwaitable<ActorMessageEnvelope> DequeueAwaitable()
        {
            return queue.DequeueAwaitable();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            queue.Dispose();
        }

        /// <summary>
        /// Implemented explicitly, so enqueuing is reachable only through an ICanBeTold reference;
        /// a null message or sender is rejected before anything is queued.
        /// </summary>
        void ICanBeTold.TellMe(object message, IActorRef sender)
        {
            Preconditions.ArgumentNotNull(message, nameof(message));
            Preconditions.ArgumentNotNull(sender, nameof(sender));

            queue.Enqueue(new ActorMessageEnvelope(message, sender));
        }
    }
}
