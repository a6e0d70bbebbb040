using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Reports that a tile has been added or modified.
    /// </summary>
    internal sealed class TileUpdated : ITileUpdated
    {
        #region Implementation of ITileFeedEvent

        /// <summary>
        /// Gets a unique identifier representing the object.
        /// </summary>
        public Id Id { get; private set; }

        #endregion

        /// <summary>
        /// Gets the image object that will be used as a tile.
        /// </summary>
        public IImageWrapper Image { get; private set; }
        /// <summary>
        /// Gets the tile image's bounding box.
        /// </summary>
        public IBounds<Coordinates2D<ModelCT>> Bounds { get; private set; }
        /// <summary>
        /// Gets the dots per model unit that should be used when drawing this tile.
        /// </summary>
        public int LevelOfDetail { get; private set; }
        /// <summary>
        /// Gets an application-specific tile root that the receiving application can use to construct a <see cref="TileSource" />.
        /// </summary>
        public object Root { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TileUpdated"/> class.
        /// </summary>
        /// <param name="id">The identifier of the tile.</param>
        /// <param name="image">The image that will be used as a tile.</param>
        /// <param name="bounds">The bounds of the tile image.</param>
        /// <param name="lod">The dots per model unit that should be used when drawing this tile.</param>
        /// <param name="root">An application-specific tile root that the receiving application can use to construct
        /// a <see cref="TileSource" />.</param>
        public TileUpdated(Id id, IImageWrapper image, IBounds<Coordinates2D<ModelCT>> bounds, int lod, object root)
        {
            // The values are stored as given and never validated here. TileFeed filters them
            // before calling.
            Id = id;
            Image = image;
            Bounds = bounds;
            // This value reaches the event through CreateTileUpdated's lod argument.
            LevelOfDetail = lod;
            Root = root;
        }
    }
}
