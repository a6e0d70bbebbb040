/*
 * Suspends every given subscription on construction and keeps each returned disposable. Dispose
 * disposes them in the same order, so a using block spans the whole suspension.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class SubscriptionSuspendHelper : IDisposable
  {
    readonly List<IDisposable> _disposables = new List<IDisposable>();

    public SubscriptionSuspendHelper(IEnumerable<ISubscription> subscriptions)
    {
      foreach (var subscription in subscriptions)
      {
        _disposables.Add(subscription.Suspend());
      }
    }

    public void Dispose()
    {
      foreach (var disposable in _disposables)
        disposable.Dispose();
    }
  }
}
