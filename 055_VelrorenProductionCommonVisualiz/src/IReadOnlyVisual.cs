using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a read-only visual element.
    /// </summary>
    public interface IReadOnlyVisual
    {
        #region Properties

        /// <summary>
        /// The identifier of the element (related through a given mutation).
        /// </summary>
        Id Id { get; }

        /// <summary>
        /// Flag that specifies if an element has been removed (not visible) in a given mutation (i.e. "already deleted")
        /// </summary>
        bool IsDeleted { get; }

        #endregion
    }
}
