/*
 * Wraps an EventHandler<T> with an optional predicate. Handler calls the wrapped handler when
 * Filter is null or returns true for the event args, and otherwise drops the event.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  internal class FilteredSubscriptionDelegate<T> where T : EventArgs
  {
    public readonly Func<T, bool> Filter;
    private readonly EventHandler<T> EventHandler;

    public FilteredSubscriptionDelegate(Func<T, bool> filter, EventHandler<T> eventHandler)
    {
      Filter = filter;
      EventHandler = eventHandler;
    }

    public void Handler(object sender, T e)
    {
      if (Filter == null || Filter(e))
      {
        EventHandler(sender, e);
      }
    }
  }
}
