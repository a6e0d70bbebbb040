using System.Windows;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.Common.Units
{
    /// <summary>
    /// Weak subscriptions to the changes of the unit settings, so that the settings do not keep
    /// their listeners (controls) alive.
    /// </summary>
    public class UnitServiceSettingsEventManager : WeakEventManagerBase<UnitServiceSettingsEventManager, IUnitServiceSettings>
    {
        public static void AddListener(IUnitServiceSettings source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        public static void RemoveListener(IUnitServiceSettings source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedRemoveListener(source, listener);
        }

        private static UnitServiceSettingsEventManager CurrentManager
        {
            get
            {
                var manager = (UnitServiceSettingsEventManager)GetCurrentManager(typeof(UnitServiceSettingsEventManager));
                if (manager == null)
                {
                    manager = new UnitServiceSettingsEventManager();
                    SetCurrentManager(typeof(UnitServiceSettingsEventManager), manager);
                }

                return manager;
            }
        }

        protected override void StartListening(object source)
        {
            ((IUnitServiceSettings)source).SettingsChanged += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((IUnitServiceSettings)source).SettingsChanged -= DeliverEvent;
        }
    }
}
