/*
 * Intermediate handler that holds an ISubscription only through a WeakReference, so attaching
 * Handler to a publisher does not keep the subscription alive.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class WeakSubscriptionDelegate<ArgsType> : ISubscriptionDelegate<ArgsType>
    {
        public readonly WeakReference Subscription;

        public WeakSubscriptionDelegate(ISubscription<ArgsType> subscription)
        {
            Subscription = new WeakReference(subscription);
        }

        #region ISubscriptionDelegate<ArgsType> Members

        public void Handler(object sender, ArgsType e)
        {
            // Once the subscription has been collected, Target is null and the event is dropped
            // without error.
            var subscription = Subscription.Target as ISubscription<ArgsType>;
            if (subscription != null)
            {
                subscription.Fire(sender, e);
            }
        }

        #endregion
    }
}
