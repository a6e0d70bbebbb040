using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Contains a group of events.
    /// </summary>
    public interface IEventBag
    {
        /// <summary>
        /// Adds an event into this bag.
        /// </summary>
        /// <param name="eventConsumer">The event consumer, which can accept and process the event.</param>
        /// <param name="del">The delegate.</param>
        /// <param name="eventArgs">The event arguments</param>
        void AddEvent(IEventConsumer eventConsumer, global::System.Delegate del, global::System.EventArgs eventArgs);

        /// <summary>
        /// Whether or not current bag contains events.
        /// </summary>
        bool HasEvents { get; }

        /// <summary>
        /// Gets all the events in this bag.
        /// </summary>
        /// <returns>All the events in the bag.</returns>
        IEnumerable<ConsumerEvent> GrabEvents();
    }
}
