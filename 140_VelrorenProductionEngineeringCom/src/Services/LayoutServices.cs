using System;
using System.Windows;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The schematic (logical) layout of one network view: node places and the visible region.</summary>
    public interface INetworkLayoutService
    {
        LayoutExtent GetExtent();

        void SetNodeLocation(ModelItem item, Point location, bool isRelative, bool notify);

        void SetVisibleRegion(double zoom, Point topLeft, Point bottomRight);
    }

    /// <summary>Creates the layout service of a network view.</summary>
    public interface IPositionServiceFactory
    {
        INetworkLayoutService CreateNetworkLayoutService(NetworkView layout);
    }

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
