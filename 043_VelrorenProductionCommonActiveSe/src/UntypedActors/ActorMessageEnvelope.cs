namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    /// Mail that is sent to one actor from another.  An envelope wraps the actual message with the reference of the
    /// sender along with the message.  Since all of the Untyped actors are based on Object, there is little reason
    /// to create this outside of the Actor Services.
    /// </summary>
    internal class ActorMessageEnvelope
    {
        #region Fields

        /// <summary>
        /// Sender may be null; ActorBase passes it through as Sender without checking it.
        /// </summary>
        public readonly object Message;

        public readonly IActorRef Sender;

        #endregion

        #region Constructors and Destructors

        public ActorMessageEnvelope(object message, IActorRef sender)
        {
            this.Message = message;
            this.Sender = sender;
        }

        #endregion
    }
}
