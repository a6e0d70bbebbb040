/*
 * Subscribes a handler to an INuTransactionManager's TransactionCompleted event, with lambdas that
 * add and remove the intermediate handler, which is strong by default or weak when requested.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class TransactionCompletedSubscription : StandardEventSubscription<INuTransactionManager, NuTransactionEventArgs>
    {
        public TransactionCompletedSubscription(INuTransactionManager eventPublisher, EventHandler<NuTransactionEventArgs> eventHandler, bool useWeakDelegate = false) : base(eventPublisher, eventHandler, (x, y) => x.TransactionCompleted += y, (x, y) => x.TransactionCompleted -= y, useWeakDelegate)
        {
        }
    }
}
