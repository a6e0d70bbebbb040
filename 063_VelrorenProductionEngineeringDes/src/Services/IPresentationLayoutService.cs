using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>The geographic extents of a network's items: of the clusters, or of the items outside them.</summary>
    public interface IPresentationLayoutService
    {
        void GetGeographicClusterExtent(Network network, out Point minExtent, out Point maxExtent);

        void GetGeographicClusterExtent(IEnumerable<DurableId> itemIds, out Point minExtent, out Point maxExtent);

        void GetGeographicClusterExtent(IEnumerable<IHasSurfaceLocation> nodes, IEnumerable<Flowline> flowlines, out Point minExtent, out Point maxExtent);

        void GetGeographicNonClusterExtent(Network network, out Point minExtent, out Point maxExtent);

        void GetGeographicNonClusterWithoutInternalNodesExtent(Network network, out Point minExtent, out Point maxExtent);

        void GetGeographicNonClusterExtent(IEnumerable<DurableId> itemIds, out Point minExtent, out Point maxExtent);

        void GetGeographicNonClusterExtent(IEnumerable<IHasSurfaceLocation> nodes, IEnumerable<Flowline> flowlines, out Point minExtent, out Point maxExtent);
    }
}
