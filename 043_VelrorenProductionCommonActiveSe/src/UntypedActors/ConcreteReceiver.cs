/*
 * Combines several receivers into one, tried in the order they were added. Each Receive or
 * ReceiveAlways call returns a new ConcreteReceiver whose immutable queue is the old one plus one
 * more entry, leaving the earlier receiver unchanged so that it can be shared or extended in
 * different ways.
 */
namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;
    using System.Collections.Immutable;
    using System.Linq;
    using System.Threading.Tasks;

    using JetBrains.Annotations;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// A concrete object that is the result of the creation of a receiver.  It is important to note that this will never be created outside
    /// of the creation of a receiver particularly through Receiver.Create()
    /// </summary>
    public sealed class ConcreteReceiver : Receiver, ICanReceive
    {
        #region Fields

        private readonly ImmutableQueue<ICanReceive> contents;

        #endregion

        #region Constructors and Destructors

        internal ConcreteReceiver(ICanReceive receiver)
        {
            this.contents = ImmutableQueue.Create<ICanReceive>(receiver);
        }

        internal ConcreteReceiver(ConcreteReceiver parent, ICanReceive additionalReceiver)
        {
            this.contents = parent.contents.Enqueue(additionalReceiver);
        }
        #endregion

        #region Public Methods and Operators

        [NotNull]
        public ConcreteReceiver ReceiveAlways<TMessage>([NotNull] Action<TMessage> processingAction)
        {
            Preconditions.ArgumentNotNull(processingAction, "processingAction");

            return new ConcreteReceiver(this, new ReceiveActionClass<TMessage>(processingAction));
        }

        [NotNull]
        public ConcreteReceiver Receive<TMessage>([NotNull] Func<TMessage, Task<bool>> processingFunction)
        {
            Preconditions.ArgumentNotNull(processingFunction, "processingFunction");

            return new ConcreteReceiver(this, new ReceiveFunctionClass<TMessage>(processingFunction));
        }

        #endregion

        #region Interface Implementations

        bool ICanReceive.CanReceive(object message)
        {
            // True when any entry accepts the message; ActorBase.Run checks this before it calls
            // Receive.
            return this.contents.Any(rcv => rcv.CanReceive(message));
        }

        Task<bool> ICanReceive.Receive(object message)
        {
            // The first accepting entry handles the message, so an earlier handler for a base type
            // shadows a later one for a derived type; with no accepting entry, First throws
            // InvalidOperationException.
            return this.contents.First(rcv => rcv.CanReceive(message)).Receive(message);
        }

        #endregion
    }
}
