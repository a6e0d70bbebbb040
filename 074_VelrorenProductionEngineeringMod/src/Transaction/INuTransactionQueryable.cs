namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    /// <summary>
    /// Represents an interface that can be used to query transaction information from entity classes
    /// dynamically.
    /// </summary>
    public interface INuTransactionQueryable
    {
        /// <summary>
        /// Determines whether this instance [can commit] the specified transaction.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        bool CanCommit(INuTransaction transaction);
    }
}
