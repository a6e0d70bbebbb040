/*
 * Carries the props, actor reference and mailbox that ActorCell.ActorOf bundles for a new child
 * cell; OnStartScheduled copies all three into the cell so that restarts can reuse them.
 */
namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using Velroren.Production.Common.ActiveServices.Awaitables;

    internal class ActorCellParameters
    {
        public readonly IActorRef ActorRef;

        public readonly ICanDequeueAwaitable<ActorMessageEnvelope> Mailbox;

        public readonly ActorProps Props;

        public ActorCellParameters(ActorProps props, IActorRef actorRef, UnboundedActorMailbox mailbox)
        {
            this.Props = props;
            this.ActorRef = actorRef;
            this.Mailbox = mailbox;
        }
    }
}
