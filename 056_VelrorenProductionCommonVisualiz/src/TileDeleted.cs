using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model.Impl
{
    /// <summary>
    /// Reports that a tile has been removed.
    /// </summary>
    internal class TileDeleted : ITileDeleted
    {
        #region Implementation of ITileFeedEvent

        /// <summary>
        /// Gets a unique identifier representing the object.
        /// </summary>
        public Id Id { get; private set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TileDeleted" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public TileDeleted(Id id)
        {
            // The id is the only payload. Receivers remove the tile with this id.
            Id = id;
        }
    }
}
