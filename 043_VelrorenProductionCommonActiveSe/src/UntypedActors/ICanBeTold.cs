using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.UntypedActors
{
    /// <summary>
    ///     Entrance to send actorRef messages without an expected response.
    /// </summary>
    public interface ICanBeTold
    {
        /// <summary>
        ///     Sends a message to an actorRef and specifies who the 'sender' is. Used for replies.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="sender">The sender.</param>
        void TellMe([NotNull] object message, [NotNull] IActorRef sender);
    }
}
