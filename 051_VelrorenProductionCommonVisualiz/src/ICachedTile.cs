using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    /// <summary>
    /// A cache entry representing one map tile.
    /// </summary>
    internal interface ICachedTile : ISuccessfulResponse
    {
        /// <summary>
        /// Unique identifier of the tile.
        /// </summary>
        Id Id { get; set; }

        /// <summary>
        /// Represents the extent of the tile in life space coordinates.
        /// </summary>
        Bounds<Coordinates2D<ModelCT>> Bounds { get; }

        /// <summary>
        /// Root of site containing the image.
        /// </summary>
        IViewObject Root { get; }
    }
}
