using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Reports changes to the tiles of a visual graph model.
    /// </summary>
    public sealed class TileFeed : Feed<ITileFeedEvent>, ITileFeed
    {
        private readonly ITileChangeFactory _factory;

        /// <summary>
        /// Initializes a new instance of the <see cref="TileFeed"/> class.
        /// </summary>
        public TileFeed() : this(new TileChangeFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TileFeed"/> class.
        /// </summary>
        /// <param name="factory">The factory that will generate tile change events.</param>
        internal TileFeed(ITileChangeFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Called whenever the tile with the given identifier has been upserted
        /// (ie: inserted, modified, or deleted) into the specified model.
        /// </summary>
        /// <param name="id">The unique identifier of the tile that has been upserted.</param>
        /// <param name="queryable">The logical tile graph in which the specified tile was added.</param>
        public override void Update(Id id, IReadOnlyModel queryable)
        {
            // Ids that do not resolve to a tile are ignored, so Update can be called for every
            // changed visual.
            if (!queryable.TryResolve(id, out IReadOnlyTile? tile))
            {
                // We only care about tiles
                return;
            }

            ITileFeedEvent change;

            var bounds = tile.Bounds;
            // A tile that is deleted, has no image, or has missing or invalid bounds is published
            // as deleted. Receivers therefore never get an update they cannot draw.
            if (tile.IsDeleted || tile.Image == null || bounds == null || !bounds.Min.IsValid2D() || !bounds.Max.IsValid2D())
            {
                // The tile has been removed
                change = _factory.CreateTileDeleted(tile.Id);
            }
            else
            {
                // The tile exists
                change = _factory.CreateTileUpdated(tile.Id, tile.LevelOfDetail, bounds, tile.Image, tile.Root!);
            }

            // Exactly one event is published for each resolved tile.
            PublishEvent(change);
        }
    }
}
