using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>
    /// Weak subscriptions to the changes of a domain object, so that the object does not keep its
    /// listeners (property view models) alive.
    /// </summary>
    public class DomainObjectEventManager : WeakEventManagerBase<DomainObjectEventManager, OdtDomainObjectBase>
    {
        public static void AddListener(OdtDomainObjectBase source, IWeakEventListener listener)
        {
            Current.ProtectedAddListener(source, listener);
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
