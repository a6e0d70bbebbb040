using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Views.Well;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Keeps the well layouts of the views in step with the network: when a well import has
    /// finished, the importer has cleared the geographic locations of the equipment it brought in,
    /// and the views are told which of the network's items these are, so that they place them
    /// again from the schematic layout.
    /// </summary>
    internal class WellLayoutSyncService : IWellLayoutSyncService
    {
        private readonly Network network;
        private readonly IDisposable subscription;

        public WellLayoutSyncService(Network network)
        {
            this.network = network;
            var wellImportService = ServiceDirectory.GetService<IWellImportService>();
            if (wellImportService != null)
            {
                subscription = new WellImportFinishedSubscription(wellImportService, OnWellImportFinished);
            }
        }

        public event EventHandler<EventArgs<IEnumerable<DurableId>>> ImportedObjectsGeographicalLocationReset;

        private void OnWellImportFinished(object sender, WellImporter.Status status)
        {
            if (status == null || status.ImportStatus != ImportStatus.Success || status.ImportedDomainObjects == null)
            {
                return;
            }

            var networkEquipment = new HashSet<Equipment>(network.Equipment);
            var imported = status.ImportedDomainObjects.OfType<Equipment>().Where(networkEquipment.Contains).Select(x => x.DurableId).ToList();
            if (imported.Any())
            {
                ImportedObjectsGeographicalLocationReset?.Invoke(this, new EventArgs<IEnumerable<DurableId>>(imported));
            }
        }

        public void Dispose()
        {
            subscription?.Dispose();
        }
    }
}
