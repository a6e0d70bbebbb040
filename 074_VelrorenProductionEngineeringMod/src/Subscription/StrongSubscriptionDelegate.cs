/*
 * Forwards each event straight to its subscription's Fire. The strong reference means that a
 * publisher holding Handler also keeps the subscription alive.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public class StrongSubscriptionDelegate<ArgsType> : ISubscriptionDelegate<ArgsType>
    {
        public readonly ISubscription<ArgsType> Subscription;

        public StrongSubscriptionDelegate(ISubscription<ArgsType> subscription)
        {
            Subscription = subscription;
        }

        #region ISubscriptionDelegate<ArgsType> Members

        public void Handler(object sender, ArgsType e)
        {
            Subscription.Fire(sender, e);
        }

        #endregion
    }
}
