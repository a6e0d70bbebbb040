/*
 * Attaches a weakly held subscription to an EventHandler<ArgsType> event and forwards every event
 * to the handler without any active check. Because the publisher references only the
 * WeakDelegateBase, the subscription can be collected. Its finalizer then calls Dispose, which
 * runs the remove action to detach that handler.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class WeakEventSubscription<PublisherType, ArgsType> : WeakEventSubscriptionBase<PublisherType, EventHandler<ArgsType>, ArgsType> where ArgsType : EventArgs
    {
        public WeakEventSubscription(PublisherType eventPublisher, EventHandler<ArgsType> del, Action<PublisherType, EventHandler<ArgsType>> subscribeAction, Action<PublisherType, EventHandler<ArgsType>> disposeAction) : base(eventPublisher, del, subscribeAction, disposeAction)
        {
            subscribeAction(this.EventPublisher, SubscriptionDelegate.Handler);
        }

        protected override void Dispose(bool disposing)
        {
            if (DisposeAction != null)
            {
                DisposeAction(EventPublisher, SubscriptionDelegate.Handler);
            }
        }


        public override void Fire(object sender, ArgsType e)
        {
            SubscriberDelegate(sender, e);
        }

    }
}
