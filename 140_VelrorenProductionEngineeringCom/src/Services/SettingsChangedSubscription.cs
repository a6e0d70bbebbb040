using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>A subscription to the changes of the application settings.</summary>
    public class SettingsChangedSubscription : EventSubscription<ISettingsService, EventHandler<ValueChangedEventArgs>>, ISubscription<ValueChangedEventArgs>
    {
        private readonly ISubscriptionDelegate<ValueChangedEventArgs> _subscriptionDelegate;

        public SettingsChangedSubscription(ISettingsService settingsService, EventHandler<ValueChangedEventArgs> handler, bool useWeakDelegate = false)
            : base(settingsService, handler, null)
        {
            _subscriptionDelegate = useWeakDelegate
                ? (ISubscriptionDelegate<ValueChangedEventArgs>)new WeakSubscriptionDelegate<ValueChangedEventArgs>(this)
                : new StrongSubscriptionDelegate<ValueChangedEventArgs>(this);
            if (settingsService != null)
                settingsService.SettingsChanged += _subscriptionDelegate.Handler;
        }

        public void Fire(object sender, ValueChangedEventArgs e)
        {
            if (IsActive)
                SubscriberDelegate(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (EventPublisher != null && !IsDisposed)
                EventPublisher.SettingsChanged -= _subscriptionDelegate.Handler;
            base.Dispose(disposing);
        }
    }
}
