namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Data;
    using global::System.Linq;
    using global::System.Transactions;
    using NuTransaction = Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using NuSystem = Velroren.Production.Engineering.Model.Infrastructure.System;
    using Zeeland = Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

    /// <summary>
    /// Represents a transaction managed by the ODT.
    /// </summary>
    /// <remarks>
    /// Also provides the means to lock objects within this transaction.
    /// </remarks>
    internal class OdtTransaction : NuTransaction.INuTransaction, IStructuredDataAccessTransaction
    {
        #region Fields

        /// <summary>
        /// No constructor assigns this, so a new transaction starts as Active, the zero value of
        /// TransactionStatus.
        /// </summary>
        private TransactionStatus m_Status;
        private readonly object m_Context;
        private readonly TransactionOptions m_Options;
        /// <summary>
        /// Zero means the outermost level. At a level above zero, Commit and Abandon only decrement
        /// this and do no other work.
        /// </summary>
        private int m_Level;
        /// <summary>
        /// Holds the objects the manager granted, in lock order. Clear empties it when the
        /// transaction completes.
        /// </summary>
        private readonly List<object> m_LockedObjects;
        private readonly OdtTransactionManager m_Manager;
        private bool m_Disposed;

        #endregion

        #region Constructors

        internal OdtTransaction(OdtTransactionManager manager, object context)
        {
            m_Manager = manager;
            m_Context = context;
            m_Options = TransactionOptions.Default;
            m_LockedObjects = new List<object>();
        }

        internal OdtTransaction(OdtTransactionManager manager, object context, TransactionOptions options)
        {
            m_Manager = manager;
            m_Context = context;
            m_Options = options;
            m_LockedObjects = new List<object>();
        }

        /// <summary>
        /// Ensure transaction is abandoned if not committed.
        /// </summary>
        ~OdtTransaction()
        {
            Dispose(false);
        }

        #endregion

        #region INuTransaction members

        /// <summary>
        /// Attempts to take locks on the given collection of objects for the duration of the transaction.
        /// </summary>
        /// <param name="objectCollection">Objects to be locked. 
        /// If one or more objects are already locked by a different transaction then none of objects will be locked. 
        /// If no objects are locked by a different transaction then all objects will be locked.</param>
        /// <returns>True if the objects are successfully locked, false if one or more objects are already locked.</returns>
        public bool TryLockCollection(IEnumerable objectCollection)
        {
            if (objectCollection == null)
            {
                throw new ArgumentNullException("objectCollection");
            }

            ArrayList lockedObjects;
            // Locking is all or nothing. On false nothing was locked, so the list is left alone
            // and no event is raised.
            if (!m_Manager.AcquireLocks(this, objectCollection, out lockedObjects))
            {
                return false;
            }

            // Only objects implementing INuTransactionLockable are told of the lock. The others
            // are only tracked in the list.
            foreach (var transactionObject in lockedObjects.OfType<NuTransaction.INuTransactionLockable>())
            {
                transactionObject.Lock(this);
            }

            // The objects are recorded before ObjectLocked is raised, so handlers already see them
            // in LockedObjects and LockedCount.
            m_LockedObjects.AddRange(lockedObjects.Cast<object>());

            Zeeland.EventsHelper.DoRaiseEvent(ObjectLocked,
                this, new NuTransaction.NuTransactionObjectEventArgs(lockedObjects, this));

            return true;
        }
/// <summary>
        /// Attempts to take locks on one or more objects for the duration of the transaction.
        /// </summary>
        /// <param name="objects">Objects to be locked. 
        /// If one or more objects are already locked by a different transaction then none of objects will be locked. 
        /// If no objects are locked by a different transaction then all objects will be locked.</param>
        /// <returns>True if the objects are successfully locked, false if one or more objects are already locked.</returns>
        public bool TryLock(params object[] objects)
        {
            if (objects == null)
            {
                throw new ArgumentNullException("objects");
            }

            // A null element is rejected before the manager is asked, so no partial lock is taken.
            if (objects.Any(x => x == null))
            {
                throw new ArgumentNullException("objects");
            }

            return TryLockCollection(objects);
        }

        /// <summary>
        /// Takes locks on one or more objects for the duration of the transaction.
        /// </summary>
        /// <param name="objects">Objects to be locked.</param>
        /// <exception cref="NuTransaction.NuTransactionLockException">An exception will be thrown if one or more objects are already locked.
        /// No objects will be locked if an exception is thrown.</exception>
        public void Lock(params object[] objects)
        {
            if (!TryLock(objects))
            {
                throw new NuTransaction.NuTransactionLockException(ResourceHelper.TransactionLockFailure, null, objects);
            }
        }

        /// <summary>
        /// Takes locks on collection of objects for the duration of the transaction.
        /// </summary>
        /// <param name="objectCollection">Objects to be locked.</param>
        /// <exception cref="NuTransaction.NuTransactionLockException">An exception will be thrown if one or more objects are already locked.
        /// No objects will be locked if an exception is thrown.</exception>
        public void LockCollection(IEnumerable objectCollection)
        {
            // The input is enumerated only once, so the lock attempt and the exception see the
            // same items. A null argument throws from Cast.
            IList<object> objectList = objectCollection as IList<object> ?? objectCollection.Cast<object>().ToList();

            if (!TryLockCollection(objectList))
            {
                throw new NuTransaction.NuTransactionLockException(ResourceHelper.TransactionLockFailure, null, objectList);
            }
        }

        /// <summary>
        /// Abandons this transaction.
        /// </summary>
        /// <remarks>
        /// Reverses all modifications that have been externalised to the objects.
        /// </remarks>
        /// <exception cref="InvalidOperationException">An error occurred while trying to process the transaction.</exception>
        public void Abandon()
        {
            // The exceptions collected while abandoning are discarded here.
            Collection<Exception> exceptions;
            Abandon(out exceptions);
        }

        /// <summary>
        /// Abandons this transaction.
        /// </summary>
        /// <remarks>Reverses all modifications that have been externalised to the objects.</remarks>
        /// <param name="exceptions">A collection of exceptions that occurred during the abandoning of the transaction.</param>
        public void Abandon(out Collection<Exception> exceptions)
        {
            // Commit and Abandon both lock on the shared manager, so they run one at a time with
            // other transactions of that manager. The lock is re-entrant, which lets Commit call
            // Abandon while holding it.
            lock (m_Manager)
            {
                // Initialise exceptions collection
                exceptions = new Collection<Exception>();
                if (NestedLevel == 0)
                {
                    // This is set first, so Dispose and the catch in Commit see Aborted and do not
                    // abandon a second time.
                    m_Status = TransactionStatus.Aborted;
                    // Exceptions returned by the event helper are collected, not thrown. The
                    // finally still abandons the objects and releases the locks if raising the
                    // event throws.
                    try
                    {
                        // Fire Abandoning event for custom dispose methods
                        Collection<Exception> raiseEventExceptions = 
                            Zeeland.EventsHelper.DoRaiseEvent(TransactionAbandoning, this, new NuTransaction.NuTransactionEventArgs(this));
                        foreach (Exception exception in raiseEventExceptions)
                        {
                            exceptions.Add(exception);
                        }
                    }
                    finally
                    {
                        try
                        {
                            // A failing object does not stop the remaining objects from being
                            // abandoned.
                            foreach (var transactionObject in Batch(m_LockedObjects).SelectMany(x => x.OfType<NuTransaction.INuTransactionLockable>()))
                            {
                                try
                                {
                                    transactionObject.Abandon(this);
                                }
                                catch (Exception exception)
                                {
                                    exceptions.Add(exception);
                                }
                            }
                        }
                        finally
                        {
                            // This runs even if iteration throws, so the manager always drops this
                            // transaction.
                            Clear(true);
                        }
                    }

                    // Fire completed event
                    Collection<Exception> completedExceptions = 
                        Zeeland.EventsHelper.DoRaiseEvent(TransactionAbandoned, this, new NuTransaction.NuTransactionEventArgs(this));
                    foreach (Exception exception in completedExceptions)
                    {
                        exceptions.Add(exception);
                    }
                }
                else
                {
                    // Dealing with nested transactions Decrease the nested level.
                    NestedLevel--;
                }
            }
        }

        /// <summary>
        /// notifyCompleted is passed on to the manager. Abandon passes true and the successful
        /// commit path passes false.
        /// </summary>
        private void Clear(bool notifyCompleted)
        {
            // Remove the entry from the hash table
            m_Manager.RemoveTransaction(this, notifyCompleted);
            m_LockedObjects.Clear();
        }

        /// <summary>
        /// Commits this transaction.
        /// </summary>
        /// <remarks>
        /// Externalises all modifications to the objects.
        /// </remarks>
        /// <exception cref="InvalidOperationException">An error occurred while trying to process the transaction.</exception>
        public void Commit()
        {
            Collection<Exception> exceptions;
            Commit(out exceptions);
            // This throws only after the commit or abandon has finished, so the transaction has
            // already completed when the AggregateException arrives.
            if (exceptions.Count > 0)
            {
                throw new AggregateException(exceptions);
            }
        }

        /// <summary>
        /// Commits this transaction.
        /// </summary>
        /// <remarks>
        /// Externalises all modifications to the objects.
        /// </remarks>
        /// <param name="exceptions">A collection of exceptions that occurred during the committing of the transaction.</param>
        public void Commit(out Collection<Exception> exceptions)
        {
            exceptions = new Collection<Exception>();
            lock (m_Manager)
            {
                // Rejects a second commit, a commit after abandon, and a re-entrant commit from an
                // event handler, which finds InDoubt or Committed.
                if (m_Status != TransactionStatus.Active || NestedLevel < 0)
                {
                    // Uh oh, somebody else request to commit or abort this 
                    // transaction. Make sure we throw an exception.
                    throw new InvalidOperationException(
                        ResourceHelper.Exception_WrongTransactionState("Commit", m_Status.ToString()));
                }

                if (NestedLevel > 0)
                {
                    // Dealing with nested transactions, just decrease the nested level and return. Everything's done 
                    // for the outermost transaction.
                    NestedLevel--;
                }
                else
                {
                    // InDoubt during the commit makes a re-entrant Commit throw and keeps Dispose
                    // from abandoning.
                    m_Status = TransactionStatus.InDoubt;
                    try
                    {
                        // Every queryable object is asked, even after a refusal, so all the
                        // reasons are reported together.
                        foreach (var transactionObject in Batch(m_LockedObjects).SelectMany(x => x.OfType<NuTransaction.INuTransactionQueryable>()))
                        {
                            try
                            {
                                if (!transactionObject.CanCommit(this))
                                {
                                    exceptions.Add(
                                        new OdtTransactionException(ResourceHelper.Exception_CommitNotPossible(transactionObject.ToString())));
                                }
                            }
                            catch (Exception e)
                            {
                                exceptions.Add(e);
                            }
                        }

                        // Committing is raised only when every object agreed to commit.
                        if (exceptions.Count == 0)
                        {
                            // Fire Committing event
                            Collection<Exception> raiseExceptions = 
                                Zeeland.EventsHelper.DoRaiseEvent(TransactionCommitting, this, new NuTransaction.NuTransactionEventArgs(this));
                            foreach (Exception exception in raiseExceptions)
                            {
                                exceptions.Add(exception);
                            }
                        }

                        // Objects are committed only when no check and no Committing handler
                        // failed. Otherwise the status stays InDoubt and the block below abandons.
                        if (exceptions.Count == 0)
                        {
                            foreach (var transactionObject in Batch(m_LockedObjects).SelectMany(x => x.OfType<NuTransaction.INuTransactionLockable>()))
                            {
                                try
                                {
                                    transactionObject.Commit(this);
                                }
                                catch (Exception exception)
                                {
                                    exceptions.Add(exception);
                                }
                            }

                            // This is set after the loop whatever the individual commits did.
                            // Their failures reach the caller only through the exceptions.
                            m_Status = TransactionStatus.Committed;

                            // Remove the entry from the hash table.
                            Clear(false);

                            // Fire completed event
                            Collection<Exception> completedExceptions = 
                                Zeeland.EventsHelper.DoRaiseEvent(TransactionCommitted, this, new NuTransaction.NuTransactionEventArgs(this));
                            foreach (Exception exception in completedExceptions)
                            {
                                exceptions.Add(exception);
                            }
                        } 
                        
                        // A status still at InDoubt here means a check or a handler failed before
                        // anything was committed.
                        if (m_Status != TransactionStatus.Committed)
                        {
                            Collection<Exception> abandonExceptions;
                            Abandon(out abandonExceptions);
                            foreach (Exception exception in abandonExceptions)
                            {
                                exceptions.Add(exception);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only abandon if Commit has not succeeded and we haven't abandoned already
                        if (m_Status != TransactionStatus.Aborted)
                        {
                            // This is skipped when Abandon has already run and set Aborted, so
                            // objects are not abandoned twice.
                            Collection<Exception> abandonExceptions;
                            Abandon(out abandonExceptions);
                            foreach (Exception exception in abandonExceptions)
                            {
                                exceptions.Add(exception);
                            }
                        }
                        // The original error is kept as the inner exception and is added after any
                        // abandon errors.
                        exceptions.Add(new OdtTransactionException(ResourceHelper.Exception_TransactionCommitError, ex));
                    }
                    finally
                    {
                        // This runs on every outer-level path. After a successful commit it calls
                        // the manager again, now with notifyCompleted true, following the earlier
                        // Clear(false).
                        Clear(true);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the transaction, abandoning it if it is still active.
        /// </summary>
        public void Dispose()
        {
            // Put cleanup code in Dispose(bool disposing) method
            Dispose(true);
            // An explicitly disposed instance is not finalised, so Abandon runs at most once from
            // Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup method. This method is the one called in all situations, disposing param is:
        /// True - When called from Dispose()
        /// False - The transaction hasn't been disposed and finalizer is called
        /// </summary>
        /// <param name="disposing">True if called from Dispose, false if called from ~</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only an active, undisposed transaction is abandoned. Committed, aborted and in-doubt
            // ones are left alone.
            if (m_Status == TransactionStatus.Active && !m_Disposed)
            {
                //Mark this instance as disposed so that it won't happen twice..
                m_Disposed = true;

                // When called from the finalizer, this takes the manager lock on the finalizer
                // thread.
                Abandon();

                // The entry is logged only when the finalizer, not an explicit Dispose, found the
                // transaction still active.
                if (!disposing)
                {
                    NuSystem.NuLogger.Debug(ResourceHelper.Exception_DisposingUncommitedTransaction);
                }
            }
        }

        /// <summary>
        /// Gets the context for this transaction.
        /// </summary>
        public object Context
        {
            get { return m_Context; }
        }

        /// <summary>
        /// Gets or sets the nested level of this transaction.
        /// </summary>
        public int NestedLevel
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>
        /// Gets the status of this transaction.
        /// </summary>
        public TransactionStatus Status
        {
            get { return m_Status; }
        }

        /// <summary>
        /// Gets a value indicating whether this transaction can log messages when disposed.
        /// </summary>
        public bool CanLogDisposeWarnings { get; set; } = true;

        /// <summary>
        /// Gets all locked objects by this transaction.
        /// </summary>
        public IEnumerable<object> LockedObjects
        {
            // Returns the live list, not a copy. It grows as locks are added and empties when the
            // transaction completes.
            get { return m_LockedObjects; }
        }

        /// <summary>
        /// Gets the parent manager for this transaction. 
        /// </summary>
        public NuTransaction.INuTransactionManager Manager
        {
            get { return m_Manager; }
        }

        /// <summary>
        /// Gets the transaction isolation level.
        /// </summary>
        public global::System.Data.IsolationLevel IsolationLevel
        {
            get
            {
                return (global::System.Data.IsolationLevel)m_Options.IsolationLevel;
            }
        }

        /// <summary>
        /// Gets the object that can be used to attach data
        /// to the transaction.
        /// </summary>
        /// <remarks>
        /// This member is not used internally by the NuTransaction class and can, for example, 
        /// be used to attach WaitingQueue Dictionaries to the transaction.
        /// </remarks>
        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        private object m_Tag;

        #endregion

        #region IStructuredDataAccessTransaction members

        /// <summary>
        /// Indicates whether the specified data is locked as a part of this transaction.
        /// </summary>
        /// <param name="data">The data to check</param>
        /// <returns>True, if the data is in transaction, false if it is not in transaction</returns>
        public bool IsLockedInTransaction(object data)
        {
            // Returns false both for unlocked data and for data locked by another transaction.
            return m_Manager.GetTransaction(data) == this;
        }

        /// <summary>
        /// Gets the count of locked objects.
        /// </summary>
        public int LockedCount
        {
            get { return m_LockedObjects.Count; }
        }

        /// <summary>
        /// Gets the transaction options.
        /// </summary>
        public TransactionOptions Options
        {
            get { return m_Options; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised when objects are locked within the transaction.
        /// </summary>
        public event EventHandler<NuTransaction.NuTransactionObjectEventArgs> ObjectLocked;

        /// <summary>
        /// Raised when a transaction is abandoned.
        /// </summary>
        public event EventHandler<NuTransaction.NuTransactionEventArgs> TransactionAbandoning;

        /// <summary>
        /// Raised when a transaction is committing.
        /// </summary>
        public event EventHandler<NuTransaction.NuTransactionEventArgs> TransactionCommitting;

        /// <summary>
        /// Raised when a transaction has been abandoned.
        /// </summary>
        public event EventHandler<NuTransaction.NuTransactionEventArgs> TransactionAbandoned;

        /// <summary>
        /// Raised when a transaction has been comitted.
        /// </summary>
        public event EventHandler<NuTransaction.NuTransactionEventArgs> TransactionCommitted;

        #endregion

        /// <summary>
        /// Yields the list in slices of up to batchSize. All slices share one buffer, so each slice
        /// must be consumed before the next is requested, and SelectMany does this. Count is read
        /// again each round and the list's own enumerator is never used.
        /// </summary>
        private static IEnumerable<IEnumerable<object>> Batch(List<object> sourceCollection, int batchSize = 1024)
        {
            int startIndex = 0;
            var buffer = new object[batchSize];

            while (startIndex < sourceCollection.Count)
            {
                // With 2500 objects the slices are 1024, 1024 and 452 (2500 - 2048). An empty list
                // yields no slice.
                var currentBatchSize = Math.Min(buffer.Length, Math.Max(0, sourceCollection.Count - startIndex));
                sourceCollection.CopyTo(startIndex, buffer, 0, currentBatchSize);
                startIndex += currentBatchSize;
                yield return buffer.Take(currentBatchSize);
            }
        }
    }

}
