/*
 * Declares conversion of a single 2D point from tiling coordinates back into model coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileToModelCoordinateConverter
    {
        Coordinates2D<ModelCT> ConvertFromTilingToModel(Coordinates2D<TilingCT> tileCoordinates);
    }
}
