using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>
    /// Weak subscriptions to the changes of a domain object, so that the object does not keep its
    /// listeners (property view models) alive.
    /// </summary>
    public class DomainObjectEventManager : WeakEventManager
    {
        public static void AddListener(OdtDomainObjectBase source, IWeakEventListener listener)
        {
            CurrentManager.ProtectedAddListener(source, listener);
        }

        private static DomainObjectEventManager CurrentManager
        {
            get
            {
                var manager = (DomainObjectEventManager)GetCurrentManager(typeof(DomainObjectEventManager));
                if (manager == null)
                {
                    manager = new DomainObjectEventManager();
                    SetCurrentManager(typeof(DomainObjectEventManager), manager);
                }

                return manager;
            }
        }

        protected override void StartListening(object source)
        {
            ((OdtDomainObjectBase)source).Changed += DeliverEvent;
        }

        protected override void StopListening(object source)
        {
            ((OdtDomainObjectBase)source).Changed -= DeliverEvent;
        }
    }
}
