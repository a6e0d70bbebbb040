using System;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.Common.Subscription
{
    /// <summary>A subscription to the changes of the unit settings (unit system or catalog).</summary>
    public class UnitSettingsChangedSubscription : EventSubscription<IUnitServiceSettings, EventHandler<UnitSettingsEventArgs>>
    {
        public UnitSettingsChangedSubscription(IUnitServiceSettings settings, EventHandler<UnitSettingsEventArgs> handler, bool useWeakDelegate = false)
            : base(settings, handler, (x, y) => x.SettingsChanged -= y)
        {
            if (settings != null)
                settings.SettingsChanged += Fire;
        }

        private void Fire(object sender, UnitSettingsEventArgs e)
        {
            if (IsActive)
                SubscriberDelegate(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (EventPublisher != null && !IsDisposed)
                EventPublisher.SettingsChanged -= Fire;
            base.Dispose(disposing);
        }
    }
}
