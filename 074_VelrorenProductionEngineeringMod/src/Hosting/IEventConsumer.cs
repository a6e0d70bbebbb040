using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Interface of event consumer method.
    /// </summary>
    public interface IEventConsumer
    {
        /// <summary>
        /// Sends an event to be consumed.
        /// </summary>
        /// <param name="del">The empty delegate to invoke.</param>
        /// <param name="eventArg">The event arguments.</param>
        void SendEvent(global::System.Delegate del, EventArgs eventArg);

        /// <summary>
        /// Cancels an event.
        /// </summary>
        /// <param name="del">The delegate to cancel.</param>
        /// <param name="eventArg">The event arguments.</param>
        void CancelEvent(global::System.Delegate del, EventArgs eventArg);
    }
}
