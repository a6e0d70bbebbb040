using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// An <see cref="ITransaction"/> instance transacts a collection of objects holding
  /// a collection of data.
  /// </summary>
  public interface ITransaction : IDisposable
  {
    /// <summary>
    /// Gets the <see cref="ITransaction"/> context object.
    /// </summary>
    object Context { get; }

    /// <summary>
    /// Gets the transaction manager this instance is registered with.
    /// </summary>
    ITransactionManager Manager { get; }

    /// <summary>
    /// Occurs when the object has been locked by the transaction instance.
    /// </summary>
    event EventHandler<TransactionObjectEventArgs> ObjectLocked;

    /// <summary>
    /// Occurs when the status on the current <see cref="TransactionEventStatus"/> is <see cref="TransactionEventStatus.Abandoning"/>?
    /// </summary>
    event EventHandler<TransactionEventArgs> TransactionAbandoning;

    /// <summary>
    /// Occurs when the status on the current <see cref="TransactionEventStatus"/> is <see cref="TransactionEventStatus.Committing"/>.
    /// </summary>
    event EventHandler<TransactionEventArgs> TransactionCommitting;

    /// <summary>
    /// Occurs when the status on the current <see cref="TransactionEventStatus"/> is <see cref="TransactionEventStatus.Abondoned"/>.
    /// </summary>
    event EventHandler<TransactionEventArgs> TransactionAbandoned;

    /// <summary>
    /// Occurs when the status on the current <see cref="TransactionEventStatus"/> is <see cref="TransactionEventStatus.Commited"/>.
    /// </summary>
    event EventHandler<TransactionEventArgs> TransactionCommitted;

    /// <summary>
    /// Attempts to lock the collection of objects.
    /// </summary>
    /// <param name="objects">A number of objects to lock.</param>
    /// <returns>
    /// A <see cref="bool"/> indicating the success
    /// of the call or <b>false</b> on failure.
    /// </returns>
    bool TryLock(params object[] objects);

    /// <summary>
    /// Attempts to lock the collection of objects.
    /// </summary>
    /// <param name="objectCollection">The collection of objects.</param>
    /// <returns>
    /// A <see cref="bool"/> indicating the success
    /// of the call or <b>false</b> on failure.
    /// </returns>
    bool TryLockCollection(IEnumerable objectCollection);

    /// <summary>
    /// Abandons the child objects of this instance.
    /// </summary>
    void Abandon();

    /// <summary>
    /// Commits the child objects of this instance.
    /// </summary>
    void Commit();

    /// <summary>
    /// Abandons the child objects of this instance.
    /// </summary>
    /// <param name="exceptions"> A <see cref="Collection{Exception}"/></param>
    void Abandon(out Collection<Exception> exceptions);

    /// <summary>
    /// Commits the child objects of this instance.
    /// </summary>
    /// <param name="exceptions"></param>
    void Commit(out Collection<Exception> exceptions);

    /// <summary>
    /// Attempts to lock the collection of objects.
    /// </summary>
    /// <param name="objects">A number of objects to lock.</param>
    void Lock(params object[] objects);

    /// <summary>
    /// Attempts to lock the collection of objects.
    /// </summary>
    /// <param name="objectCollection">The collection of objects.</param>    
    void LockCollection(IEnumerable objectCollection);
  }
}
