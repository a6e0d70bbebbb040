/*
 * Null-tolerant extension helpers for disposing or suspending subscriptions.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public static class Subscription
  {
    public static void SafeDispose(this ISubscription subscription)
    {
      if (subscription == null)
        return;
      subscription.Dispose();
    }

    public static void SafeDispose(this ICollection<ISubscription> subscriptions)
    {
      if (subscriptions == null)
        return;
      foreach (var sub in subscriptions)
        sub.Dispose();
      // Clearing after disposing leaves the collection empty, so a second SafeDispose disposes
      // nothing again.
      subscriptions.Clear();
    }


    public static IDisposable SafeSuspend(this ISubscription subscription)
    {
      // Returning null still works in a using statement, which skips Dispose for a null resource.
      if (subscription == null)
        return null;
      return subscription.Suspend();
    }
  }
}
