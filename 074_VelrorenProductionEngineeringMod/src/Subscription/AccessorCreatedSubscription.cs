/*
 * Attaches a handler to an accessor's Created event by handing the subscription base a pair of
 * lambdas that add and remove it with += and -=.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    using global::System;
    using Hosting;
    using Toolkit.Common;

    public class AccessorCreatedSubscription : StandardEventSubscription<AbstractOdtFacadeAccessor, DomainObjectEventGroup>
    {
        public AccessorCreatedSubscription(AbstractOdtFacadeAccessor eventPublisher, EventHandler<DomainObjectEventGroup> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x,y) => x.Created += y, (x,y)=> x.Created-=y, false)
        {
        }
    }
}
