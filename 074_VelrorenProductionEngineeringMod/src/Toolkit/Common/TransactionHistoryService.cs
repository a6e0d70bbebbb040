/*
 * Keeps an undo/redo history of committed transactions by pairing each started transaction with a
 * TransactionRecord keyed by its Context. Code running inside a transaction fetches or creates
 * that record through GetCurrentTransactionRecord and may fill in details or mark it ignored. When
 * the transaction commits, its record is removed from the shared map and, unless ignored, appended
 * to the history, which is then trimmed. HistoryChanged reports each addition and trimming, and
 * workspace closing clears all state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Collections.Concurrent;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class TransactionHistoryService : INuTransactionHistoryService, IDisposable
    {
        #region model event handlers
        public event EventHandler<TransactionHistoryChangedEventArgs> HistoryChanged;
        /// <summary>
        /// Static, so pending records are shared by every service instance, while each instance
        /// keeps its own history list.
        /// </summary>
        private static readonly ConcurrentDictionary<object, TransactionRecord> TransactionRecordMap = new ConcurrentDictionary<object, TransactionRecord>();
        #endregion

        #region fields
        private readonly List<TransactionRecord> _transactionHistory = new List<TransactionRecord>();
        /// <summary>
        /// Null until the first Undo or Redo; Undo keeps the lowest index reached, Redo moves it to
        /// the redone record, and Clear sets it to -1.
        /// </summary>
        private int? _currentIndex;
        #endregion

        #region ctor
        public TransactionHistoryService()
        {
            // Random per-instance marker; a record whose Context and Description both equal it is
            // dropped at commit, so passing this key as both arguments to
            // SetCurrentTransactionDetails ignores the transaction.
            this.IGNORECONTEXTKEY = Guid.NewGuid().ToString();
            NuDataManager.TransactionManager.TransactionStarted += TransactionManager_TransactionStarted;
            NuDataManager.WorkspaceEvents.Closing += WorkspaceEvents_Closing;
        }
        #endregion

        public IEnumerable<TransactionRecord> History
        {
            get
            {
                // Returns a copy taken under the lock so callers can enumerate it while commits
                // change the list.
                lock(_transactionHistory)
                    return new List<TransactionRecord>(_transactionHistory);
            }
        }

        public string IGNORECONTEXTKEY { get; private set; }

        public void SetCurrentTransactionDetails(string context, string description)
        {
            var record = GetCurrentTransactionRecord();
            // Null only when IgnoreCurrentTransaction stored a null entry for this transaction,
            // since GetOrAdd then returns that existing value.
            if (record == null)
                return;
            record.Context = context;
            record.Description = description;
        }

        public void Redo(TransactionRecord @record)
        {
            int i;
            lock (_transactionHistory)
            {
                i = _transactionHistory.IndexOf(@record);
            }

            if (i != -1)
            {
                _currentIndex = i;
                @record.Redo(this);
            }
        }

        public void Undo(TransactionRecord @record)
        {
            int i;
            lock (_transactionHistory)
            {
                i = _transactionHistory.IndexOf(@record);
            }

            if (i != -1)
            {
                // Undoing an earlier record moves the index back; undoing a later one keeps it.
                // Example: with the index at 5, undoing index 7 leaves 5, and undoing index 2
                // gives 2.
                _currentIndex = _currentIndex.HasValue ? Math.Min(i, _currentIndex.Value) : i;
                @record.Undo(this);
            }
        }

        public void Clear()
        {
            // Reports the pending map's values, which may include null entries from ignored
            // transactions, as removed before both stores are emptied; the cleared history records
            // are not listed in the event.
            OnHistoryChanged(null, TransactionRecordMap.Values);
            TransactionRecordMap.Clear();
            _transactionHistory.Clear();
            _currentIndex = -1;
        }

        #region event handlers
        private void TransactionManager_TransactionStarted(object sender, NuTransactionEventArgs e)
        {
            // Each transaction started after construction gets its own commit handler, so only
            // those transactions can enter the history.
            e.Transaction.TransactionCommitted += Transaction_TransactionCommitted;
        }

        private void Transaction_TransactionCommitted(object sender, NuTransactionEventArgs e)
        {
            TransactionRecord record;
            // TryRemove fetches and discards the pending entry in one step, so each Context is
            // handled once; no entry means nothing asked to track this transaction.
            if (!TransactionRecordMap.TryRemove(e.Transaction.Context, out record))
            {
                return; //if no record was found it means that the model doesn't want to track this transaction
            }

            // A null record is the marker left by IgnoreCurrentTransaction.
            if (record != null)
            {
                //check if we are ignoring the current transaction
                if (record.Context == IGNORECONTEXTKEY && record.Description == IGNORECONTEXTKEY)
                {
                    return;
                }

                var removedRecords = new List<TransactionRecord>();
                lock (_transactionHistory)
                {
                    _transactionHistory.Add(record);
                    // Keeps at most the 30 newest records and drops any that are not applied:
                    // after a 31st commit, Count is 31, so the record at index 0 (0 < 1) is
                    // removed.
                    removedRecords.AddRange(_transactionHistory
                        .Where(x => _transactionHistory.IndexOf(x) < _transactionHistory.Count - 30 || !x.IsApplied));

                    _transactionHistory.RemoveAll(removedRecords.Contains);
                }

                OnHistoryChanged(new[] { record }, removedRecords);
            }
        }

        internal static TransactionRecord GetCurrentTransactionRecord()
        {
            var transaction = HostingUtil.CheckTransaction();
            // Reuses the record already stored for this transaction's Context and creates one only
            // on the first call.
            return TransactionRecordMap.GetOrAdd(transaction.Context, x=>new TransactionRecord());
        }

        internal void IgnoreCurrentTransaction()
        {
            var transaction = HostingUtil.CheckTransaction();
            // TryAdd leaves an existing record in place, so ignoring takes effect only before a
            // record was created for this transaction.
            TransactionRecordMap.TryAdd(transaction.Context, null);
        }

        private void OnHistoryChanged(IEnumerable<TransactionRecord> recordsAdded, IEnumerable<TransactionRecord> recordsRemoved)
        {
            // Copied to a local so an unsubscribe between the null check and the call cannot cause
            // a NullReferenceException.
            var historyChanged = HistoryChanged;
            if (historyChanged != null)
                historyChanged(this, new TransactionHistoryChangedEventArgs(recordsAdded, recordsRemoved));
        }

        private void WorkspaceEvents_Closing(object sender, Workspace.WorkspaceCancelEventArgs e)
        {
            Clear();
        }
        #endregion end of event handlers

        public void Dispose()
        {
            // Detaches from transaction start notifications, so no new transactions get commit
            // handlers from this instance.
            NuDataManager.TransactionManager.TransactionStarted -= TransactionManager_TransactionStarted;
        }
    }
}
