using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Actions;
using Velroren.Production.Engineering.Desktop.Utility;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Keeps the geographic layout of the network in step with its schematic one: items that get
    /// a schematic position but have no geographic one (new items, and imported ones whose
    /// geographic locations the import cleared) are placed on the map from their schematic
    /// positions, through <see cref="LogicalLayoutSyncAction"/>. While a disable scope is open
    /// (a bulk import that brings its own geographic positions) nothing is synced.
    /// </summary>
    internal class PresentationLayoutSyncService : IPresentationLayoutSyncService
    {
        private readonly Network network;
        private readonly IDispatcher dispatcher;
        private readonly INetworkLayoutService layoutService;
        private readonly List<IDisposable> subscriptions = new List<IDisposable>();
        private int disabled;

        public PresentationLayoutSyncService(Network network, IDispatcher dispatcher, IWellLayoutSyncService wellLayoutSyncService)
        {
            this.network = network;
            this.dispatcher = dispatcher;
            layoutService = ServiceDirectory.GetService<IPositionServiceFactory>().CreateNetworkLayoutService(network.DefaultView);

            subscriptions.Add(new StandardEventSubscription<INetworkLayoutService, LayoutChangedEventArgs>(layoutService,
                (s, e) => Sync(e.ChangedItems), (x, y) => x.LayoutChanged += y, (x, y) => x.LayoutChanged -= y));
            subscriptions.Add(new StandardEventSubscription<IWellLayoutSyncService, EventArgs<IEnumerable<DurableId>>>(wellLayoutSyncService,
                (s, e) => Sync(e.Data), (x, y) => x.ImportedObjectsGeographicalLocationReset += y, (x, y) => x.ImportedObjectsGeographicalLocationReset -= y));
        }

        public event EventHandler<EventArgs<IEnumerable<DurableId>>> LogicalSyncToGeographicalFinished;

        public IDisposable DisableScope()
        {
            Interlocked.Increment(ref disabled);
            return new DisposableToken(() => Interlocked.Decrement(ref disabled));
        }

        private void Sync(IEnumerable<DurableId> itemIds)
        {
            if (disabled > 0 || itemIds == null)
            {
                return;
            }

            var ids = itemIds.ToList();
            if (dispatcher == null)
            {
                SyncToGeographic(ids);
            }
            else
            {
                dispatcher.BeginInvoke(() => SyncToGeographic(ids));
            }
        }

        private void SyncToGeographic(IList<DurableId> itemIds)
        {
            if (disabled > 0 || !network.IsGood)
            {
                return;
            }

            var equipment = new HashSet<Equipment>(network.Equipment.Where(x => !(x is WellHead well && well.IsBuiltinTemplate)));
            var items = itemIds.Select(x => x.Resolve<ModelItem>()).OfType<Equipment>().Where(equipment.Contains).Distinct().ToList();
            var newFlowlines = items.OfType<Flowline>().Where(x => !x.SimpleGeographicSurveys.Any()).ToList();
            var newNodes = items.Where(x => !(x is Flowline) && !HasGeographicLocation(x)).ToList();
            if (!newNodes.Any() && !newFlowlines.Any())
            {
                return;
            }

            // Both extents cover only the items already on the map: the schematic positions they
            // have, and the geographic ones; the new items are mapped from the one onto the other.
            var logicalExtent = new GeographicExtent(LayoutExtent.Unknown);
            foreach (var placed in equipment.Where(x => !(x is Flowline) && HasGeographicLocation(x)))
            {
                var p = layoutService.GetNodeLocation(placed.DurableId, PositionType.Destination);
                NetworkLayoutUtility.AdjustLogicalNetworkLayoutExtent(logicalExtent, p.X, p.Y);
            }

            ServiceDirectory.GetService<IPresentationService>().GetGeographicExtent(network, false, out Point min, out Point max);

            using (var batch = new DomainRuleBatch())
            {
                batch.Add(new LogicalLayoutSyncAction(network, layoutService,
                    logicalExtent, new GeographicExtent(null, min.X, min.Y, max.X, max.Y), newNodes, newFlowlines));
                batch.Commit();
            }

            IEnumerable<DurableId> synced = newNodes.Concat(newFlowlines).Select(x => x.DurableId).ToList();
            LogicalSyncToGeographicalFinished?.Invoke(this, new EventArgs<IEnumerable<DurableId>>(synced));
        }

        private static bool HasGeographicLocation(Equipment equipment)
        {
            return equipment.Location is SurfaceLocation location
                && !double.IsNaN(location.SchematicLongitude) && !double.IsNaN(location.SchematicLatitude);
        }

        public void Dispose()
        {
            subscriptions.ForEach(x => x.Dispose());
            subscriptions.Clear();
        }
    }
}
