/*
 * Turns a successful tile response into a cached tile placed in model space. It returns null when
 * the tile belongs to another layer or falls outside the visible area. Tile bounds come from the
 * layer definition with the same layer index: the layer's boundaries are split evenly into its
 * rows and columns. The resulting tiling coordinates then pass through the converter into model
 * coordinates.
 */
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal class TileResponseStrategy : ITileResponseStrategy
    {
        public readonly IImmutableList<ITiledLayerDefinition> LayerDefinitions;
        public readonly ITileToModelCoordinateConverter TileToModelConverter;
        private readonly IViewObject _root;

        public TileResponseStrategy(IImmutableList<ITiledLayerDefinition> layers, ITileToModelCoordinateConverter coordinateConverter, IViewObject root)
        {
            LayerDefinitions = layers;
            _root = root;
            TileToModelConverter = coordinateConverter;
        }

        public ICachedTile GenerateTile(ISuccessfulResponse response, IVisibleTileRegion visibleRegion)
        {
            if (!visibleRegion.IntersectsVisibleLayers(response.Request))
                return null;

            // The layer test runs first, so tiles of other layers are dropped before their bounds
            // are computed.
            var tile = new CachedTile(response, GenerateTileBounds(response.Request), _root);
            if (!visibleRegion.IntersectsVisibleArea(tile))
                return null;

            return tile;
        }

        private Bounds<Coordinates2D<ModelCT>> GenerateTileBounds(TileRequest request)
        {
            // Row + 1 gives the tile's bottom edge and column + 1 its right edge, so Min is the
            // bottom-left corner and Max the top-right.
            return new Bounds<Coordinates2D<ModelCT>>(
                GenerateTileTopLeftCoordinate(request.Column, request.Row + 1, request.Layer),
                GenerateTileTopLeftCoordinate(request.Column + 1, request.Row, request.Layer));
        }

        private Coordinates2D<ModelCT> GenerateTileTopLeftCoordinate(int column, int row, int layerIdx)
        {
            // First throws InvalidOperationException when no definition has this layer index.
            var layer = LayerDefinitions.First(l => l.Layer == layerIdx);
            var layerExtent = layer.LayerBoundaries;
            var layerDimensions = layerExtent.Max - layerExtent.Min;

            double x = layerDimensions.X / layer.NumberOfColumns * column + layerExtent.Min.X;
            // Rows count down from the top. With Y bounds 0 to 500 and 2 rows, row 0's top edge
            // lies at 500 and row 1's at 250.
            double y = layerDimensions.Y / layer.NumberOfRows * (layer.NumberOfRows - row) + layerExtent.Min.Y;

            // Convert from Tiling Coordinate System to Model Coordinate System
            var tilingCoordinates = new Coordinates2D<TilingCT>(x, y);
            var modelCoordinates = TileToModelConverter.ConvertFromTilingToModel(tilingCoordinates);

            return new Coordinates2D<ModelCT>(modelCoordinates.X, modelCoordinates.Y);
        }
    }
}
