/*
 * Base for subscriptions that a publisher reaches only through a WeakDelegateBase created here
 * around this instance. The constructor stores subscribeAction nowhere; derived classes attach
 * that delegate's Handler themselves and define Fire and Dispose(bool).
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Subscription
{
    public abstract class WeakEventSubscriptionBase<PublisherType, DelegateType, ArgsType>  : IDisposable
    {
        public readonly PublisherType EventPublisher;
        public readonly DelegateType SubscriberDelegate;
        public readonly WeakDelegateBase<PublisherType, DelegateType, ArgsType> SubscriptionDelegate;
        protected readonly Action<PublisherType, DelegateType> DisposeAction;

        public WeakEventSubscriptionBase(PublisherType eventPublisher, DelegateType del, Action<PublisherType, DelegateType> subscribeAction, Action<PublisherType, DelegateType> disposeAction)
        {
            EventPublisher = eventPublisher;
            SubscriberDelegate = del;
            SubscriptionDelegate = new WeakDelegateBase<PublisherType, DelegateType, ArgsType>(this);
            DisposeAction = disposeAction;
        }

        /// <summary>
        /// Runs Dispose(false) when the subscription is collected without an explicit Dispose, so
        /// derived classes still get a chance to detach from the publisher.
        /// </summary>
        ~WeakEventSubscriptionBase()
        {
            Dispose(false);
        }

        public abstract void Fire(object sender, ArgsType e);

        #region IDisposable Members

        public void Dispose()
        {
            // SuppressFinalize after disposing stops the finalizer from calling Dispose a second
            // time.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected abstract void Dispose(bool disposing);
    }
}
