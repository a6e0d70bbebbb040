/*
 * Turns changes to check valves into queued presentation refreshes keyed by each valve's
 * DurableId. The base class receives the given items with no filter, and the constructor also
 * subscribes to the check-valve accessor obtained from the domain object host in the service
 * directory. Per-item changes are handled by OnChanged, while accessor-level changes go through
 * OnCheckValveAccessorChanged, and both queue a ModelItemRefresh.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

    internal class CheckValveEventSource :
        GenericEventSource<CheckValve>
    {
        public CheckValveEventSource(
            IPresentationQueue eventSink,
            IEnumerable<CheckValve> items) :
            base(eventSink, items, null)
        {
            var domainObjectHost = ServiceDirectory.GetService<IDomainObjectHost>();
            var checkValveAccessor = CheckValveAccessor.GetFacadeAccessor(domainObjectHost);

            Subscriptions.Add(new AccessorChangedSubscription(checkValveAccessor, this.OnCheckValveAccessorChanged, false));
        }

        protected override void OnChanged(object sender, DomainObjectChangeEventArgs e)
        {
            // A change that touches Network gets a full reload of the valve, because the base
            // handling is not relied on to cover a connection change.
            if (e.PropertyNames.Contains(nameof(Equipment.Network)))
            {
                var checkValve = e.AffectedObject as CheckValve;
                if (checkValve != null)
                {
                    this.EventSink.QueueChanged(checkValve.DurableId, new ModelItemRefresh(checkValve));
                }
            }

            // Base handling still runs after the extra refresh, so a Network change can produce
            // both this refresh and whatever the base queues.
            base.OnChanged(sender, e);
        }

        private void OnCheckValveAccessorChanged(object sender, DomainObjectChangeEventArgs e)
        {
            var checkValve = e.AffectedObject as CheckValve;

            // Accessor events for objects that are not CheckValve, or whose IsGood is false, are
            // dropped without queuing anything.
            if (checkValve != null && checkValve.IsGood)
            {
                this.EventSink.QueueChanged(checkValve.DurableId, new ModelItemRefresh(checkValve));
            }
        }
    }
}
