/*
 * Works out the tile grid for one level of detail. It finds the ground size of one tile, then how
 * many rows and columns reach from the grid origin to the service extent, and then the grid's
 * bounding box in tiling coordinates. The constructor computes the per-tile size once, and
 * CreateLayerDefinition packs rows, columns and bounds into a TiledLayerDefinition with the level
 * and resolution.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Visualization.Primitives;
using System;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    internal class ArcGisLayerDefinitionFactory : ILayerDefinitionFactory
    {
        private readonly IArcGisInfo _esriInfo;
        private readonly IArcGisMapServiceTileInfoLevelOfDetail _esriLayerInfo;

        private readonly Coordinates2D<TilingCT> _esriMetersPerTile;

        public ArcGisLayerDefinitionFactory(IArcGisInfo esri, IArcGisMapServiceTileInfoLevelOfDetail layerInfo)
        {
            // For the current resolution, get the size of tiles we must cover:
            _esriInfo = esri;
            _esriLayerInfo = layerInfo;

            // This must follow both assignments above, because it reads both fields.
            _esriMetersPerTile = CalculateEsriMetersPerTile();
        }

        public TiledLayerDefinition CreateLayerDefinition()
        {
            int rows = CalculateRows();
            int cols = CalculateColumns();
            var boundaries = CalculateBoundaries(rows, cols);

            return new TiledLayerDefinition(_esriLayerInfo.Level, rows, cols, boundaries, _esriLayerInfo.Resolution);
        }

        private Coordinates2D<TilingCT> CalculateEsriMetersPerTile()
        {
            // Meters per tile equal meters per pixel times tile pixels: a resolution of 2 with
            // 256-pixel tiles gives 512.
            return new Coordinates2D<TilingCT>(
                _esriLayerInfo.Resolution * _esriInfo.TilePixelDimensions.GetCoordinates());
        }

        private int CalculateRows()
        {
            // The expression reduces to grid origin Y minus extent YMin, measured in tiles,
            // because rows count downward from the origin. An origin Y of 1000, a YMin of -24 and
            // 512 m tiles give 2 rows. Math.Round rounds halves to even.
            return Convert.ToInt32(Math.Round(
                (_esriInfo.TilingOrigin.Y - _esriInfo.Origin.Y
                + 0.5 * _esriInfo.Dimensions.Y) / _esriMetersPerTile.Y
            ));
        }

        private int CalculateColumns()
        {
            // The expression reduces to extent XMax minus grid origin X, measured in tiles,
            // because columns count rightward from the origin.
            return Convert.ToInt32(Math.Round(
                (_esriInfo.Origin.X + 0.5 * _esriInfo.Dimensions.X
                - _esriInfo.TilingOrigin.X) / _esriMetersPerTile.X
            ));
        }

        private Bounds<Coordinates2D<TilingCT>> CalculateBoundaries(int rows, int cols)
        {
            // Min is the grid's bottom-left corner (column 0, row rows) and Max is its top-right
            // corner (column cols, row 0).
            return new Bounds<Coordinates2D<TilingCT>>(
                CalculateTileTopLeftCoordinate(new Coordinates2D<ColumnRowCT>(0.0, rows)),
                CalculateTileTopLeftCoordinate(new Coordinates2D<ColumnRowCT>(cols, 0.0))
            );
        }

        private Coordinates2D<TilingCT> CalculateTileTopLeftCoordinate(Coordinates2D<ColumnRowCT> tile)
        {
            double x = tile.X * _esriMetersPerTile.X + _esriInfo.TilingOrigin.X;
            double y = _esriInfo.TilingOrigin.Y - tile.Y * _esriMetersPerTile.Y;
            return new Coordinates2D<TilingCT>(x, y);
        }
    }
}
