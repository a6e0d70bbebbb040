/*
 * Generic subscription for any EventHandler<ArgsType> event. The caller supplies actions that add
 * and remove a handler, and the class attaches a strong or weak intermediate delegate whose
 * Handler calls Fire. Fire reaches the subscriber's handler only while the subscription is active.
 * The second constructor adapts publisher-only actions by ignoring the handler argument, and
 * always uses a strong delegate.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class StandardEventSubscription<PublisherType, ArgsType> : EventSubscription<PublisherType, EventHandler<ArgsType>>, ISubscription<ArgsType> where ArgsType : EventArgs
    {
        protected readonly ISubscriptionDelegate<ArgsType> SubscriptionDelegate;

        public StandardEventSubscription(PublisherType eventPublisher, EventHandler<ArgsType> del, Action<PublisherType, EventHandler<ArgsType>> subscribeAction, Action<PublisherType, EventHandler<ArgsType>> disposeAction, bool useWeakDelegate = false) : base(eventPublisher, del, disposeAction)
        {
            if (useWeakDelegate)
            {
                this.SubscriptionDelegate = new WeakSubscriptionDelegate<ArgsType>(this);
            }
            else
            {
                this.SubscriptionDelegate = new StrongSubscriptionDelegate<ArgsType>(this);
            }
            // The intermediate delegate must exist before this call, because its Handler is what
            // gets attached; Dispose later removes that same Handler.
            subscribeAction(this.EventPublisher, this.SubscriptionDelegate.Handler);
        }

        /// <summary>A subscription whose actions add and remove the handler themselves.</summary>
        public StandardEventSubscription(PublisherType eventPublisher, EventHandler<ArgsType> del, Action<PublisherType> subscribeAction, Action<PublisherType> disposeAction)
            : this(eventPublisher, del, (publisher, handler) => subscribeAction(publisher), (publisher, handler) => disposeAction(publisher))
        {
        }
        
        #region ISubscription<ArgsType> Members

        /// <summary>
        /// Cause the subscription to be fired if it's active.
        /// </summary>
        public void Fire(object sender, ArgsType e)
        {
            if (IsActive)
            {
                this.SubscriberDelegate(sender, e);
            }
        }

        #endregion        

        /// <summary>
        /// Removal runs only while IsDisposed is false and both a publisher and a remove action
        /// exist; the base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(DisposeAction != null && this.EventPublisher != null && !this.IsDisposed)
            {
                DisposeAction(EventPublisher, this.SubscriptionDelegate.Handler);
            }
            base.Dispose(disposing);
        }
    }
}
