using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Transaction
{
    /// <summary>
    /// Represents a transaction in the external repository (NPDM).
    /// </summary>
    public interface INuTransaction : IDisposable
    {
        /// <summary>
        /// The associated context object for the transaction.
        /// </summary>
        object Context { get; }

        /// <summary>
        /// The transaction manager responsible.
        /// </summary>
        INuTransactionManager Manager { get; }

        /// <summary>
        /// An event that is raised when an object is locked in the
        /// transaction.
        /// </summary>
        event EventHandler<NuTransactionObjectEventArgs> ObjectLocked;

        /// <summary>
        /// Raised when the transaction is being abandoned.
        /// </summary>
        event EventHandler<NuTransactionEventArgs> TransactionAbandoning;

        /// <summary>
        /// Raised when the transaction is being committed.
        /// </summary>
        event EventHandler<NuTransactionEventArgs> TransactionCommitting;

        /// <summary>
        /// Raised when the transaction has been abandoned.
        /// </summary>
        event EventHandler<NuTransactionEventArgs> TransactionAbandoned;

        /// <summary>
        /// Raised when the transaction has been committed.
        /// </summary>
        event EventHandler<NuTransactionEventArgs> TransactionCommitted;

        /// <summary>
        /// Tries to lock the provided objects in this transaction.
        /// </summary>
        /// <param name="objects">An array of objects to lock.</param>
        /// <returns>True if the objects are locked and false otherwise.</returns>
        bool TryLock(params object[] objects);

        /// <summary>
        /// Tries to lock the provided objects in this transaction.
        /// </summary>
        /// <param name="objectCollection">An array of objects to lock.</param>
        /// <returns>True if the objects are locked and false otherwise.</returns>
        bool TryLockCollection(global::System.Collections.IEnumerable objectCollection);

        /// <summary>
        /// Abandons the transaction
        /// </summary>
        void Abandon();

        /// <summary>
        /// Commits the transaction
        /// </summary>
        void Commit();

        /// <summary>
        /// Abandons the with a check on exceptions
        /// </summary>
        void Abandon(out Collection<Exception> exceptions);

        /// <summary>
        /// Commits the with a check on exceptions
        /// </summary>
        void Commit(out Collection<Exception> exceptions);

        /// <summary>
        /// Locks the provided objects in this transaction.
        /// </summary>
        void Lock(params object[] objects);

        /// <summary>
        /// Locks the collection.
        /// </summary>
        void LockCollection(global::System.Collections.IEnumerable objectCollection);

        /// <summary>
        /// Ein Tag, der zum Kennzeichnen der Transaktion verwendet werden kann.
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Returns the collection of objects locked by this transaction.
        /// </summary>
        IEnumerable<Object> LockedObjects { get; }

        /// <summary>
        /// Gets a value indicating whether [can log dispose warnings].
        /// </summary>
        bool CanLogDisposeWarnings { get; set; }
    }
}
