using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines the public event service.
    /// </summary>
    public interface IEventService
    {
        /// <summary>
        /// Queues an event with high priority to make it be delivered as soon as possible.
        /// </summary>
        /// <param name="consumer">This object can receive and process the event.</param>
        /// <param name="del">The empty delegate to execute.</param>
        /// <param name="eventArgs">The event arguments.</param>
        void QueueEvent(IEventConsumer consumer, Delegate del, EventArgs eventArgs);

        /// <summary>
        /// Queues the domain value change event.
        /// </summary>
        /// <param name="implEventArgs">
        /// Keeps the event information.
        /// </param>
        void QueueImplEvent(ImplEventArgs implEventArgs);

        /// <summary>
        /// Raised an event on an accessor.
        /// </summary>
        /// <param name="eventArgs">The empty delegate.</param>
        /// <param name="domainObjectType">The type of the domain object.</param>
        /// <param name="queue">Whether or not this event operation is queued or not.</param>
        void ProduceAccessorEvents(DomainObjectEventArgs eventArgs, Type domainObjectType, bool queue);

        /// <summary>
        /// Deliver all queued event immediately
        /// </summary>
        void DeliverEvents();

        /// <summary>
        /// Creates an event bag to put events temporarily before they are queued.
        /// </summary>
        /// <returns>An event bag.</returns>
        IEventBag NewEventBag();

        /// <summary>
        /// Deliver events in an event bag.
        /// </summary>
        /// <param name="eventBag">The event bag.</param>
        void DeliverEvents(IEventBag eventBag);

        /// <summary>
        /// Converts the given ImplEventArgs to Facade DomainObjectEventArgs which contains (and can therefore be translated to) a facade.
        /// </summary>
        /// <param name="eventArgs">The ImplEventArgs to convert.</param>
        /// <returns>The DomainObjectEventArgs containing the facade.</returns>
        DomainObjectEventArgs ToFacadeEvent(ImplEventArgs eventArgs);

        /// <summary>
        /// Converts implementation eventargs to a facade object.
        /// </summary>
        /// <param name="eventArgs">The eventargs represented are object with impl.s that need converting to facades.</param>
        /// <typeparam name="TFacade">The facade type to use.</typeparam>
        /// <typeparam name="TInterface">The interface that the implementation must implement (allowing a single method to be used with multiple interfaces).</typeparam>
        /// <returns>A translated event argument.</returns>
        HostingEventArgs ToFacadeEvent<TFacade, TInterface>(DomainObjectCollectionChangeEventArgs<TInterface> eventArgs) 
            where TFacade : class, IDomainObject where TInterface : class, IDomainObjectImpl;

        /// <summary>
        /// Raises an event with empty event arguments
        /// </summary>
        /// <param name="obj">Object raising event.</param>
        /// <param name="del">The delegate to raise.</param>
        /// <param name="eventArgs">The arguments for the event.</param>
        void Raise(object obj, Delegate del, EventArgs eventArgs);

        /// <summary>
        /// Stop delivery of events in queue
        /// </summary>
        void Stop();

        /// <summary>
        /// Start Delivery of events
        /// </summary>
        void Start();
    }
}
