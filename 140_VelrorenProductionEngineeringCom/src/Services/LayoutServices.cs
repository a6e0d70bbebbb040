using System;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Keeps the well layouts of the views in step with the model.</summary>
    public interface IWellLayoutSyncService : IDisposable
    {
        /// <summary>Raised with the items whose geographic locations were reset after an import.</summary>
        event EventHandler<global::Velroren.Production.Engineering.Common.Events.EventArgs<global::System.Collections.Generic.IEnumerable<global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId>>> ImportedObjectsGeographicalLocationReset;
    }

    /// <summary>
    /// Keeps the schematic and geographic layouts of the network in step; a disable scope holds the
    /// syncing back while it is open (during a bulk import, for example).
    /// </summary>
    public interface IPresentationLayoutSyncService : IDisposable
    {
        IDisposable DisableScope();

        /// <summary>Raised with the items placed on the map once the schematic layout has been synced to the geographic one.</summary>
        event EventHandler<global::Velroren.Production.Engineering.Common.Events.EventArgs<global::System.Collections.Generic.IEnumerable<global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId>>> LogicalSyncToGeographicalFinished;
    }
}
