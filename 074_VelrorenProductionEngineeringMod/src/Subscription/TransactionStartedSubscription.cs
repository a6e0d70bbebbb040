/*
 * Subscribes a handler to an INuTransactionManager's TransactionStarted event, handing
 * StandardEventSubscription the add and remove lambdas; useWeakDelegate picks a weak or strong
 * intermediate handler.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class TransactionStartedSubscription : StandardEventSubscription<INuTransactionManager, NuTransactionEventArgs>
    {
        public TransactionStartedSubscription(INuTransactionManager eventPublisher, EventHandler<NuTransactionEventArgs> eventHandler, bool useWeakDelegate = false) : base(eventPublisher, eventHandler, (x, y) => x.TransactionStarted += y, (x, y) => x.TransactionStarted -= y, useWeakDelegate)
        {
        }
    }

}
