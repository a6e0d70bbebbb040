/*
 * Turns a visible model area into tile requests. It clips the area to the layer's full extent,
 * picks the layer whose resolution best matches the current zoom, and converts the clipped corners
 * into an inclusive row and column range on that layer. GenerateRequests lists every tile in that
 * range, nearest the centre first, and leaves out requests the repository already holds. Null
 * layer definitions are dropped at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
  /// <summary>
  /// Base map implementation.
  /// </summary>
  internal class TileRequestStrategy : ITileRequestStrategy
  {
    public readonly IReadOnlyList<ITiledLayerDefinition> LayerDefinitions;
    public readonly IModelToTileCoordinateConverter ModelToTileConverter;

    private readonly int _lowestLevelOfDetail;
    private readonly IBounds<Coordinates2D<ModelCT>> _fullExtent;

    public TileRequestStrategy(IEnumerable<ITiledLayerDefinition> layerDefinitions,
      IModelToTileCoordinateConverter converter, IBounds<Coordinates2D<ModelCT>> fullExtent)
    {
      ModelToTileConverter = converter;
      LayerDefinitions = layerDefinitions.Where(l => l != null).ToImmutableList();
      // Min throws on an empty sequence, so at least one non-null layer definition is required.
      _lowestLevelOfDetail = LayerDefinitions.Min(l => l.Layer);
      _fullExtent = fullExtent;
    }

    public IVisibleTileRegion ConvertVisibleRegion(VisibleBounds visibleBounds)
    {
      // restrict view area to layer's full extent, othewise the math doesn't work and we can get tile requests out of bounds.
      var intersect = visibleBounds.VisibleModel.GetIntersect2D(_fullExtent);
      // The clipped bounds keep the original model units per pixel, so the zoom is judged on the
      // clipped area.
      var intersectVisibleBounds = new VisibleBounds(intersect, visibleBounds.ModelUnitsPerPixel);

      // find best layer of details
      var bestLod = CalculateBestLod(intersectVisibleBounds);

      // find upper left, lower right request coordinates (now restricted to layer's full extent)
      var ul = GenerateTileCoordinate(new Coordinates2D<ModelCT>(intersect.Min.X, intersect.Max.Y), bestLod);
      // Upper left pairs min X with max Y, and lower right pairs max X with min Y, because a
      // higher model Y gives a smaller row index.
      var lr = GenerateTileCoordinate(new Coordinates2D<ModelCT>(intersect.Max.X, intersect.Min.Y), bestLod);

      // round upper left index down to zero, round lower right requests down to amount of tiles
      var upperLeftRow = Math.Max(0, ul.Row);
      var upperLeftColumn = Math.Max(0, ul.Column);
      // Clamping keeps indexes within 0 to count-1. For example, with 4 rows, a point exactly on
      // the bottom edge computes row 4 and becomes 3.
      var lowerRightRow = Math.Min(bestLod.NumberOfRows - 1, lr.Row);
      var lowerRightColumn = Math.Min(bestLod.NumberOfColumns - 1, lr.Column);

      return new VisibleTileRegion(
          intersect,
          new TileRequest(upperLeftRow, upperLeftColumn, bestLod.Layer),
          new TileRequest(lowerRightRow, lowerRightColumn, bestLod.Layer)
      );
    }

    public IImmutableList<TileRequest> GenerateRequests(IVisibleTileRegion viewport, ITileRepository repository)
    {
      IEnumerable<TileRequest> regionRequests = GenerateTileRequests(viewport);
      IEnumerable<TileRequest> tileRequests = repository.GetTileRequests();

      return regionRequests.Except(tileRequests).ToImmutableList();
    }

    public bool SupportRegion(IBounds<Coordinates2D<ModelCT>> bounds)
    {
      return bounds.Intersects2D(_fullExtent);
    }

    #region Private methods

    /// <summary>
    /// Determines the best layer based on the ratio between model units per pixel and layer's resolution.
    /// </summary>
    private ITiledLayerDefinition CalculateBestLod(VisibleBounds visibleBounds)
    {
      var tileBounds = new Bounds<Coordinates2D<TilingCT>>(
        ModelToTileConverter.ConvertFromModelToTiling(visibleBounds.VisibleModel.Min),
        ModelToTileConverter.ConvertFromModelToTiling(visibleBounds.VisibleModel.Max));

      // Pixel size of the view: the model extent divided by model units per pixel. tileBounds
      // gives the same extent in tiling units.
      var viewport = new Coordinates2D<ScreenCT>(((visibleBounds.VisibleModel.Max - visibleBounds.VisibleModel.Min) / visibleBounds.ModelUnitsPerPixel).GetCoordinates());
      var viewDefinition = tileBounds.Max - tileBounds.Min;

      var ratioX = viewDefinition.X / viewport.X;
      var ratioY = viewDefinition.Y / viewport.Y;
      // This is the arithmetic mean of the two tiling-units-per-pixel ratios; for example, 2 and 4
      // give 3.
      double geomAvg = (ratioX + ratioY) / 2;

      // find the layer whose resolution is closest to the average ratio
      // of tiling units per pixel.
      var bestLayer = LayerDefinitions.FirstOrDefault();
      double closestGeomAvg = double.MaxValue;
      foreach (var tiledLayerDefinition in LayerDefinitions)
      {
        var thisGeomAvg = Math.Abs(geomAvg - tiledLayerDefinition.Resolution);

        // Using > rather than >= lets a later layer win a tie. For example, with a mean of 3,
        // resolutions 2 and 4 are equally close, and whichever comes later in the list is chosen.
        if (thisGeomAvg > closestGeomAvg)
          continue;

        closestGeomAvg = thisGeomAvg;
        bestLayer = tiledLayerDefinition;
      }

      return bestLayer;
    }

    private IEnumerable<TileRequest> GenerateTileRequests(IVisibleTileRegion region)
    {
      // The centre is measured in tile indexes: half the sum of the left and right columns, and
      // half the sum of the top and bottom rows.
      var deadCenter = new Coordinates2D<TilingCT>(region.Left + region.Right, region.Top + region.Bottom) / 2.0;

      return region.GetRegionRequests().OrderBy(r => CalculateDistance(deadCenter, r));
    }

    private double CalculateDistance(Coordinates2D<TilingCT> pt, TileRequest request)
    {
      // Squared distance is enough for ordering. For example, a centre at (2, 1.5) and row 3,
      // column 4 give 4 + 2.25 = 6.25.
      return Math.Pow(request.Column - pt.X, 2) + Math.Pow(request.Row - pt.Y, 2);
    }

    private TileRequest GenerateTileCoordinate(Coordinates2D<ModelCT> modelCoords, ITiledLayerDefinition tiledLayer)
    {
      Coordinates2D<TilingCT> cur = ModelToTileConverter.ConvertFromModelToTiling(modelCoords);

      var bounds = tiledLayer.LayerBoundaries;
      var layerDimensions = bounds.Max - bounds.Min;

      var colOffset = (((cur.X - bounds.Min.X) / (layerDimensions.X / tiledLayer.NumberOfColumns)));
      // Rows count from the top. For example, with 4 rows over Y from 0 to 100, a point at Y 80
      // gives 4 - 80/25 = 0.8, which floors to row 0.
      var demRowIndex = (tiledLayer.NumberOfRows - ((cur.Y - bounds.Min.Y) / (layerDimensions.Y / tiledLayer.NumberOfRows)));

      return new TileRequest(SanitizeTileIndex(demRowIndex), SanitizeTileIndex(colOffset), tiledLayer.Layer);
    }

    private int SanitizeTileIndex(double rowOrCol)
    {
      double floor = Math.Floor(rowOrCol);

      // Flooring maps -0.5 to -1 rather than 0, and clamping to the int range keeps
      // Convert.ToInt32 from overflowing for far-off points.
      double top = Math.Min(int.MaxValue, floor);
      return Convert.ToInt32(Math.Max(int.MinValue, top));
    }

    #endregion
  }
}
