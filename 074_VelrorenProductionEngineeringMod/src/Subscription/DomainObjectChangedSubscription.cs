/*
 * Subscribes a handler to a domain object's Changed event, giving the base lambdas that add and
 * remove it with += and -=. The handler receives DomainObjectChangeEventArgs, and the weak flag
 * defaults to false.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class DomainObjectChangedSubscription : StandardEventSubscription<OdtDomainObjectBase, DomainObjectChangeEventArgs>
  {
    public DomainObjectChangedSubscription(OdtDomainObjectBase eventPublisher, EventHandler<DomainObjectChangeEventArgs> eventHandler,bool useWeakDelegate = false)
      : base(eventPublisher, eventHandler, (x, y) => x.Changed += y, (x, y) => x.Changed -= y, useWeakDelegate)
    {
    }
  }
}
