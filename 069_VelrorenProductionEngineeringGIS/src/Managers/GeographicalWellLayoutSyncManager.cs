using System.Collections.Generic;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>
    /// Once imported wells have lost their geographic locations, places them on the map again from
    /// the schematic layout (on the view's dispatcher).
    /// </summary>
    internal class GeographicalWellLayoutSyncManager : IGeographicalWellLayoutSyncManager
    {
        private readonly StandardEventSubscription<IWellLayoutSyncService, EventArgs<IEnumerable<DurableId>>> subscription;

        public GeographicalWellLayoutSyncManager(IDispatcher dispatcher, IViewService viewService, IWellLayoutSyncService wellLayoutSyncService, IRelocateLogicalToGeographical relocateLogicalToGeographical)
        {
            subscription = new StandardEventSubscription<IWellLayoutSyncService, EventArgs<IEnumerable<DurableId>>>(wellLayoutSyncService,
                (sender, e) => dispatcher.BeginInvoke(relocateLogicalToGeographical.RelocateLogicalToGeographical),
                (x, y) => x.ImportedObjectsGeographicalLocationReset += y, (x, y) => x.ImportedObjectsGeographicalLocationReset -= y);
        }

        public void Dispose()
        {
            subscription.Dispose();
        }
    }
}
