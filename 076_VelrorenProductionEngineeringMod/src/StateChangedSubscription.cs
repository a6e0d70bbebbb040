/*
 * Registers its own Fire method, not the caller's delegate, with the state service's typed
 * Subscribe. Fire forwards events only while the subscription is active, and disposal unsubscribes
 * that same Fire registration.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class StateChangedSubscription<T> : EventSubscription<IStateService, Action<T>> where T : ActionEventArgs<string, object, object>
    {
        public StateChangedSubscription(IStateService eventPublisher, Action<T> del)
            : base(eventPublisher, del, (x, y) => x.Unsubscribe<T>(y))
        {
            eventPublisher.Subscribe<T>(Fire);
        }

        public void Fire(T e)
        {
            if(IsActive)
                SubscriberDelegate(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed check keeps a repeated Dispose from unsubscribing a second time.
            if (DisposeAction != null && EventPublisher != null && !IsDisposed)
            {
                DisposeAction(EventPublisher, Fire);
            }

            base.Dispose(disposing);
        }


    }
}
