using System;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Defines an interface for creating <see cref="ITransaction"/> instances.
  /// </summary>
  public interface ITransactionManager
  {
    /// <summary>
    /// Occurs when a transaction is completed.
    /// </summary>
    event EventHandler<TransactionEventArgs> TransactionCompleted;

    /// <summary>
    /// Occurs when a transaction is started.
    /// </summary>
    event EventHandler<TransactionEventArgs> TransactionStarted;

    /// <summary>
    /// Gets the current transaction for the specified context.
    /// </summary>
    /// <param name="context">The context whose current transaction is to be retrieved.</param>
    /// <returns>An instance of <see cref="ITransaction"/> or <b>null</b>.</returns>
    ITransaction GetCurrent(object context);

    /// <summary>
    /// Gets the transaction for the specified data.
    /// </summary>
    /// <param name="data">A data whose transaction is to be retrieved.</param>
    /// <returns>An instance of <see cref="ITransaction"/> or <b>null</b>.</returns>
    ITransaction GetTransaction(object data);

    /// <summary>
    /// Gets the default context for this instance.
    /// </summary>
    object DefaultTransactionContext { get; }

    /// <summary>
    /// Creates a new <see cref="ITransaction"/> instance.
    /// </summary>
    /// <param name="context">
    /// The context within which the <see cref="ITransaction"/> instance
    /// is to be created or <b>null</b>.
    /// </param>
    /// <returns>A new instance of <see cref="ITransaction"/>.</returns>
    /// <remarks>
    /// If <paramref name="context"/> is <b>null</b>, then the default
    /// <see cref="DefaultTransactionContext"/> will be used.
    /// </remarks>
    ITransaction NewTransaction(object context);

  }
}
