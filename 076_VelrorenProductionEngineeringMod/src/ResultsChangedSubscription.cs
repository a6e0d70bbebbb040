/*
 * Ties a handler to a result service's ResultsChanged event through lambdas that add and remove
 * it. The default is strong delegates, not the weak ones the operation subscriptions use.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class ResultsChangedSubscription : StandardEventSubscription<IResultService, ResultsChangedEventArgs>
    {
        public ResultsChangedSubscription(IResultService eventPublisher, EventHandler<ResultsChangedEventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.ResultsChanged += y, (x, y) => x.ResultsChanged -= y, useWeakDelegate)
        {
        }
    }
}
