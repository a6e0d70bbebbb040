/*
 * Attaches a handler to an accessor's Deleted event through the subscription base, which receives
 * lambdas for += and -= plus the caller's useWeakDelegate flag.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    using global::System;
    using Hosting;
    using Toolkit.Common;

    public class AccessorDeletedSubscription : StandardEventSubscription<AbstractOdtFacadeAccessor, DomainObjectEventGroup>
    {
        public AccessorDeletedSubscription(AbstractOdtFacadeAccessor eventPublisher, EventHandler<DomainObjectEventGroup> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x, y) => x.Deleted += y, (x, y) => x.Deleted -= y, useWeakDelegate) 
        {
        }
    }
}
