using System;
using System.Collections.ObjectModel;
using System.Collections;

using TransactionContext = System.Object;
namespace Velroren.Ocean.Core.Internal
{
    /// <summary>
    /// Empty instance of the ITransactionManager. 
    /// </summary>
    class EmptyTransactionManager : ITransactionManager, IDisposable
    {
        /// <summary>
        /// One shared context object stands for every context, since this manager never tracks
        /// contexts.
        /// </summary>
        private static readonly TransactionContext context = new object();
        /// <summary>
        /// A single process-wide instance wraps one shared EmptyTransaction; every query returns
        /// that same transaction, never null.
        /// </summary>
        private static readonly EmptyTransactionManager instance = new EmptyTransactionManager();
        private readonly EmptyTransaction transaction;
        /// <summary>
        /// Local thread context.
        /// </summary>
        public static TransactionContext Context { get { return context; } }

        /// <summary>
        /// Singleton access.
        /// </summary>
        public static EmptyTransactionManager Instance { get { return instance; } }

        /// <summary>
        /// Construct the instance.
        /// </summary>
        private EmptyTransactionManager()
        {
            // Passing this lets the transaction's Manager return the owner instance.
            transaction = new EmptyTransaction(this);
        }
        /// <summary>
        /// Raised when a transaction is completed.
        /// </summary>
        public event EventHandler<TransactionEventArgs> TransactionCompleted { add{} remove {} }

        /// <summary>
        /// Raised when a transaction is started.
        /// </summary>
        public event EventHandler<TransactionEventArgs> TransactionStarted { add{} remove {} }

        /// <summary>
        /// Get the current transaction associated with this context.
        /// </summary>
        /// <param name="context">Context to map the transaction to.</param>
        /// <returns>Reference to the transaction associated with the context. If there's no current
        /// transaction associated with the context, this method returns <c>null</c>.</returns>
        public ITransaction GetCurrent(TransactionContext context)
        {
            return transaction;
        }

        /// <summary>
        /// Get the transaction associated with the data object.
        /// </summary>
        /// <param name="data">The data for which to get the associated transaction.</param>
        /// <returns>Transaction associated with the given data.</returns>
        public ITransaction GetTransaction(object data)
        {
            return transaction;
        }

        /// <summary>
        /// Start a new transaction.
        /// </summary>
        /// <param name="context">Context to map the transaction to.</param>
        /// <returns>The new transaction.</returns>
        public ITransaction NewTransaction(TransactionContext context)
        {
            return transaction;
        }

        /// <summary>
        /// Return default context.
        /// </summary>
        public object DefaultTransactionContext
        {
            get { return Context; }
        }

        /// <summary>
        /// Disposing does nothing lasting; the shared transaction's Dispose is empty, so the
        /// singleton stays usable.
        /// </summary>
        public void Dispose()
        {
            transaction.Dispose();
        }
        /// <summary>
        /// Empty transaction instance.
        /// </summary>
        class EmptyTransaction : ITransaction, IDisposable
        {
            readonly EmptyTransactionManager manager;

            public EmptyTransaction(EmptyTransactionManager manager)
            {
                this.manager = manager;
            }
    
            public object Context
            {
                get { return context; }
            }

            public ITransactionManager Manager
            {
                get { return manager; }
            }
            #region Events
            public event EventHandler<TransactionObjectEventArgs> ObjectLocked {add{} remove{} }
            public event EventHandler<TransactionEventArgs> TransactionAbandoning { add { } remove { } }
            public event EventHandler<TransactionEventArgs> TransactionCommitting { add { } remove { } }
            public event EventHandler<TransactionEventArgs> TransactionAbandoned { add { } remove { } }
            public event EventHandler<TransactionEventArgs> TransactionCommitted { add { } remove { } }
            #endregion
            /// <summary>
            /// Mandatory lock the objects.
            /// </summary>
            /// <param name="data">Sequence of objects to lock. If any of the objects is already locked by another transaction, this method 
            /// returns false. Idempotent, will not fail if any of the objects is already locked by this Transaction.</param>
            /// <returns>True if the objects were locked by this transaction successfully, otherwise returns false.</returns>
            public bool TryLock(params object[] data)
            {
                // Always false, even for an empty argument list, so callers never believe objects
                // are locked.
                return false;
            }

            /// <summary>
            /// Mandatory lock all objects in the collection.
            /// </summary>
            /// <param name="objectCollection">Collection of objects to lock. If any of the objects is already locked by another transaction, this method 
            /// returns false. Idempotent, will not fail if any of the objects inside the collection is already locked by this Transaction.</param>
            /// <returns>True if the objects were locked by this transaction successfully, otherwise returns false.</returns>
            public bool TryLockCollection(IEnumerable objectCollection)
            {
                return false;
            }

            /// <summary>
            /// Abandon the transaction.
            /// </summary>
            public void Abandon()
            {
            }
        
            /// <summary>
            /// End the transaction signifying that all objects managed by this transaction are in stable ready to commit state.
            /// All pending changes to the objects are also saved to their associated data sources.
            /// </summary>
            public void Commit()
            {
            }
        
            /// <summary>
            /// Dispose the transaction
            /// </summary>
            public void Dispose()
            {
            }

            /// <summary>
            /// Mandatory lock the objects.
            /// </summary>
            /// <param name="objects">Objects to lock. If any of the objects is already locked by another transaction, this method 
            /// throws a TransactionException. Idempotent, will not fail if any of the objects is already locked by this Transaction.</param>
            public void Lock(params object[] objects)
            {
                // Throws even when no objects are given.
                throw new TransactionLockException();
            }

            /// <summary>
            /// Mandatory lock all objects in the collection.
            /// </summary>
            /// <param name="objectCollection">Collection of objects to lock. If any of the objects is already locked by another transaction, this method 
            /// throws a TransactionException. Idempotent, will not fail if any of the objects inside the collection is already locked by this Transaction.</param>
            public void LockCollection(IEnumerable objectCollection)
            {
                throw new TransactionLockException();
            }

            /// <summary>
            /// Abandon the transaction.
            /// </summary>
            /// <param name="exceptions">Exceptions if any occurred while abandoning.</param>
            public void Abandon(out Collection<Exception> exceptions)
            {
                exceptions = new Collection<Exception>();
            }

            /// <summary>
            /// End the transaction signifying that all objects managed by this transaction are in stable ready to commit state.
            /// All pending changes to the objects are also saved to their associated data sources.
            /// </summary>
            /// <param name="exceptions">Exceptions if any occurred while committing.</param>
            public void Commit(out Collection<Exception> exceptions)
            {
                exceptions = new Collection<Exception>();
            }
        }
    }
}
