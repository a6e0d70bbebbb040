/*
 * Subscribes a handler to an INuTransaction's ObjectLocked event, giving StandardEventSubscription
 * the lambdas that attach and detach its intermediate handler, which is strong by default or weak
 * on request.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class ObjectLockedSubscription : StandardEventSubscription<INuTransaction, NuTransactionObjectEventArgs>
    {
        public ObjectLockedSubscription(INuTransaction eventPublisher, EventHandler<NuTransactionObjectEventArgs> eventHandler, bool useWeakDelegate = false) : base(eventPublisher, eventHandler, (x, y) => x.ObjectLocked += y, (x, y) => x.ObjectLocked -= y, useWeakDelegate)
        {
        }
    }
}
