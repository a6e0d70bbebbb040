/*
 * Binds a collection-changed subscription to INotifyCollectionChanged, supplying lambdas that add
 * and remove the handler on CollectionChanged; the weak-delegate flag defaults to false.
 */
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class CollectionChangedSubscription : CollectionChangedSubscriptionBase<INotifyCollectionChanged>
  {
    public CollectionChangedSubscription(INotifyCollectionChanged publisher, NotifyCollectionChangedEventHandler eventHandler,
      bool useWeakDelegate = false)
      : base(publisher, eventHandler, (x, y) => x.CollectionChanged += y, (x, y) => x.CollectionChanged -= y, useWeakDelegate)
    {
    }
  }
}
