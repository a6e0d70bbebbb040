/*
 * Reports leaked subscriptions: the message names the test, then lists each subscription's string
 * form with its publisher, joined by commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class EventSubscriptionLeakedException : Exception
  {
    public EventSubscriptionLeakedException(string testName, IEnumerable<ISubscription> leakedSubscriptions):
      base(string.Format("Test {0} leaked {1}", testName, string.Join(", ", leakedSubscriptions.Select(x => x + " Publisher:" + x.Publisher))))
    {
    }
  }
}
