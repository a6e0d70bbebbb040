/*
 * Gathers what a tile server setup supplies: layer definitions, a rate limiting strategy, a
 * fetcher factory built over a given image factory, converters both ways between model and tiling
 * coordinates for a coordinate system, and the full layer extent in model coordinates.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileServerConfiguration
    {
        ITiledLayerDefinitionProvider GetLayerDefinitionProvider();

        IRateLimitingStrategy GetRateLimitingStrategy();

        ITileFetcherFactory GetTileFetcherFactory(IImageFactory imageFactory);

        IModelToTileCoordinateConverter GetModelToTileCoordinateConverter(CoordinateSystem coordinateSystem);

        ITileToModelCoordinateConverter GetTileToModelCoordinateConverter(CoordinateSystem coordinateSystem);

        IBounds<Coordinates2D<ModelCT>> GetLayerFullExtent();
    }
}
