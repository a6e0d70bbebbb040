/*
 * Creates tile layers from an ArcGIS tile server info querier, or sets the base map from one; both
 * operations return an Id.
 */
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface ITileLayerManager : ILayerManager
   {
      Id Create(IArcGisTileServerInfoQuerier serverInfoQuerier, bool isVisible);

      Id SetBaseMap(IArcGisTileServerInfoQuerier serverInfoQuerier);
   }
}
