using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    /// <summary>
    /// Manages connection instances
    /// </summary>
    public sealed class ConnectionPool : IDisposable
    {
        /// <summary>
        /// Handler for fetching new connection instances
        /// </summary>
        private readonly Func<DbConnection> m_GetConnectionHandler;

        /// <summary>
        /// Handler for committing transactions
        /// </summary>
        private readonly Action<DbTransaction> m_CommitTransactionHandler;

        /// <summary>
        /// The listing of idle connections
        /// </summary>
        private readonly ConcurrentStack<DbConnection> m_Connections = new ConcurrentStack<DbConnection>();

        /// <summary>
        /// The listing of transactions
        /// </summary>
        private readonly ConcurrentDictionary<object, Stack<DbTransaction>> m_TransactionsPerContext = new ConcurrentDictionary<object, Stack<DbTransaction>>();

        /// <summary>
        /// The thread that created the pool
        /// </summary>
        private readonly Thread m_OriginalThread = Thread.CurrentThread;

        /// <summary>
        /// The count of connections in use
        /// </summary>
        private int m_ConnectionsInUse = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionPool"/> class.
        /// </summary>
        public ConnectionPool(Func<DbConnection> getConnectionHandler, Action<DbTransaction> commitTransactionHandler)
        {
            // The handlers are not checked for null. The connection handler runs only when no
            // transaction is in scope and no idle connection is left. The commit handler runs once
            // per transaction on commit.
            m_GetConnectionHandler = getConnectionHandler;
            m_CommitTransactionHandler = commitTransactionHandler;
        }

        /// <summary>
        /// Free unmanaged resources
        /// </summary>
        ~ConnectionPool()
        {
            // Finalization does nothing, because idle connections are managed objects that may
            // already have been finalized themselves.
            Dispose(false);
        }

        /// <summary>
        /// Disposes the instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the connections in the pool
        /// </summary>
        /// <param name="disposing">Should be call be called from Dispose()</param>
        private void Dispose(bool disposing)
        {
            // Only perform the dispose when called from Dispose()
            if (!disposing)
            {
                return;
            }

            // Dispose pooled connections
            DbConnection connection;
            // Only idle connections are disposed. Connections held by wrappers or by open
            // transactions are left alone.
            while (m_Connections.TryPop(out connection))
            {
                connection.Dispose();
            }
        }

        /// <summary>
        /// Tries to retrieve a stack of transactions for a context
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="stack">The stack</param>
        /// <returns>TRUE if stack found, otherwise FALSE</returns>
        private bool TryGetTransactionStack(object context, out Stack<DbTransaction> stack)
        {
            // Context is null if working with command outside of a transaction
            if (context == null)
            {
                // A null context means work outside a transaction. The guard is needed because
                // ConcurrentDictionary throws on a null key.
                stack = null;
                return false;
            }

            return m_TransactionsPerContext.TryGetValue(context, out stack);
        }

        /// <summary>
        /// Gets or creates a transaction stack for a context
        /// </summary>
        /// <param name="context">The context</param>
        /// <returns>A transaction stack, either existing or newly created</returns>
        private Stack<DbTransaction> GetOrCreateTransactionStack(object context)
        {
            // Under contention the factory may run more than once, but only one stack is ever
            // stored for each context.
            return m_TransactionsPerContext.GetOrAdd(context, x => new Stack<DbTransaction>() );
        }

        /// <summary>
        /// Removes a transaction stack for a context, with a delegate for handling each item
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="action">The action to perform for each item on the stack</param>
        private void RemoveTransactionStack(object context, Action<DbTransaction> action)
        {
            Stack<DbTransaction> stack;
            // A context with no started transaction, or one already committed or rolled back, is a
            // no-op.
            if (!m_TransactionsPerContext.TryRemove(context, out stack))
            {
                return;
            }

            // Collect connections and dispose the transaction objects
            List<DbConnection> connections = new List<DbConnection>();
            while (stack.Count > 0)
            {
                DbTransaction transaction = stack.Pop();
                // The connection is captured before commit or rollback, because
                // DbTransaction.Connection may return null once the transaction completes.
                if (transaction.Connection != null)
                {
                    connections.Add(transaction.Connection);
                }

                // Delegate is responsible for commit or rollback
                action(transaction);
                // If the action throws, the loop stops, and the remaining transactions and
                // collected connections are not disposed or returned.
                transaction.Dispose();
            }

            // Push connections to the pool
            connections.ForEach( x => m_Connections.Push(x) );
        }

        /// <summary>
        /// Starts a new transaction
        /// </summary>
        /// <param name="transactionContext">The transaction context</param>
        /// <param name="transactionOptions">The transaction options</param>
        internal void BeginTransaction(object transactionContext, TransactionOptions transactionOptions)
        {
            // Fetch connection
            DbTransaction dbTransaction;
            DbConnection dbConnection;
            // With no transaction in scope, the connection comes from the idle stack or the
            // handler. It then belongs to the transaction until commit or rollback.
            GetConnectionInternal(transactionContext, null, out dbTransaction, out dbConnection);

            // Disallow nested transactions
            if (dbTransaction != null)
            {
                // When this throws, the connection came from the existing transaction, so no idle
                // connection has been taken.
                throw new InvalidOperationException("Nested transactions are not supported");
            }

            // Start transaction and associate with context
            DbTransaction transaction = dbConnection.BeginTransaction(transactionOptions.IsolationLevel);
            GetOrCreateTransactionStack(transactionContext).Push(transaction);
        }

        /// <summary>
        /// Commits a transaction that is in a pending state.
        /// </summary>
        /// <param name="context">The context associated with the transaction</param>
        internal void CommitTransaction(object context)
        {
            RemoveTransactionStack(context, m_CommitTransactionHandler);
        }

        /// <summary>
        /// Rolls back a transaction from a pending state.
        /// </summary>
        /// <param name="context">The context associated with the transaction</param>
        internal void RollbackTransaction(object context)
        {
            RemoveTransactionStack(context, x => x.Rollback());
        }

        /// <summary>
        /// Gets the connection
        /// </summary>
        public ConnectionWrapper GetConnection(object transactionContext, IDbCommand dbCommand)
        {
            // Increment usage count
            Interlocked.Increment(ref m_ConnectionsInUse);
            // The in-use count rises before the fetch. If opening fails, no wrapper exists to
            // decrement it, and ThrowIfNotEmpty will keep failing.
            if (OdtDataAccessor.EnablePerformanceCounter)
            {
                OdtDataAccessor.GetPerformanceCounter(OdtDataAccessor.PerformanceCounterInstance.OutstandingConnections).Increment();
            }

            // Fetch connection
            DbTransaction dbTransaction;
            DbConnection dbConnection;
            GetConnectionInternal(transactionContext, dbCommand, out dbTransaction, out dbConnection);
            return new ConnectionWrapper(dbTransaction, dbConnection, transactionContext, ReturnToPool);
        }

        private void GetConnectionInternal(object transactionContext, IDbCommand dbCommand, out DbTransaction dbTransaction, out DbConnection dbConnection)
        {
            // Get existing transaction and connection (of any transactions exist)
            Stack<DbTransaction> transactionStack;
            // Inside a transaction, every caller in the context shares the top transaction and its
            // connection.
            if (TryGetTransactionStack(transactionContext, out transactionStack))
            {
                // Get latest transaction and connection from top of stack
                dbTransaction = transactionStack.Peek();
                dbConnection = dbTransaction.Connection;
            }
            else
            {
                // No transaction in scope, create new or fetch from pool
                dbTransaction = null;
                // The idle stack is LIFO, so the most recently returned connection is reused
                // first.
                if (!m_Connections.TryPop(out dbConnection))
                {
                    dbConnection = m_GetConnectionHandler();
                }
            }

            // Open if necessary
            try
            {
                // Pooled connections stay open between uses, so only a closed connection is
                // reopened.
                if (dbConnection.State == ConnectionState.Closed)
                {
                    dbConnection.Open();
                }
            }
            catch (ObjectDisposedException e)
            {
                // Only ObjectDisposedException is logged. Other failures to open propagate without
                // logging.
                NuLogger.Error("Open connection failed", e);
                throw;
            }

            // Associate connection with command
            if (dbCommand != null)
            {
                // The command's connection is always overwritten, but its Transaction is left
                // untouched when none is in scope.
                dbCommand.Connection = dbConnection;

                // Set transaction association if in scope
                if (dbTransaction != null)
                {
                    dbCommand.Transaction = dbTransaction;
                }
            }
        }

        private void ReturnToPool(DbTransaction dbTransaction, DbConnection dbConnection, object context)
        {
            //Decrement the counters
            Interlocked.Decrement(ref m_ConnectionsInUse);
            if (OdtDataAccessor.EnablePerformanceCounter)
            {
                OdtDataAccessor.GetPerformanceCounter(OdtDataAccessor.PerformanceCounterInstance.OutstandingConnections).Decrement();
            }

            // Return connection to pool
            // A connection obtained inside a transaction stays with the transaction and is
            // returned by commit or rollback instead.
            if (dbTransaction == null)
            {
                m_Connections.Push(dbConnection);
            }
        }

        /// <summary>
        /// Validates that there are no open connections
        /// </summary>
        public void ThrowIfNotEmpty()
        {
            // Idle connections count too, so this throws unless Dispose has emptied the pool and
            // every wrapper has been disposed.
            if (m_Connections.Count > 0 || m_ConnectionsInUse > 0)
            {
                throw new ObjectDisposedException(nameof(ConnectionPool));
            }
        }
    }
}
