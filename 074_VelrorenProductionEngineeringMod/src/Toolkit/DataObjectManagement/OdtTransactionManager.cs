using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    /// <summary>
    /// Holds the transactions.
    /// </summary>
    public class OdtTransactionManager : INuTransactionManager, IStructuredDataAccessTransactionManager
    {

        #region Constructors

        /// <summary>
        /// Creates a new transaction manager.
        /// </summary>
        public OdtTransactionManager()
        {
            // Maps each transaction context (a Thread by default) to its primary transaction;
            // nested transactions are never stored here.
            m_Transactions = new ConcurrentDictionary<object, INuTransaction>();
            // Maps each locked data object to the transaction holding it; an object has at most
            // one owner at a time.
            m_ObjectLocks = new ConcurrentDictionary<object, INuTransaction>();
        }

        #endregion

        #region INuTransactionManager Members
        #region INuTransactionManager Members

        /// <summary>
        /// When set, this delegate supplies the context for DefaultCurrentContext and lets
        /// NewTransaction accept contexts that are not Thread objects.
        /// </summary>
        public static GetDefaultContext ApplicationDefinedTransactionContext; 
        public static object DefaultCurrentContext
        {
            get
            {
                if (ApplicationDefinedTransactionContext == null)
                {
                    // Without an application delegate the context comes from the global manager,
                    // which is not necessarily this instance.
                    return NuDataManager.TransactionManager.DefaultTransactionContext;
                }
                return ApplicationDefinedTransactionContext();  
            }
        }
        /// <summary>
        /// External event for successfull commits.
        /// </summary>
        public event EventHandler<NuTransactionEventArgs> TransactionCompleted
        {
            add {AddTransactionCompleted(value);}
            remove {RemoveTransactionCompleted(value);}
        }
        
        private TransactionOptions m_DefaultTransactionOptions = TransactionOptions.Default;

        /// <summary>
        /// External event for started transactions.
        /// </summary>
        public event EventHandler<NuTransactionEventArgs> TransactionStarted
        {
              add {AddTransactionStarted(value);}
            remove {RemoveTransactionStarted(value);}
        }

        private EventHandler<NuTransactionEventArgs> m_TransactionCompleted;
        private EventHandler<NuTransactionEventArgs> m_TransactionStarted;    

        private void AddTransactionStarted(EventHandler<NuTransactionEventArgs> value)
        {
            m_TransactionStarted += value;
        }

        private void RemoveTransactionStarted(EventHandler<NuTransactionEventArgs> value)
        {
            m_TransactionStarted-= value;
        }

        private void AddTransactionCompleted(EventHandler<NuTransactionEventArgs> value)
        {
            m_TransactionCompleted += value;
        }

        private void RemoveTransactionCompleted(EventHandler<NuTransactionEventArgs> value)
        {
            m_TransactionCompleted -= value;
        }

        // table locks - DBObject (Data) to Transaction mapping        
        private readonly ConcurrentDictionary<object, INuTransaction> m_ObjectLocks;

        // contexts - transactions Thread to Transaction mapping        
        private readonly ConcurrentDictionary<object, INuTransaction> m_Transactions;

        /// <summary>
        /// Returns the transaction that is executing in current context, null if it does not exist.
        /// </summary>
        /// <param name="context">The transaction context.</param>
        /// <returns>The transaction, or null.</returns>
        public INuTransaction GetCurrent(object context)
        {
            INuTransaction t;
            if (m_Transactions.TryGetValue(context, out t))
            {
                return t;
            }
            return null;
        }
        /// <summary>
        /// Returns the transaction that has locked the data, null if it is not locked.
        /// </summary>
        /// <param name="data">The locked object.</param>
        /// <returns>The transaction, or null.</returns>
        public INuTransaction GetTransaction(object data)
        {
            INuTransaction t;
            if (m_ObjectLocks.TryGetValue(data, out t))
            {
                return t;
            }
            return null;
        }

        /// <summary>
        /// Creates a new Transaction
        /// </summary>
        /// <returns></returns>
        public INuTransaction NewTransaction(object context)
        {
            return NewTransaction(context, TransactionOptions);
        }

        /// <summary>
        /// Creates a new Transaction
        /// </summary>
        /// <returns></returns>
        public INuTransaction NewTransaction(object context, IsolationLevel isolationLevel)
        {
            return NewTransaction(context, new TransactionOptions(TransactionOptions, isolationLevel));
        }

        /// <summary>
        /// Creates a new Transaction
        /// </summary>
        /// <returns></returns>
        public INuTransaction NewTransaction(object context, TransactionOptions transOptions)
        {
            INuTransaction transaction = null;

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // A non-Thread context is rejected unless an application context delegate is
            // registered.
            if (!(context is Thread) && ApplicationDefinedTransactionContext == null)
            {
                throw new ArgumentException(ResourceHelper.Exception_InvalidTransactionContext(context.ToString()));
            }
            // Only one primary transaction exists per context, so a second request on the same
            // context becomes a nested transaction over the first.
            var current = (OdtTransaction)GetCurrent(context);
            if (current == null)
            {
                //primary transaction
                current = new OdtTransaction(this, context, transOptions);
                // The primary is registered before the started event is raised, so handlers
                // calling GetCurrent(context) already see it.
                m_Transactions[context] = current;
                
                EventsHelper.DoRaiseEvent(m_TransactionStarted, this, new NuTransactionEventArgs(current));
                transaction = current;
            }
            else
            {
                // Need to check that the transaction requested has the same isolation level as the primary transaction
                if (transOptions.IsolationLevel != current.IsolationLevel)
                {
                    // A nested transaction shares the primary's isolation level; asking for a
                    // different one fails instead of being silently ignored.
                    throw new OdtTransactionException(ResourceHelper.CannotChangeTransactionIsolationLevel);
                }
                //nested transaction
                current.NestedLevel++;
                // Nested requests raise no started event; only the primary is announced.
                transaction = new NestedTransaction(current);
            }
            return transaction;
        }

        /// <summary>
        /// Gets or sets the <see cref="IsolationLevel"/> used when creating
        /// new transactions.
        /// </summary>
        /// <value>
        /// One of the <see cref="IsolationLevel"/> constants
        /// which define the transaction isolation level.
        /// </value>
        public IsolationLevel TransactionIsolationLevel
        {
            get { return TransactionOptions.IsolationLevel; }
            // Writes a thread-local copy with the new level, so other threads keep their options.
            set { TransactionOptions = new TransactionOptions(TransactionOptions, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="TransactionOptions"/>
        /// the process-wide.
        /// </summary>
        /// <value>A read-only TransactionOption instance. Default value is
        /// <see cref="TransactionOptions.Default"/>.</value>
        /// <exception cref="ArgumentNullException">If value is null.</exception>
        public TransactionOptions TransactionOptionsProcessWide
        {
            get { return m_DefaultTransactionOptions; }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // A read-only copy is stored so callers cannot change the process-wide options
                // through the instance they passed in.
                m_DefaultTransactionOptions = value.AsReadOnly();
            }
        }
        /// <summary>
        /// Gets or sets the <see cref="TransactionOptions"/> 
        /// to be used locally, e.g. in scope of the currect execution 
        /// thread.
        /// </summary>
        /// <value>A read-only TransactionOption instance or null. When null,
        /// the results of <see cref="TransactionOptionsProcessWide"/>
        /// is returned.</value>
        /// <remarks>
        /// The value is stored using Thread-Local-Storage and is not
        /// shared by any other thread.
        /// </remarks>
        public TransactionOptions TransactionOptions
        {
            get
            {
                // A thread-local value takes precedence over the process-wide default; setting
                // null removes the override.
                object data = Thread.GetData(ms_ThreadLocalOptionsSlot);
                if (data != null)
                {
                    return (TransactionOptions)data;
                }
                return m_DefaultTransactionOptions;
            }
            set { Thread.SetData(ms_ThreadLocalOptionsSlot, value != null ? value.AsReadOnly() : null); }
        }

        /// <summary>
        /// The implicit transaction context to be used. The return value is evaluated
        /// on-demand.
        /// </summary>
        /// <remarks>
        /// The default transaction context is the Thread object of the currently executing
        /// thread.
        /// </remarks>
        public object DefaultTransactionContext
        {
            get { return Thread.CurrentThread; }
        }

        #endregion

        #endregion INuTransactionManager Members

        #region Internal 
        internal static LocalDataStoreSlot ms_ThreadLocalOptionsSlot;

        static OdtTransactionManager()
        {
            // The slot is allocated once per process and shared by all manager instances, though
            // each thread sees its own value.
            ms_ThreadLocalOptionsSlot = Thread.AllocateDataSlot();
            
        }

        /// <summary>
        /// All-or-nothing: either every requested object ends up locked by this transaction, or the
        /// locks newly taken here are released and false is returned. Objects this transaction
        /// already held before the call stay locked either way.
        /// </summary>
        internal bool AcquireLocks(INuTransaction transaction, global::System.Collections.IEnumerable locksRequested, out global::System.Collections.ArrayList locksAcquired)
        {
            locksAcquired = new global::System.Collections.ArrayList();
            foreach (var o in locksRequested)
            {
                if (m_ObjectLocks.TryAdd(o, transaction))
                {
                    // The object was NOT locked and is now locked
                    locksAcquired.Add(o);
                }
                else
                {
                    INuTransaction t;
                    // TryAdd failed, so the key existed; if it vanished in between or belongs to
                    // another transaction the whole request fails. For example, requesting A, B, C
                    // where B is held elsewhere releases A and returns false.
                    if (!m_ObjectLocks.TryGetValue(o, out t) || !ReferenceEquals(t, transaction))
                    {
                        // The object was locked, and by another transaction
                        foreach (var lck in locksAcquired)
                        {
                            ((ConcurrentDictionary<object, INuTransaction>)m_ObjectLocks).TryRemove(lck, out t);
                        }

                        // Cleared so a failed call never reports partial locks to the caller.
                        locksAcquired.Clear();
                        return false;
                    }
                    // The object was locked, but by us (this transaction) alreay
                }
            }

            return true;
        }

        internal void RemoveTransaction(OdtTransaction transaction, bool notifyCompleted)
        {
            if (notifyCompleted)
            {
                // The completed event is raised before the context entry and locks are removed, so
                // handlers still see the transaction as current and its objects as locked.
                EventsHelper.DoRaiseEvent(m_TransactionCompleted, this, new NuTransactionEventArgs(transaction));
            }

            // Remove from transaction multiton
            INuTransaction t;
            m_Transactions.TryRemove(transaction.Context, out t);

            // Finally remove the object from locked objects
            foreach (var lockedObject in transaction.LockedObjects)
            {
                // Only this transaction's own objects are passed in; the removal does not check
                // the owner of each entry.
                m_ObjectLocks.TryRemove(lockedObject, out t);
            }
        }
        #endregion
    }
}
