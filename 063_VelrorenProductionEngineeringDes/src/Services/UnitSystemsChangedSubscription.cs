/*
 * Wraps the unit system service's UnitSystemsChanged event in the shared subscription base, so a
 * handler is attached and later detached through one object.
 */
using System;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class UnitSystemsChangedSubscription : 
        StandardEventSubscription<Velroren.Production.Engineering.Common.Services.IUnitSystemService, System.Collections.Specialized.NotifyCollectionChangedEventArgs>
    {
        /// <summary>
        /// Hands the base add and remove lambdas for UnitSystemsChanged; the weak-delegate flag
        /// defaults to false and is passed on unchanged.
        /// </summary>
        public UnitSystemsChangedSubscription(IUnitSystemService eventPublisher, EventHandler<NotifyCollectionChangedEventArgs> eventHandler, bool useWeakDelegate = false) : base(eventPublisher, eventHandler, (x, y) => x.UnitSystemsChanged += y, (x, y) => x.UnitSystemsChanged -= y, useWeakDelegate)
        {
        }
    }
}
