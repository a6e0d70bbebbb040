/*
 * Wraps a plain EventHandler subscription. The constructor picks a weak or strong subscription
 * delegate and attaches its Handler through the subscribe action. Dispose hands that same Handler
 * to the dispose action, so the detach matches the attach. Fire forwards events only while the
 * subscription is active.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
  public class BasicEventSubscription<PublisherType> : EventSubscription<PublisherType, EventHandler>, ISubscription<EventArgs>
  {
    protected readonly ISubscriptionDelegate<EventArgs> SubscriptionDelegate;

    public BasicEventSubscription(PublisherType eventPublisher, EventHandler del, Action<PublisherType, EventHandler> subscribeAction, Action<PublisherType, EventHandler> disposeAction, bool useWeakDelegate = false)
      : base(eventPublisher, del, disposeAction)

    {
      // The readonly field fixes this choice for the subscription's whole lifetime.
      if (useWeakDelegate)
      {
        SubscriptionDelegate = new WeakSubscriptionDelegate<EventArgs>(this);
      }
      else
      {
        SubscriptionDelegate = new StrongSubscriptionDelegate<EventArgs>(this);
      }

      subscribeAction(EventPublisher, SubscriptionDelegate.Handler);
    }

    #region ISubscription Members

    /// <summary>
    ///   Used by the EventPublisher to notify this instance of a Changing event
    /// </summary>
    /// <param name="sender">The source of the Changing event.</param>
    /// <param name="e">A System.EventArgs that contains the Changing event data.</param>
    public void Fire(object sender, EventArgs e)
    {
      if (IsActive)
      {
        SubscriberDelegate(sender, e);
      }
    }

    #endregion ISubscription Members

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      // Detaching is skipped when there is no dispose action or publisher, or once the
      // subscription counts as disposed, so a later Dispose does not detach again.
      if (DisposeAction != null && EventPublisher != null && !IsDisposed)
      {
        DisposeAction(EventPublisher, SubscriptionDelegate.Handler);
      }
      base.Dispose(disposing);
    }

    #endregion Dispose
  }
}
