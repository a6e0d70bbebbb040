using System;
using System.Data.Common;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    /// <summary>
    /// Wraps a pooled connection instance
    /// </summary>
    public sealed class ConnectionWrapper : IDisposable
    {
        /// <summary>
        /// The connection caption
        /// </summary>
        private readonly DbConnection m_Connection;

        /// <summary>
        /// The transaction caption
        /// </summary>
        private readonly DbTransaction m_Transaction;

        /// <summary>
        /// The context associated with the connection
        /// </summary>
        private readonly object m_Context;

        /// <summary>
        /// Action invoked on dispose
        /// </summary>
        private readonly Action<DbTransaction,DbConnection,object> m_DisposeAction;

        /// <summary>
        /// Gets the connection
        /// </summary>
        public DbConnection Connection
        {
            get { return m_Connection; }
        }

        /// <summary>
        /// Gets the transaction
        /// </summary>
        public DbTransaction Transaction
        {
            get { return m_Transaction; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionWrapper"/> class.
        /// </summary>
        internal ConnectionWrapper(DbTransaction dbTransaction, DbConnection connection, object context, Action<DbTransaction, DbConnection, object> disposeAction)
        {
            // The wrapper does not close the connection. Disposing hands it back through the
            // dispose action.
            m_Transaction = dbTransaction;
            m_Connection = connection;
            m_Context = context;
            m_DisposeAction = disposeAction;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ConnectionWrapper"/> class.
        /// </summary>
        ~ConnectionWrapper()
        {
            // The finalizer skips the dispose action, so an undisposed wrapper never returns its
            // connection or lowers the in-use count.
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the wrapper
        /// </summary>
        public void Dispose()
        {
            // There is no guard against repeated calls, so disposing twice runs the dispose action
            // twice.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the wrapper
        /// </summary>
        /// <param name="disposing">Should already be wrapped in proper Dispose-call</param>
        private void Dispose(bool disposing)
        {
            // Only clean up managed types from Dispose()
            if (!disposing)
            {
                return;
            }

            // Return to pool
            if (m_DisposeAction != null)
            {
                m_DisposeAction(m_Transaction, m_Connection, m_Context);
            }
        }

        /// <summary>
        /// Creates a new command instance
        /// </summary>
        public DbCommand CreateCommand(string commandText)
        {
            // The service is resolved on every call. If NewCommand does not return a DbCommand,
            // the cast gives null and the next line throws.
            Velroren.Production.Engineering.CommonInterfaces.IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();
            DbCommand dbCommand = databaseService.NewCommand(this.Connection) as DbCommand;
            dbCommand.Connection = Connection;
            dbCommand.CommandText = commandText;
            // Outside a transaction this is null, so the command runs without one.
            dbCommand.Transaction = Transaction;
            return dbCommand;
        }
    }
}
