/*
 * Attaches a handler to the DomainObjectDeleting event of a generic accessor by giving the
 * subscription base lambdas that add and remove it, along with the caller's useWeakDelegate flag.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    using global::System;
    using Toolkit.Common;
    using Hosting;
    using Hosting.Bridge;
    using Data;

    /// <summary>
    /// The where clauses let both type arguments be used with Accessor, and the handler receives
    /// event args typed by the same FacadeType.
    /// </summary>
    public class AccessorDeletingSubscription<FacadeType, BridgeInterfaceType> : StandardEventSubscription<Accessor<FacadeType, BridgeInterfaceType>, DomainObjectDeletingEventArgs<FacadeType>>
        where FacadeType : OdtDomainObjectBase, IDomainObject
        where BridgeInterfaceType : class, INuIdentifiable, IDomainObjectImpl
    {
        public AccessorDeletingSubscription(Accessor<FacadeType, BridgeInterfaceType> eventPublisher, EventHandler<DomainObjectDeletingEventArgs<FacadeType>> eventHandler, bool useWeakDelegate = false)
            : base(eventPublisher, eventHandler, (x, y) => x.DomainObjectDeleting += y, (x, y) => x.DomainObjectDeleting -= y, useWeakDelegate)
        {
        }
    }
}
