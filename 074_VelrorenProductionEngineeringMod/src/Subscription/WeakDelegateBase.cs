/*
 * Intermediate handler for WeakEventSubscriptionBase that holds its subscription only through a
 * WeakReference. Handler forwards to Fire while the subscription is alive and silently ignores
 * events once it has been collected.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class WeakDelegateBase<PublisherType, DelegateType, ArgsType>
    {
        public readonly WeakReference Subscription;

        public WeakDelegateBase(WeakEventSubscriptionBase<PublisherType, DelegateType, ArgsType> subscription)
        {
            Subscription = new WeakReference(subscription);
        }

        public void Handler(object sender, ArgsType e)
        {
            var subscription = Subscription.Target as WeakEventSubscriptionBase<PublisherType, DelegateType, ArgsType>;
            if (subscription != null)
            {
                subscription.Fire(sender, e);
            }
        }
    }
}
