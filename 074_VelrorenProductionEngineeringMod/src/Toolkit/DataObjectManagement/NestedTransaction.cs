namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using Transaction;

    /// <summary>
    /// A transaction asked for while another is open on the same context. It shares everything with
    /// that primary transaction: committing or abandoning it only closes one nesting level, and only
    /// the primary commits or abandons the work. Disposing it unfinished abandons its level.
    /// </summary>
    internal sealed class NestedTransaction : INuTransaction
    {
        private readonly OdtTransaction m_Primary;
        private bool m_Completed;

        public NestedTransaction(OdtTransaction primary)
        {
            m_Primary = primary;
        }

        public object Context
        {
            get { return m_Primary.Context; }
        }

        public INuTransactionManager Manager
        {
            get { return m_Primary.Manager; }
        }

        public object Tag
        {
            get { return m_Primary.Tag; }
            set { m_Primary.Tag = value; }
        }

        public IEnumerable<object> LockedObjects
        {
            get { return m_Primary.LockedObjects; }
        }

        public bool CanLogDisposeWarnings
        {
            get { return m_Primary.CanLogDisposeWarnings; }
            set { m_Primary.CanLogDisposeWarnings = value; }
        }

        public event EventHandler<NuTransactionObjectEventArgs> ObjectLocked
        {
            add { m_Primary.ObjectLocked += value; }
            remove { m_Primary.ObjectLocked -= value; }
        }

        public event EventHandler<NuTransactionEventArgs> TransactionAbandoning
        {
            add { m_Primary.TransactionAbandoning += value; }
            remove { m_Primary.TransactionAbandoning -= value; }
        }

        public event EventHandler<NuTransactionEventArgs> TransactionCommitting
        {
            add { m_Primary.TransactionCommitting += value; }
            remove { m_Primary.TransactionCommitting -= value; }
        }

        public event EventHandler<NuTransactionEventArgs> TransactionAbandoned
        {
            add { m_Primary.TransactionAbandoned += value; }
            remove { m_Primary.TransactionAbandoned -= value; }
        }

        public event EventHandler<NuTransactionEventArgs> TransactionCommitted
        {
            add { m_Primary.TransactionCommitted += value; }
            remove { m_Primary.TransactionCommitted -= value; }
        }

        public bool TryLock(params object[] objects)
        {
            return m_Primary.TryLock(objects);
        }

        public bool TryLockCollection(IEnumerable objectCollection)
        {
            return m_Primary.TryLockCollection(objectCollection);
        }

        public void Lock(params object[] objects)
        {
            m_Primary.Lock(objects);
        }

        public void LockCollection(IEnumerable objectCollection)
        {
            m_Primary.LockCollection(objectCollection);
        }

        public void Abandon()
        {
            Collection<Exception> exceptions;
            Abandon(out exceptions);
        }

        public void Abandon(out Collection<Exception> exceptions)
        {
            m_Completed = true;
            m_Primary.Abandon(out exceptions);
        }

        public void Commit()
        {
            m_Completed = true;
            m_Primary.Commit();
        }

        public void Commit(out Collection<Exception> exceptions)
        {
            m_Completed = true;
            m_Primary.Commit(out exceptions);
        }

        public void Dispose()
        {
            if (!m_Completed)
            {
                Abandon();
            }
        }
    }
}
