/*
 * Generic collection-changed subscription. The constructor picks a weak or strong delegate for
 * NotifyCollectionChangedEventArgs and attaches its Handler to the publisher through the subscribe
 * action. Dispose detaches that same Handler through the dispose action before disposing the base.
 * Subclasses only supply the two actions that name the event.
 */
using System;
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class CollectionChangedSubscriptionBase<PublisherType> : EventSubscription<PublisherType, NotifyCollectionChangedEventHandler>, ISubscription<NotifyCollectionChangedEventArgs>
  {
    protected readonly ISubscriptionDelegate<NotifyCollectionChangedEventArgs> SubscriptionDelegate;

    public CollectionChangedSubscriptionBase(PublisherType publisher, NotifyCollectionChangedEventHandler eventHandler,
      Action<PublisherType, NotifyCollectionChangedEventHandler> subscribeAction, Action<PublisherType, NotifyCollectionChangedEventHandler> disposeAction, bool useWeakDelegate = false)
      : base(publisher, eventHandler, disposeAction)
    {
      if (useWeakDelegate)
      {
        SubscriptionDelegate = new WeakSubscriptionDelegate<NotifyCollectionChangedEventArgs>(this);
      }
      else
      {
        SubscriptionDelegate = new StrongSubscriptionDelegate<NotifyCollectionChangedEventArgs>(this);
      }

      // Attaches through the constructor's publisher argument. The handler the publisher holds is
      // the subscription delegate's Handler, not the caller's eventHandler, which goes to the base
      // constructor instead.
      subscribeAction(publisher, SubscriptionDelegate.Handler);
    }

    #region ISubscription Members

    /// <summary>
    /// Used by the EventPublisher to notify this instance of a Changing event
    /// </summary>
    /// <param name="sender">The source of the Changing event.</param>
    /// <param name="e">A System.EventArgs that contains the Changing event data.</param>
    public void Fire(object sender, NotifyCollectionChangedEventArgs e)
    {
      // While the subscription is inactive the event is dropped rather than held for later.
      if (IsActive)
      {
        SubscriberDelegate(sender, e);
      }
    }

    #endregion ISubscription Members

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (DisposeAction != null && EventPublisher != null && !IsDisposed)
      {
        DisposeAction(EventPublisher, SubscriptionDelegate.Handler);
      }
      base.Dispose(disposing);
    }

    #endregion Dispose
  }
}
