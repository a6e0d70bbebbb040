/*
 * Describes the block of tiles covering the visible area on one layer, built from the row and
 * column of a top-left request and a bottom-right request. It answers whether a tile is on its
 * layer and whether the tile can be seen.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal class VisibleTileRegion : IVisibleTileRegion
    {
        #region Properties

        public int Top { get; private set; }
        public int Bottom { get; private set; }
        public int Left { get; private set; }
        public int Right { get; private set; }
        public int Layer { get; private set; }
        public IBounds<Coordinates2D<ModelCT>> VisibleBounds { get; private set; }

        #endregion


        #region Constructors

        public VisibleTileRegion(IBounds<Coordinates2D<ModelCT>> visibleBounds,
            TileRequest min, TileRequest max)
        {
            Top = min.Row;
            Bottom = max.Row;
            Left = min.Column;
            Right = max.Column;
            // The layer is taken from max alone; min's layer is never read.
            Layer = max.Layer;
            VisibleBounds = visibleBounds;
        }

        #endregion


        #region IVisibleTileRegion implementation

        public bool IntersectsVisibleLayers(TileRequest request)
        {
            return Layer == request.Layer;
        }
        public bool IntersectsVisibleArea(ICachedTile tile)
        {
            return CoordinatesBounds.Intersects2D(VisibleBounds, tile.Bounds);
        }

        public IEnumerable<TileRequest> GetRegionRequests()
        {
            // Both ranges include their ends, and columns vary slowest. Left 2, Right 3, Top 5,
            // Bottom 5 yields row 5 column 2, then row 5 column 3, with the row passed first to
            // TileRequest. If an end lies more than one below its start, Range throws.
            return Enumerable.Range(Left, Right + 1 - Left)
                .SelectMany(i => Enumerable.Range(Top, Bottom + 1 - Top),
                    (i, j) => new TileRequest(j, i, Layer));
        }

        #endregion
    }
}
