/*
 * Keeps a lock-guarded set of live subscriptions so a test can check that each was disposed.
 * ThrowIfNotEmpty drops entries of the ignored Flowline subscription type, waits for the count to
 * settle, then throws if any remain. Calls to these methods are compiled out unless DEBUG or
 * GATED_BUILD is defined where they are called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public static class EventSubscriptionTracker
  {
    /// <summary>
    /// A HashSet, so a duplicate Add keeps one entry.
    /// </summary>
    private static readonly HashSet<ISubscription> SubscriptionDisposalTrackingList = new HashSet<ISubscription>();

    const string FLOWLINESTANDARDSUBSCRIPTIONIGNORE = "Velroren.Production.Engineering.Model.Infrastructure.Subscription.StandardEventSubscription`2[[Velroren.Production.Engineering.Model.StandardDomain.Flowline";

    [Conditional("GATED_BUILD")]
    [Conditional("DEBUG")]
    public static void Add(ISubscription subscription)
    {
      lock(SubscriptionDisposalTrackingList)
      {
        SubscriptionDisposalTrackingList.Add(subscription);
      }
    }

    [Conditional("GATED_BUILD")]
    [Conditional("DEBUG")]
    public static void Remove(ISubscription subscription)
    {
      lock(SubscriptionDisposalTrackingList)
      {
        SubscriptionDisposalTrackingList.Remove(subscription);
      }
    }

    [Conditional("GATED_BUILD")]
    [Conditional("DEBUG")]
    public static void Clear()
    {
      lock(SubscriptionDisposalTrackingList)
      {
        SubscriptionDisposalTrackingList.Clear();
      }
    }

    [Conditional("GATED_BUILD")]
    [Conditional("DEBUG")]
    public static void ThrowIfNotEmpty(string testName)
    {
      lock (SubscriptionDisposalTrackingList)
      {
        SubscriptionDisposalTrackingList.RemoveWhere(item => item != null && item.GetType().FullName.Contains(FLOWLINESTANDARDSUBSCRIPTIONIGNORE));
      }
      var lastCount = 0;
      var allSubscriptions = new HashSet<ISubscription>();
      // Repeats until the count is the same before and after a spin. For example, 3 then 3 stops,
      // while 3 then 4 loops again and picks up the new entry; the union keeps every entry seen.
      do
      {
        lock (SubscriptionDisposalTrackingList)
        {
          lastCount = SubscriptionDisposalTrackingList.Count;
          allSubscriptions.UnionWith(SubscriptionDisposalTrackingList);
        }
        Thread.SpinWait(1000);
      } while (SubscriptionDisposalTrackingList.Count != lastCount);
      if(allSubscriptions.Count > 0)
      {
        throw new EventSubscriptionLeakedException(testName, allSubscriptions);
      }
    }
  }
}
