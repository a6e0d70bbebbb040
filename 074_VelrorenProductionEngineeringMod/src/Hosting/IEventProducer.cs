using System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines an event producer to raise events within a transaction and deliver the event when this transaction is committed.
    /// </summary>
    public interface IEventProducer
    {
        /// <summary>
        /// Produces a event which raised when an object is removed from a collection.
        /// </summary>
        /// <param name="eventArgs">The event arguments for the event.</param>
        /// <param name="transaction">The transaction through which the event was raised.</param>
        /// <param name="queueEvent">Whether or not the event should be queued immediately.</param>
        void ProduceDeleteEvent(EventArgs eventArgs, INuTransaction transaction, bool queueEvent);

        /// <summary>
        /// Produces a event which raised when an object is change.
        /// </summary>
        /// <param name="eventArgs">The event arguments for the event.</param>
        /// <param name="transaction">The transaction through which the event was raised.</param>
        /// <param name="queueEvent">Whether or not the event should be queued immediately.</param>
        void ProduceChangeEvent(EventArgs eventArgs, INuTransaction transaction, bool queueEvent);

        /// <summary>
        /// Produces a event which raised when an object is added to a collection.
        /// </summary>
        /// <param name="eventArgs">The event arguments for the event.</param>
        /// <param name="transaction">The transaction through which the event was raised.</param>
        /// <param name="queueEvent">Whether or not the event should be queued immediately.</param>
        void ProduceCreateEvent(EventArgs eventArgs, INuTransaction transaction, bool queueEvent);
    }
}
