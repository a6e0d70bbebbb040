/*
 * Ties one transaction's commit and abandon lifecycle to the cache by forwarding each of four
 * transaction events to the matching OdtCacheApi call, passing on the event's transaction.
 * Subscription happens in the constructor and lasts until Dispose removes all four handlers.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal class OdtTransactionMediator : IDisposable
    {
        private Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction m_Transaction;
        private OdtCacheApi m_CacheApi;
        internal OdtTransactionMediator(Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction trans, OdtCacheApi cacheApi)
        {
            m_CacheApi = cacheApi;
            m_Transaction = trans;
            // The "-ing" events map to CommitTransaction and AbortTransaction, and the "-ed"
            // events map to CommittedTransaction and AbortedTransaction, so the cache sees each
            // phase in the order the transaction raises them.
            trans.TransactionCommitting += OnCommit;
            trans.TransactionCommitted += OnCommitted;
            trans.TransactionAbandoning += OnAbandon;
            trans.TransactionAbandoned += OnAbandoned;
        }

        void OnCommit(object sender, NuTransactionEventArgs args)
        {
            m_CacheApi.CommitTransaction(args.Transaction);
        }
        void OnCommitted(object sender, NuTransactionEventArgs args)
        {
            m_CacheApi.CommittedTransaction(args.Transaction);
        }

        void OnAbandon(object sender, NuTransactionEventArgs args)
        {
            m_CacheApi.AbortTransaction(args.Transaction);
        }
        void OnAbandoned(object sender, NuTransactionEventArgs args)
        {
            m_CacheApi.AbortedTransaction(args.Transaction);
        }

        /// <summary>
        /// Unsubscribing lets the transaction stop holding this mediator through its event
        /// delegates.
        /// </summary>
        public void Dispose()
        {
            m_Transaction.TransactionCommitting -= OnCommit;
            m_Transaction.TransactionCommitted -= OnCommitted;
            m_Transaction.TransactionAbandoning -= OnAbandon;
            m_Transaction.TransactionAbandoned -= OnAbandoned;
            m_Transaction = null;
            m_CacheApi = null;
        }
    }
}
