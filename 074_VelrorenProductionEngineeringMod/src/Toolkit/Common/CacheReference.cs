/*
 * Caches one domain-object implementation and ties it to the transaction that stored it. Get
 * returns the cached object when IsValid accepts it for the caller's transaction; otherwise it
 * runs the caller's updater and stores the result. The object is held by weak reference and is
 * resolved again by durable id once it has been collected. Update and Uncache enlist this instance
 * in the current transaction, and that transaction's later Commit or Abandon publishes or drops
 * the change. All state changes happen under one private lock.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class CachedAttribute : Attribute 
    { 
    }
}

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class CacheReference<T> : INuTransactionLockable where T : class, IDomainObjectImpl, INuIdentifiable
    {
        /// <summary>
        /// If the value was stored in the abandoned transaction, it is dropped so the next Get
        /// reruns its updater.
        /// </summary>
        public void Abandon(INuTransaction abandoningTransaction)
        {
            lock (_lock)
            {
                if (_pendingTransaction == abandoningTransaction)
                {
                    _pendingTransaction = null;
                }
                if (_transactionContext == abandoningTransaction)
                {
                    _transactionContext = null;
                    _hasValue = false;
                }
            }
        }

        public void Commit(INuTransaction committingTransaction)
        {
            lock (_lock)
            {
                if (_pendingTransaction == committingTransaction)
                {
                    _pendingTransaction = null;
                    if (_transactionContext == null)
                    {
                        _hasValue = false;
                    }
                }
                // Example: Update in T sets both transaction fields to T. Commit(T) clears the
                // pending mark and keeps the value, because its context is T. It then clears the
                // context, so callers in any transaction now see the value.
                if (_transactionContext == committingTransaction)
                {
                    _transactionContext = null;
                }
            }
        }

        public bool Lock(INuTransaction transaction)
        {
            // Locking of the enclosing object implicitly locks this one
            return true;
        }

        /// <summary>
        /// A cached null counts as a value, so Get returns null without calling the updater again.
        /// </summary>
        public T Get(Func<T> updater)
        {
            T target;
            var currentTransactionContext = CurrentTransactionContext;

            lock (_lock)
            {
                if (!IsValid(currentTransactionContext))
                {
                    // The updater runs while _lock is held, so concurrent callers wait for it; if
                    // it throws, the cache is left unchanged.
                    target = updater.Invoke();
                    Update(target, currentTransactionContext);
                }
                else
                {
                    target = GetOrResolve();
                }
            }
            return target;
        }

        public void Uncache()
        {
            lock (_lock)
            {
                // Mark the cache as outstanding, and try to enlist a transaction in which this
                // instance can be rolled back/committed later
                if ((_pendingTransaction = CurrentTransactionContext) != null)
                {
                    _pendingTransaction.Lock(this);
                }

                // With no current transaction nothing will commit later, so the next Get reloads
                // at once.
                _hasValue = false;
            }
        }

        public void Update(T target)
        {
            lock (_lock)
            {
                // Mark the target as "dirty", and try to enlist a transaction in which this
                // instance can be rolled back/committed later
                if ((_pendingTransaction = CurrentTransactionContext) != null)
                {
                    _pendingTransaction.Lock(this);
                }
                // Inside a transaction, the value is stored under that transaction, and callers in
                // other transactions rerun their updater until it commits. With no transaction,
                // the value is visible to all callers at once.
                Update(target, _pendingTransaction);
            }
        }

        private static INuTransaction CurrentTransactionContext
        {
            get
            {
                return NuDataManager.TransactionManager.GetCurrent(NuDataManager.TransactionManager.DefaultTransactionContext);
            }
        }

        /// <summary>
        /// Returns null when the cached value was null or the resolve fails. The weak reference is
        /// present whenever the durable id is, because Update sets them together.
        /// </summary>
        private T GetOrResolve()
        {
            T target = default(T);
            if (_droid != null)
            {
                // NOTE: Resolve may not return the same instance if kept alive, so we also cache the instance
                if ((target = (T)_cachedObjectRef.Target) == null)
                {
                    target = (T)FacadeAccessor.ResolveImpl(_droid, typeof(T), _dataSource);
                    if (target != null)
                    {
                        _cachedObjectRef.Target = target;
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// Example: a value stored in T passes for callers in T but fails for callers in U or
        /// outside any transaction. A value with no context passes for every caller unless a
        /// transaction is pending.
        /// </summary>
        private bool IsValid(INuTransaction currentTransactionContext)
        {
            if (!_hasValue)
            {
                return false;
            }
            else if (_transactionContext == currentTransactionContext)
            {
                return true;
            }
            else if (_transactionContext == null && _pendingTransaction == null)
            {
                return true;
            }

            return false;
        }

        private void Update(T target, INuTransaction currentTransactionContext)
        {
            _hasValue = true;
            if (target != null)
            {
                _droid = target.DurableId;
                _dataSource = target.DataSource;
                _cachedObjectRef = new WeakReference(target);
            }
            else
            {
                _droid = null;
                _dataSource = null;
                _cachedObjectRef = null;
            }
            _transactionContext = currentTransactionContext;
        }

        private readonly object _lock = new object();

        /// <summary>
        /// Separates "nothing cached" from "a cached null".
        /// </summary>
        private bool _hasValue;
        private Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource _dataSource;
        private Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId _droid;
        private WeakReference _cachedObjectRef;
        /// <summary>
        /// Null means the value is shared by all transactions.
        /// </summary>
        private INuTransaction _transactionContext;
        private INuTransaction _pendingTransaction;
    }
}
