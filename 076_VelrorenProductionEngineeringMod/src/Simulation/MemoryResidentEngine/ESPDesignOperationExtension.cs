/*
 * Provides disposal helpers for this namespace. One disposes an object only when the reference is
 * not null. The other empties a concurrent bag of subscriptions and disposes each one it takes.
 */
using System;
using System.Collections.Concurrent;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    public static class ESPDesignOperationExtension
    {
        internal static void DisposeSafely(this IDisposable disposable)
        {
            if (disposable == null)
            {
                return;
            }

            disposable.Dispose();
        }

        internal static void DisposeAllSubscriptions(this ConcurrentBag<ISubscription> subscriptions)
        {
            while (!subscriptions.IsEmpty)
            {
                // TryTake can fail while other threads work on the bag, so the outer IsEmpty check
                // repeats the draining until the bag reports empty.
                while (subscriptions.TryTake(out var subscription))
                {
                    subscription.Dispose();
                }
            }
        }
    }
}
