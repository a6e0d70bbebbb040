using System;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>Keeps the well layouts of the views in step with the model.</summary>
    public interface IWellLayoutSyncService : IDisposable
    {
    }

    /// <summary>
    /// Keeps the schematic and geographic layouts of the network in step; a disable scope holds the
    /// syncing back while it is open (during a bulk import, for example).
    /// </summary>
    public interface IPresentationLayoutSyncService : IDisposable
    {
        IDisposable DisableScope();
    }
}
