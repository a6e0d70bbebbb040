/*
 * Same shape as the Changed subscription, but hooked to the Changing event of OdtDomainObjectBase.
 * The lambdas add and remove the handler on that event, with weak delegates off by default.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class DomainObjectChangingSubscription : StandardEventSubscription<OdtDomainObjectBase, DomainObjectChangeEventArgs>
  {
    public DomainObjectChangingSubscription(OdtDomainObjectBase eventPublisher, EventHandler<DomainObjectChangeEventArgs> eventHandler, bool useWeakDelegate = false)
      : base(eventPublisher, eventHandler, (x, y) => x.Changing += y, (x, y) => x.Changing -= y, useWeakDelegate)
    {
    }
  }
}
