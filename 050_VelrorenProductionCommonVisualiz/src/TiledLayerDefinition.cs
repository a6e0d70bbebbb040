/*
 * Immutable carrier for one tiled layer's number, grid size, resolution and tiling coordinate
 * bounds, set once through the constructor.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public sealed class TiledLayerDefinition : ITiledLayerDefinition
    {
        public IBounds<Coordinates2D<TilingCT>> LayerBoundaries { get; private set; }
        public int Layer { get; private set; }
        public int NumberOfRows { get; private set; }
        public int NumberOfColumns { get; private set; }
        public double Resolution { get; private set; }

        /// <summary>
        /// Stores each argument as given without checks, and the concrete Bounds is exposed through
        /// the IBounds interface property.
        /// </summary>
        public TiledLayerDefinition(int layer,
            int rows,
            int columns,
            Bounds<Coordinates2D<TilingCT>> layerBoundaries,
            double resolution)
        {
            Layer = layer;
            NumberOfRows = rows;
            NumberOfColumns = columns;
            LayerBoundaries = layerBoundaries;
            Resolution = resolution;
        }
    }
}
