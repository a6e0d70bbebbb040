using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using System.Threading.Tasks;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>A kind of <see cref="ActorBase">Actor</see> that uses the <see cref="Receiver">Receiver machinery</see> to receive messages.</summary>
    public abstract class ReceiveActor : ActorBase, ICanReceive
    {
        private ICanReceive? receiver;

        /// <summary>Builds an <see cref="ICanReceive">appropriate receiver</see> for this Actor.</summary>
        /// <returns>The <see cref="ICanReceive">receiver</see> the <see cref="ReceiveActor">Actor</see> will use to handle its messages.</returns>
        [NotNull]
        protected abstract ICanReceive MakeReceiver();

        /// <inheritdoc />
        public bool CanReceive(object message)
        {
            Preconditions.ArgumentNotNull(message, nameof(message));

            // The receiver is built on first use rather than in the constructor, so MakeReceiver
            // runs after derived-class construction has finished. The check is not synchronized,
            // so two concurrent first calls could each build one.
            if (receiver == null)
            {
                receiver = MakeReceiver();
            }

            return receiver.CanReceive(message);
        }

        /// <inheritdoc />
        public Task<bool> Receive(object message)
        {
            Preconditions.ArgumentNotNull(message, nameof(message));

            if (receiver == null)
            {
                receiver = MakeReceiver();
            }

            // CanReceive and Receive share the same cached receiver, so a message that passes
            // CanReceive is handled by that same instance.
            return receiver.Receive(message);
        }
    }
}
