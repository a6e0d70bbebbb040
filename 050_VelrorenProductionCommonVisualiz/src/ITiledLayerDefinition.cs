/*
 * Describes one tiled layer: its number, its grid of rows and columns, its resolution and its
 * bounds in tiling coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITiledLayerDefinition
    {
        IBounds<Coordinates2D<TilingCT>> LayerBoundaries { get; }
        int Layer { get; }
        int NumberOfRows { get; }
        int NumberOfColumns { get; }
        double Resolution { get; }
    }
}
