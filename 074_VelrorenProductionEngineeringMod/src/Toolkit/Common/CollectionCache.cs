using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// This type is used by generated domain objects to retain domain object collections within a
    /// particular navigation relationship. The collection is operated on in a thread-safe manner.
    /// It also deals with lazy loading through the supplied update delegate. It also maintains the previous
    /// construct of having only one instance of <see cref="DomainObjectCollection{T}"/> being
    /// in a cached state at a time.
    /// </summary>
    public class CollectionCache<T> : INuTransactionLockable
        where T : class, IDomainObjectImpl, INuIdentifiable
    {
        /// <summary>
        /// Member data access object so that it can be accessed from static context.
        /// </summary>
        private DomainObjectCollection<T> _collection;

        /// <summary>
        /// The transaction context in which the held collection was obtained.
        /// </summary>
        private INuTransaction _transactionContext;

        /// <summary>
        /// The transaction that has locked this instance and has not yet completed.
        /// </summary>
        private INuTransaction _pendingTransaction;

        /// <summary>
        /// Access to the current transaction context.
        /// </summary>
        private static INuTransaction CurrentTransactionContext
        {
            get
            {
                // The current transaction of the default context. It may be null, and Update only
                // enlists with a transaction when it is non-null.
                var transactionManager = NuDataManager.TransactionManager;
                return transactionManager.GetCurrent(transactionManager.DefaultTransactionContext);
            }
        }

        /// <summary>
        /// Abandons the specified abandoning transaction.
        /// </summary>
        /// <param name="abandoningTransaction">The abandoning transaction.</param>
        public void Abandon(INuTransaction abandoningTransaction)
        {
            // A collection loaded inside the abandoned transaction is dropped and marked Uncached,
            // and the stored context is cleared. Collections from other contexts are kept.
            lock (_lock)
            {
                if (_pendingTransaction == abandoningTransaction)
                    _pendingTransaction = null;
                if (_transactionContext == abandoningTransaction)
                    Update(null, null);
            }
        }

        /// <summary>
        /// Commit the specified committing transaction.
        /// </summary>
        /// <param name="committingTransaction">The committing transaction.</param>
        public void Commit(INuTransaction committingTransaction)
        {
            lock (_lock)
            {
                // A collection obtained in the committing transaction is kept, and its context is
                // cleared. IsValid then serves it to every context once no transaction is pending.
                if (_pendingTransaction == committingTransaction)
                    _pendingTransaction = null;
                if (_transactionContext == committingTransaction)
                    _transactionContext = null;
                else
                {
                    // A commit by any other transaction discards the held collection, so the next
                    // Get reloads it through the updater.
                    Update(null, null);
                }
            }
        }

        /// <summary>
        /// Attempt to lock this instance into this transaction.
        /// </summary>
        /// <param name="transaction">The transaction wishing to lock.</param>
        /// <returns>Whether or not we were able to lock.</returns>
        public bool Lock(INuTransaction transaction)
        {
            // Always grants the lock. Update also ignores the result of the transaction's Lock
            // call.
            return true;
        }

        /// <summary>
        /// Gets the specified updater.
        /// </summary>
        /// <param name="updater">The updater.</param>
        public DomainObjectCollection<T> Get(Func<DomainObjectCollection<T>> updater)
        {
            // The current transaction is read before the lock is taken, so the lock is not held
            // while the transaction manager is queried.
            var currentTransactionContext = CurrentTransactionContext;
            lock (_lock)
            {
                DomainObjectCollection<T> collection;
                // The updater runs only when the cache is invalid, and it runs while holding the
                // lock, so concurrent callers wait for one load. If the updater returns null, null
                // is stored and the next Get calls the updater again.
                if (!IsValid(currentTransactionContext, out collection))
                {
                    collection = updater();
                    Update(collection, currentTransactionContext);
                }
                return collection;
            }
        }

        /// <summary>
        /// Tests if the collection marked by the cache is identical to some set of objects
        /// defined by the predicate within a transactional context.
        /// </summary>
        /// <param name="updater">The updater.</param>
        /// <param name="predicate">The predicate.</param>
        public bool TrueForAll(Func<DomainObjectCollection<T>> updater, Predicate<T> predicate)
        {
            var collection = Get(updater);
            // An empty cache, that is a null collection from the updater, counts as satisfying the
            // predicate.
            return collection == null || collection.TrueForAll(predicate);
        }

        /// <summary>
        /// Performs an action on the currently held collection.
        /// </summary>
        /// <param name="updater">The updater.</param>
        /// <param name="action">The action.</param>
        public void ForEach(Func<DomainObjectCollection<T>> updater, Action<T> action)
        {
            // Neither the updater nor the lock is used. Only an already cached collection is
            // visited, and nothing happens when the cache is empty.
            var collection = _collection;
            if (collection != null)
                collection.ForEach(action);
        }

        /// <summary>
        /// Removes the reference to the collection, requesting that it be uncached.
        /// </summary>
        public void Uncache()
        {
            Update(null);
        }

        /// <summary>
        /// Updates the held collection with a new one.
        /// </summary>
        /// <param name="newCollection">The new collection.</param>
        public void Update(DomainObjectCollection<T> newCollection)
        {
            lock (_lock)
            {
                var currentTransactionContext = CurrentTransactionContext;
                // Enlists this instance with the current transaction once. The _pendingTransaction
                // check stops repeated updates in the same transaction from calling Lock again.
                if (currentTransactionContext != null && _pendingTransaction != currentTransactionContext)
                {
                    currentTransactionContext.Lock(this);
                    _pendingTransaction = currentTransactionContext;
                }
                Update(newCollection, currentTransactionContext);
            }
        }

        /// <summary>
        /// Determines whether the collection in a given transaction context is valid.
        /// </summary>
        /// <param name="currentTransactionContext">The current transaction context.</param>
        /// <param name="collection">The held collection.</param>
        private bool IsValid(INuTransaction currentTransactionContext, out DomainObjectCollection<T> collection)
        {
            // A held collection is valid when it was obtained in the same context (both null also
            // counts), or when it is committed (context null) and no transaction is pending.
            // Example: after Update inside transaction A, a Get from transaction B sees context A,
            // which is not B, and reloads.
            collection = _collection;
            if (collection == null)
                return false;
            if (_transactionContext == currentTransactionContext)
                return true;
            if (_transactionContext == null && _pendingTransaction == null)
                return true;
            return false;
        }

        /// <summary>
        /// Updates the specified new collection.
        /// </summary>
        /// <param name="newCollection">The new collection.</param>
        /// <param name="currentTransactionContext">The current transaction context.</param>
        private void Update(DomainObjectCollection<T> newCollection, INuTransaction currentTransactionContext)
        {
            var previousTransactionContext = _transactionContext as OdtTransaction;
            _transactionContext = currentTransactionContext;
            // The new collection is marked BelievedComplete and the previous one Uncached, so at
            // most one collection held here is in the cached state.
            if (newCollection != null)
                newCollection.CacheState = CollectionCacheState.BelievedComplete;
            var previousCollection = _collection;
            _collection = newCollection;
            if (previousCollection != null)
                previousCollection.CacheState = CollectionCacheState.Uncached;
        }

        /// <summary>
        /// Thread lock.
        /// </summary>
        private readonly object _lock = new object();
    }
}
