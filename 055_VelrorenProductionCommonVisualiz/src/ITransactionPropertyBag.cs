using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Property bag that can also write values within a transaction.
    /// </summary>
    public interface ITransactionPropertyBag : IReadOnlyPropertyBag
    {
        #region Public Methods
        /// <summary>
        /// Stores a value in the collection (transactional).
        /// </summary>
        void Set<T>(Property<T> property, T value);
        #endregion
    }
}
