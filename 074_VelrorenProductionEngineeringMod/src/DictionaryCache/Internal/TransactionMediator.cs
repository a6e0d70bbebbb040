/*
 * Ties one NuTransaction to the cache. Building the mediator starts a cache transaction, and the
 * outer transaction's committing or abandoning event then commits or aborts it.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.Internal
{
    internal class TransactionMediator
    {
        readonly private CacheApi m_CacheApi;

        internal TransactionMediator(INuTransaction trans, CacheApi cacheApi)
        {
            m_CacheApi = cacheApi;
            trans.TransactionCommitting += OnCommit;
            trans.TransactionAbandoning += new EventHandler<NuTransactionEventArgs>(OnAbandon);
            // The cache transaction starts only after both handlers are attached.
            m_CacheApi.StartTransaction();
        }

        public void OnCommit(object sender, NuTransactionEventArgs args)
        {
            m_CacheApi.CommitTransaction();
        }

        public void OnAbandon(object sender, NuTransactionEventArgs args)
        {
            m_CacheApi.AbortTransaction();
        }
    }
}
