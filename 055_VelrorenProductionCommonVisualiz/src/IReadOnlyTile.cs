using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Read-only view of a basemap tile.
    /// </summary>
    public interface IReadOnlyTile : IReadOnlyVisual
    {
        /// <summary>
        /// Tile imagery.
        /// </summary>
        IImageWrapper Image { get; }

        /// <summary>
        /// Tile bounds in model coordinates.
        /// </summary>
        IBounds<Coordinates2D<ModelCT>> Bounds { get; }

        /// <summary>
        /// Level of detail of the tile.
        /// </summary>
        int LevelOfDetail { get; }

        /// <summary>
        /// Index/tag value for client-side use.
        /// </summary>
        object Root { get; }
    }
}
