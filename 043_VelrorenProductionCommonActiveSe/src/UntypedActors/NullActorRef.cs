namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    using System;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// A special case actor reference that has no real referent.  This is designed to be used as part of the DeadLetters to allow references to a non-existing
    /// actor to be sent, assuming that there is some chance that the target actor will actually be created later.
    /// </summary>
    internal class NullActorRef : IActorRef, ICanBeTold
    {
        #region Static Fields

        /// <summary>
        /// Shared by all callers; messages sent to it are discarded after their arguments are
        /// checked.
        /// </summary>
        internal static readonly IActorRef Instance = new NullActorRef();

        #endregion

        #region Fields

        private readonly ActorPath nullPath;
        #endregion

        #region Constructors and Destructors

        public NullActorRef()
        {
            nullPath = new ActorPath(new Uri("activeservices://localhost/"));
        }

        #endregion

        #region Public Properties

        public IActorPath Path
        {
            get
            {
                return this.nullPath;
            }
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Nothing is delivered; null checks stay so that misuse still shows up as it would on a
        /// real reference.
        /// </summary>
        public void TellMe(object message, IActorRef sender)
        {
            Preconditions.ArgumentNotNull(message, "message");
            Preconditions.ArgumentNotNull(sender, "sender");
        }

        #endregion
    }
}
