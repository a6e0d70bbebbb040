namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System.Threading.Tasks;

    using JetBrains.Annotations;

    using Velroren.Production.Common.ActiveServices.ActiveObjects;
    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Reference to an actor that is used both to solidify the actual actor hidden behind the encapsulation class, and to safely provide a wrapper around
    /// the requested message calls.
    /// </summary>
    internal class ActorRef : IActorRef, ICanBeTold, IObjectSource<IActorCell>, IActiveSystemSource
    {
        #region Fields

        [NotNull]
        private readonly ICanBeTold mailbox;

        /// <summary>
        /// Cached after first read; reading it blocks on FutureCell until the child has started.
        /// </summary>
        private ActorPath actorPath;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Messages go straight to the mailbox, so a tell works before the cell has finished
        /// starting.
        /// </summary>
        public ActorRef([NotNull] ICanBeTold mailbox)
        {
            this.mailbox = mailbox;
        }

        #endregion

        #region Public Properties
        public IActorPath Path
        {
            get
            {
                return this.actorPath ?? (this.actorPath = this.FutureCell.Result.ActorPath);
            }
        }

        /// <summary>
        /// A future object returning a locally secured object that encapsulates the processing of the standard mailbox for the actor.  This must be secured
        /// before mail may be sent by the caller.  Additionally, this reference is important when watching the child cells in the event of a failure or death.
        /// </summary>
        [ItemNotNull]
        internal Task<IActorCell> FutureCell { get; set; }
        #endregion

        #region Interface Implementations

        public void TellMe(object message, IActorRef sender)
        {
            Preconditions.ArgumentNotNull(message, "message");
            // A sender is required; use a NullActorRef when there is no real sender.
            Preconditions.ArgumentNotNull(sender, "sender");

            this.mailbox.TellMe(message, sender);
        }

        /// <summary>
        /// Gets the currently operational actor cell behind this reference.  Surfacing this in an explicit method rather than the properties
        /// requires the destination to explicitly ask for the cell, without being able to unintentionally depend upon it.
        /// </summary>
        IActorCell IObjectSource<IActorCell>.GetSourcedObject()
        {
            // Result blocks until the cell exists and rethrows if its creation failed.
            return this.FutureCell.Result;
        }

        /// <summary>
        /// Gets the object that is being sourced by this object
        /// </summary>
        /// <returns>The sourced object</returns>
        IActiveSystem IObjectSource<IActiveSystem>.GetSourcedObject()
        {
            return ((ActiveObjectBase)this.FutureCell.Result).ActiveSystem;
        }
        #endregion
    }
}
