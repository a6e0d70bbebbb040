/*
 * Declares conversion of a single 2D point from model coordinates into tiling coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface IModelToTileCoordinateConverter
    {
        Coordinates2D<TilingCT> ConvertFromModelToTiling(Coordinates2D<ModelCT> modelCoordinates);
    }
}
