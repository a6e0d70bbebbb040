/*
 * Subscription to a plugin service's PluginsCollectionChanged event that passes notifications to
 * the subscriber handler while active. The constructor wraps this instance in a weak or strong
 * subscription delegate and attaches the wrapper's handler to the event. Dispose detaches that
 * same handler through the removal lambda handed to the base class, then lets the base finish
 * disposing.
 */
using System;
using System.Collections.Specialized;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    public class PluginsCollectionChangedSubscription : EventSubscription<IPluginService, EventHandler<NotifyCollectionChangedEventArgs>>, ISubscription<NotifyCollectionChangedEventArgs>
    {
        protected readonly ISubscriptionDelegate<NotifyCollectionChangedEventArgs> SubscriptionDelegate;

        /// <summary>
        /// The lambda given to the base is the removal action that Dispose later calls with the
        /// wrapper's handler.
        /// </summary>
        public PluginsCollectionChangedSubscription(IPluginService publisher
          , EventHandler<NotifyCollectionChangedEventArgs> eventHandler, bool useWeakDelegate = false)
            : base(publisher, eventHandler, (x, y) => x.PluginsCollectionChanged -= y)
        {
            if (useWeakDelegate)
            {
                SubscriptionDelegate = new WeakSubscriptionDelegate<NotifyCollectionChangedEventArgs>(this);
            }
            else
            {
                SubscriptionDelegate = new StrongSubscriptionDelegate<NotifyCollectionChangedEventArgs>(this);
            }

            // The wrapper's handler is attached rather than eventHandler itself, so removal must
            // use SubscriptionDelegate.Handler.
            publisher.PluginsCollectionChanged += SubscriptionDelegate.Handler;
        }

        /// <summary>
        /// Calls are dropped once IsActive is false.
        /// </summary>
        public void Fire(Object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsActive)
            {
                this.SubscriberDelegate(sender, e);
            }
        }

        /// <summary>
        /// The handler is removed at most once, before base disposal; the IsDisposed check stops a
        /// repeat Dispose from removing it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // dispose the event and the subscription
            if (DisposeAction != null && EventPublisher != null && !IsDisposed)
            {
                DisposeAction(EventPublisher, SubscriptionDelegate.Handler);
            }

            base.Dispose(disposing);
        }
    }
}
