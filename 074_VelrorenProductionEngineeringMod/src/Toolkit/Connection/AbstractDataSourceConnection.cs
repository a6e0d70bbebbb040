using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    /// <summary>
    /// Type defining a logical connection to an underlying data source.
    /// </summary>
    /// <remarks> This type contains all relevent information to connect to a underlying data source.
    /// It also acts as a Factory for creating data source specific connectionstrings, <see cref="IDbConnection"/>,
    /// <see cref="IDbCommand"/>, <see cref="IDbTransaction"/>, <see cref="IDataAdapter"/>, <see cref="DataObjectManagement.IDataSourceInstanceApi"/>
    /// and <see cref="DataObjectManagement.IDataSourceAdapter"/>.
    /// </remarks>
    public abstract class AbstractDataSourceConnection : IDisposable
    {
        /// <summary>
        /// The internal Command Object Timeout
        /// </summary>
        private int m_CommandTimeOut = -1;

        /// <summary>
        /// Returns the database connection.
        /// </summary>
        /// <remarks>Some derived classes implementing <see cref="AbstractDataSourceConnection"/> does not have seperate connected connectionstring and transactions supports.</remarks>
        public abstract ConnectionSpecification ConnectionSpecification { get; }

        /// <summary>
        /// Returns the schema name associated with this specific connection.
        /// </summary>
        public string Schema
        {
            // Returns null when no ConnectionSpecification is available, so callers must not
            // assume a schema exists.
            get { return null == ConnectionSpecification ? null : ConnectionSpecification.Schema; }
        }

        /// <summary>
        /// The default data access configuration
        /// </summary>
        public abstract DbProviderFactory ProviderFactory { get; }

        /// <summary>
        /// Gets a value indicating whether queries are supported.
        /// </summary>
        public abstract bool IsQuerySupported { get; }

        /// <summary>
        /// Starts a new database transaction.
        /// </summary>
        internal abstract void StartTransaction(object context, TransactionOptions transactionOptions);

        /// <summary>
        /// Rolls back a transaction from a pending state.
        /// </summary>
        internal abstract void Rollback(object context);

        /// <summary>
        /// Commits the database transaction.
        /// </summary>
        internal abstract void Commit(object context);

        /// <summary>
        /// Gets the service used for accessing external data sources.
        /// </summary>
        public virtual AbstractDataSourceServiceProvider DataSourceServiceProvider => null;

        /// <summary>
        /// Gets the connection pool
        /// </summary>
        public abstract ConnectionPool ConnectionPool { get; }

        /// <summary>
        /// The finalizer only calls Dispose(false), so overrides must release unmanaged resources
        /// only when disposing is false.
        /// </summary>
        ~AbstractDataSourceConnection()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) below.
            Dispose(true);

            // Suppressing finalization after Dispose(true) keeps the finalizer from running a
            // second, unmanaged-only cleanup.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Sets the the command object timout for 
        /// the dbCommand.
        /// </summary>
        /// <param name="cmd">The Command object</param>
        internal virtual void SetCommandObjectTimeout(IDbCommand cmd)
        {
            // The base version always throws, so a derived class must override this before any
            // caller relies on it.
            throw new NotImplementedException("SetCommandObjectTimeout");
        }

        /// <summary>
        /// Gets or sets the identification of the connection.
        /// </summary>
        public string DataSourceId { get; set; }

        /// <summary>
        /// Gets or sets the command timeout value in seconds.
        /// </summary>
        public int CommandTimeout
        {
            // A value of -1 means the timeout has not been resolved yet. The lookup order is the
            // AppSettings key, then the section from ConfigurationAccessor, then 30 seconds. The
            // result is cached, so configuration changes after the first read are ignored.
            get
            {
                //First try to get the command timeout from the AppSettings.
                if (m_CommandTimeOut == -1)
                {
                    NameValueCollection appSettings = ConfigurationManager.AppSettings;

                    // The key is checked first because Convert.ToInt32 of a null string returns 0,
                    // which would silently turn a missing key into a 0 timeout.
                    if (Array.IndexOf(appSettings.AllKeys, "CommandTimeout") != -1)
                    {
                        // A non-numeric value throws FormatException and a negative one throws
                        // ArgumentOutOfRangeException. Zero is accepted.
                        int val = Convert.ToInt32(appSettings.Get("CommandTimeout"));

                        if (val < 0)
                        {
                            throw (new ArgumentOutOfRangeException("CommandTimeout"));
                        }

                        m_CommandTimeOut = val;
                    }
                        //Check the Applications .Config File.
                    else if (ConfigurationAccessor.GetService().GetAppSettingsConfiguration().Settings["CommandTimeout"] != null)
                    {
                        AppSettingsSection appSection = ConfigurationAccessor.GetService().GetAppSettingsConfiguration();
                        ConfigurationElement appValue = appSection.Settings["CommandTimeout"];
                        // The value is read from the element's "value" property, not from a typed
                        // setting.
                        m_CommandTimeOut = Convert.ToInt32(appValue.ElementInformation.Properties["value"].Value);
                    }
                        //Finally use the default 30 seconds if still not initialized.
                    else
                    {
                        m_CommandTimeOut = 30;
                    }
                }

                return m_CommandTimeOut;
            }

            // Negative values are rejected, so after any set the cached value can never go back to
            // -1 and configuration is not consulted again.
            set
            {
                if (value < 0)
                {
                    throw (new InvalidOperationException("CommandTimeout"));
                }

                m_CommandTimeOut = value;
            }
        }

        /// <summary>
        /// Gets the connection
        /// </summary>
        /// <returns>The connection</returns>
        public virtual ConnectionWrapper GetConnection()
        {
            // Returns null when this connection manages its own connections without a pool, so
            // callers must check for null.
            if (ConnectionPool == null)
            {
                return null;
            }

            // Uses the default current context, so the connection joins any transaction already
            // started under that context.
            return ConnectionPool.GetConnection(OdtTransactionManager.DefaultCurrentContext, null);
        }

        /// <summary>
        /// Gets the connection
        /// </summary>
        public virtual ConnectionWrapper GetConnection(IDbCommand dbCommand)
        {
            if (dbCommand == null)
            {
                throw new ArgumentNullException(nameof(dbCommand));
            }

            if (ConnectionPool == null)
            {
                return null;
            }

            return ConnectionPool.GetConnection(OdtTransactionManager.DefaultCurrentContext, dbCommand);
        }

        /// <summary>
        /// Gets the connection
        /// </summary>
        public virtual ConnectionWrapper GetConnection(object transactionContext, IDbCommand dbCommand)
        {
            // The arguments are checked before the pool, so null arguments throw even when there
            // is no pool.
            if (transactionContext == null)
            {
                throw new ArgumentNullException(nameof(transactionContext));
            }

            if (dbCommand == null)
            {
                throw new ArgumentNullException(nameof(dbCommand));
            }

            if (ConnectionPool == null)
            {
                return null;
            }

            return ConnectionPool.GetConnection(transactionContext, dbCommand);
        }

        /// <summary>
        /// Validates that there are no open connections
        /// </summary>
        public virtual void ThrowIfNotEmpty()
        {
            // Noop when custom management
        }
    }
}
