/*
 * Keeps the events queued during one transaction and subscribes to that transaction's commit and
 * abandon notifications as soon as it is built. On commit it sends every queued event through
 * EventService.CommitEvents. On abandon it cancels them through EventService.AbandonEvents.
 * EventService creates one per started transaction and fills it through the EventBag property.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    using global::System;
    using global::System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    internal class TransactionalEventBag
    {
        internal TransactionalEventBag(INuTransaction transaction)
        {
            m_Transaction = transaction;
            m_EventBag = new EventBag();
            m_Transaction.TransactionCommitted += OnTransactionCommitting;
            m_Transaction.TransactionAbandoned += OnTransactionAbandoning;
        }

        public void OnTransactionCommitting(object sender, NuTransactionEventArgs args)
        {
            EventService.CommitEvents(m_EventBag);
        }

        public void OnTransactionAbandoning(object sender, NuTransactionEventArgs args)
        {
            EventService.AbandonEvents(m_EventBag);
        }

        internal EventBag EventBag
        {
            get { return m_EventBag; }
        }

        readonly EventBag m_EventBag;
        readonly INuTransaction m_Transaction;
    }
}
