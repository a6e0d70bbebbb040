using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    /// <summary>
    /// Represents a manager of NPDM transactions.
    /// </summary>
    public interface INuTransactionManager
    {
        /// <summary>
        /// An event that is raised when a transaction is completed.
        /// </summary>
        event EventHandler<NuTransactionEventArgs> TransactionCompleted;

        /// <summary>
        /// An event that is raised when a transaction has started.
        /// </summary>
        event EventHandler<NuTransactionEventArgs> TransactionStarted;

        /// <summary>
        /// Returns the current transaction.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        INuTransaction GetCurrent(object context);

        /// <summary>
        /// Returns the transaction that was used to create the provided object.
        /// </summary>
        /// <param name="data">An object that represents an instantiated table. <see cref="INuDataRow"/></param>
        /// <returns>A reference to the transaction or NULL if there is no transaction that has created the table.</returns>
        INuTransaction GetTransaction(object data);

        /// <summary>
        /// Gets the default transaction context.
        /// </summary>
        object DefaultTransactionContext { get; }

        /// <summary>
        /// Creates and adds a new new transaction to the manager.
        /// </summary>
        /// <param name="context">The transaction context which which to bind the new transaction instance.</param>
        /// <returns>The newly created transaction instance.</returns>
        INuTransaction NewTransaction(object context);
    }
}
