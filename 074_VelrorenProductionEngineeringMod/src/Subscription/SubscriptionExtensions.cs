/*
 * Suspends every given subscription and returns one token whose disposal disposes each individual
 * token; ToList makes the Suspend calls happen now rather than lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public static class SubscriptionExtensions
    {
        public static IDisposable Suspend(this IEnumerable<ISubscription> subscriptions)
        {
            var subscriptionTokens = subscriptions.Select(i => i.Suspend()).ToList();
            return new DisposeAction(() => subscriptionTokens.ForEach(i => i.Dispose()));
        }
    }
}
