using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Provides a transaction object to define whether a model object support transaction or not.
    /// </summary>
    public interface ISupportsTransaction
    {
        /// <summary>
        /// Whether the current object supports the transaction or not.
        /// </summary>
        INuTransaction Transaction { get; }
    }
}
