/*
 * Provides a transaction manager that does no real work. Every request for a current, existing or
 * new transaction returns the one EmptyTransaction owned by the single static instance. That
 * transaction holds no locks, and its commit and abandon are no-ops that report empty exception
 * lists. TryLock reports failure while Lock throws NuTransactionLockException, so code that
 * requires a lock fails at once while optional locking simply does not happen. Events on both
 * types discard subscribers, and one static object serves as both the default context and the
 * transaction's context.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Zeeland.Internal
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    internal class EmptyTransactionManager : INuTransactionManager, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and handed out for every request, so all callers share
        /// one transaction object.
        /// </summary>
        readonly EmptyTransaction transaction;
        /// <summary>
        /// One object for the whole process. DefaultTransactionContext and EmptyTransaction.Context
        /// both return it, so a transaction's context always equals the default context.
        /// </summary>
        private static readonly object context = new object();

        public static object Context
        {
            get { return context; }
        }

        private static readonly EmptyTransactionManager instance = new EmptyTransactionManager();

        public static EmptyTransactionManager Instance
        {
            get { return instance; }
        }

        private EmptyTransactionManager()
        {
            this.transaction = new EmptyTransaction(this);
        }

        public event EventHandler<NuTransactionEventArgs> TransactionCompleted
        {
            add { }
            remove { }
        }

        public event EventHandler<NuTransactionEventArgs> TransactionStarted
        {
            add { }
            remove { }
        }

        #region Implementation of INuTransactionManager

        /// <summary>
        /// The context argument is ignored; the same transaction comes back for any context,
        /// including null.
        /// </summary>
        public INuTransaction GetCurrent(object context)
        {
            return this.transaction;
        }

        public INuTransaction GetTransaction(object data)
        {
            return this.transaction;
        }

        /// <summary>
        /// Returns the existing shared transaction rather than a new one, so code that starts a
        /// transaction and later commits or disposes it acts on the same object as every other
        /// caller.
        /// </summary>
        public INuTransaction NewTransaction(object context)
        {
            return this.transaction;
        }

        #endregion

        public object DefaultTransactionContext
        {
            get { return Context; }
        }

        /// <summary>
        /// Only forwards to the transaction's Dispose, which does nothing, so the singleton stays
        /// usable afterwards.
        /// </summary>
        public void Dispose()
        {
            this.transaction.Dispose();
        }

        #region Inner Classes

        private class EmptyTransaction : INuTransaction, IDisposable
        {
            private readonly EmptyTransactionManager manager;

            public EmptyTransaction(EmptyTransactionManager manager)
            {
                this.manager = manager;
            }

            #region Implementation of IDisposable

            public void Dispose()
            {
            }

            #endregion

            #region Implementation of INuTransaction

            public IEnumerable<object> LockedObjects
            {
                get { return Enumerable.Empty<object>(); }
            }

            public object Context
            {
                get { return context; }
            }

            public INuTransactionManager Manager
            {
                get { return this.manager; }
            }

            public event EventHandler<NuTransactionObjectEventArgs> ObjectLocked
            {
                add { }
                remove { }
            }

            public event EventHandler<NuTransactionEventArgs> TransactionAbandoning
            {
                add { }
                remove { }
            }

            public event EventHandler<NuTransactionEventArgs> TransactionCommitting
            {
                add { }
                remove { }
            }

            public event EventHandler<NuTransactionEventArgs> TransactionAbandoned
            {
                add { }
                remove { }
            }

            public event EventHandler<NuTransactionEventArgs> TransactionCommitted
            {
                add { }
                remove { }
            }

            /// <summary>
            /// Reports that nothing could be locked, without throwing; Lock throws for the same
            /// request instead.
            /// </summary>
            public bool TryLock(params object[] data)
            {
                return false;
            }

            public bool TryLockCollection(IEnumerable objectCollection)
            {
                return false;
            }

            public void Abandon()
            {
            }

            public void Commit()
            {
            }

            /// <summary>
            /// Throws even for an empty argument list, since this transaction can never take a
            /// lock.
            /// </summary>
            public void Lock(params object[] objects)
            {
                throw new NuTransactionLockException();
            }

            public void LockCollection(IEnumerable objectCollection)
            {
                throw new NuTransactionLockException();
            }

            public void Abandon(out Collection<Exception> exceptions)
            {
                exceptions = new Collection<Exception>();
            }

            public void Commit(out Collection<Exception> exceptions)
            {
                exceptions = new Collection<Exception>();
            }

            public bool CanLogDisposeWarnings { get; set; } = true;

            /// <summary>
            /// The setter discards the value, so Tag always reads back null.
            /// </summary>
            public object Tag
            {
                get { return null; }
                set { }
            }

            #endregion
        }

        #endregion
    }
}
