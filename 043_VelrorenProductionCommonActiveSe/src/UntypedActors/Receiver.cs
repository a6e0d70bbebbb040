using System;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>Utility class for expressing an <see cref="ICanReceive"/> functionality.</summary>
    /// <remarks>Use <see cref="ReceiveAlways{TMessage}">ReceiveAlways</see> and <see cref="Receive{TMessage}">Receive</see> to create <see cref="ConcreteReceiver">ConcreteReceivers</see> for messages of a given type.</remarks>
    public class Receiver
    {
        /// <summary>Protected constructor.</summary>
        protected Receiver()
        {
        }

        /// <summary>Creates a receiver whose condition always passes.</summary>
        /// <typeparam name="TMessage">Type of messages this receiver handles.</typeparam>
        /// <param name="processingAction">Action to be done when the <see cref="ICanReceive.Receive">Receive</see> method is used.</param>
        /// <returns><see cref="ConcreteReceiver">ConcreteReceiver</see> object created using Receive Always condition and the given <paramref name="processingAction"/>.</returns>
        [NotNull]
        public static ConcreteReceiver ReceiveAlways<TMessage>([NotNull] Action<TMessage> processingAction)
        {
            Preconditions.ArgumentNotNull(processingAction, nameof(processingAction));

            // Each call builds a new ConcreteReceiver. Nothing is cached, so two calls with the
            // same delegate give two separate receivers.
            return new ConcreteReceiver(new ReceiveActionClass<TMessage>(processingAction));
        }

        /// <summary>Creates a receiver whose function tells whether a message has been handled.</summary>
        /// <typeparam name="TMessage">Type of messages this receiver handles.</typeparam>
        /// <param name="processingFunction">Function to be done when the <see cref="ICanReceive.Receive">Receive</see> method is used.</param>
        /// <returns><see cref="ConcreteReceiver">ConcreteReceiver</see> object created using the given <paramref name="processingFunction"/>.</returns>
        [NotNull]
        public static ConcreteReceiver Receive<TMessage>([NotNull] Func<TMessage, Task<bool>> processingFunction)
        {
            Preconditions.ArgumentNotNull(processingFunction, nameof(processingFunction));

            return new ConcreteReceiver(new ReceiveFunctionClass<TMessage>(processingFunction));
        }

        /// <summary>Abstract base class for receive operation classes.</summary>
        /// <typeparam name="TMessage">Type of messages this receiver handles.</typeparam>
        protected abstract class BaseReceiveClass<TMessage> : ICanReceive
        {
            /// <inheritdoc />
            public abstract Task<bool> Receive(object message);

            /// <inheritdoc />
            public bool CanReceive(object message)
            {
                Preconditions.ArgumentNotNull(message, nameof(message));
                // The check uses an "is" test, so subclasses and interface implementations of
                // TMessage are accepted as well. Receive relies on this, since it casts without
                // re-checking.
                return message is TMessage;
            }
        }

        /// <summary>A receiver that executes an action for each received message.</summary>
        /// <typeparam name="TMessage">Type of messages this receiver handles.</typeparam>
        protected class ReceiveActionClass<TMessage> : BaseReceiveClass<TMessage>
        {
            private readonly Action<TMessage> processingAction;

            /// <summary>Initializes a receiver with the specified parameters.</summary>
            /// <param name="processingAction">Action to be done when the <see cref="Receive">Receive</see> method is used.</param>
            public ReceiveActionClass(Action<TMessage> processingAction)
            {
                this.processingAction = processingAction;
            }

            /// <summary>Executes a given <see cref="processingAction">action</see>.</summary>
            /// <param name="message">Object to receive.</param>
            /// <returns><see langword="true"/>.</returns>
            public override Task<bool> Receive(object message)
            {
                Preconditions.ArgumentNotNull(message, nameof(message));

                // The cast throws InvalidCastException if Receive is called with a message that
                // CanReceive would reject, so callers are expected to check CanReceive first.
                processingAction((TMessage)message);
                // An action cannot report that a message went unhandled, so this always reports it
                // as handled. That is the "always" in ReceiveAlways.
                return TaskDone.True;
            }
        }

        /// <summary>A receiver that executes a function for each received message.</summary>
        /// <typeparam name="TMessage">Type of messages this receiver handles.</typeparam>
        protected class ReceiveFunctionClass<TMessage> : BaseReceiveClass<TMessage>
        {
            private readonly Func<TMessage, Task<bool>> processingFunction;

            /// <summary>Initializes a receiver with the specified parameters.</summary>
            /// <param name="processingFunction">Function to be done when the <see cref="Receive">Receive</see> method is used.</param>
            public ReceiveFunctionClass(Func<TMessage, Task<bool>> processingFunction)
            {
                this.processingFunction = processingFunction;
            }

            /// <summary>Executes a given <see cref="processingFunction">function</see>.</summary>
            /// <param name="message">Object to receive.</param>
            /// <returns>The result of function execution.</returns>
            public override Task<bool> Receive(object message)
            {
                Preconditions.ArgumentNotNull(message, nameof(message));

                // The function's own Task result decides whether the message counts as handled.
                // The cast carries the same precondition as in ReceiveActionClass.
                return processingFunction((TMessage)message);
            }
        }
    }
}
