/*
 * Attaches a handler to an accessor's InstanceChanged event by giving the shared subscription base
 * one lambda that adds the handler and one that removes it.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    using global::System;
    using Hosting;
    using Toolkit.Common;

    public class AccessorChangedSubscription : StandardEventSubscription<AbstractOdtFacadeAccessor, DomainObjectChangeEventArgs>
    {
        /// <summary>
        /// The caller's useWeakDelegate flag goes to the base unchanged.
        /// </summary>
        public AccessorChangedSubscription(AbstractOdtFacadeAccessor eventPublisher, EventHandler<DomainObjectChangeEventArgs> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x, y) => x.InstanceChanged+= y, (x, y) => x.InstanceChanged -= y, useWeakDelegate)
        {
        }
    }
}
