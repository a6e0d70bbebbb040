using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a tile feed event (updated or deleted).
    /// </summary>
    public interface ITileFeedEvent
    {
        /// <summary>
        /// Tile identifier.
        /// </summary>
        Id Id { get; }
    }

    /// <summary>
    /// Represents a tile update notification.
    /// </summary>
    public interface ITileUpdated : ITileFeedEvent
    {
        /// <summary>
        /// Rendered tile imagery.
        /// </summary>
        IImageWrapper Image { get; }

        /// <summary>
        /// Tile bounds in model coordinates.
        /// </summary>
        IBounds<Coordinates2D<ModelCT>> Bounds { get; }

        /// <summary>
        /// Level of detail for the tile.
        /// </summary>
        int LevelOfDetail { get; }

        /// <summary>
        /// Additional indexing information used by clients.
        /// </summary>
        object Root { get; }
    }
}
