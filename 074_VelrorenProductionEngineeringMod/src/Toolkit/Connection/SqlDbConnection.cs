namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    using global::System.Data;
    using global::System.Data.Common;
    using DataObjectManagement;
    using Infrastructure.System;

    /// <summary>
    /// A connection to a relational data store through an ADO.NET provider factory: connections are
    /// made from the specification's connection string and pooled, one transaction per context.
    /// </summary>
    public class SqlDbConnection : AbstractDataSourceConnection
    {
        private readonly ConnectionSpecification m_ConnectionSpecification;
        private readonly DbProviderFactory m_ProviderFactory;
        private readonly ConnectionPool m_ConnectionPool;

        public SqlDbConnection(string dataSourceId, ConnectionSpecification connectionSpecification, DbProviderFactory providerFactory)
        {
            DataSourceId = dataSourceId;
            m_ConnectionSpecification = connectionSpecification;
            m_ProviderFactory = providerFactory;
            m_ConnectionPool = new ConnectionPool(CreateConnection, transaction => transaction.Commit());
        }

        public override ConnectionSpecification ConnectionSpecification
        {
            get { return m_ConnectionSpecification; }
        }

        public override DbProviderFactory ProviderFactory
        {
            get { return m_ProviderFactory; }
        }

        public override bool IsQuerySupported
        {
            get { return true; }
        }

        public override ConnectionPool ConnectionPool
        {
            get { return m_ConnectionPool; }
        }

        /// <summary>The provider that the data source service module registered for this factory.</summary>
        public override AbstractDataSourceServiceProvider DataSourceServiceProvider
        {
            get { return (AbstractDataSourceServiceProvider)NuSystem.GetService(m_ProviderFactory.GetType(), typeof(AbstractDataSourceServiceProvider)); }
        }

        internal override void StartTransaction(object context, TransactionOptions transactionOptions)
        {
            m_ConnectionPool.BeginTransaction(context, transactionOptions);
        }

        internal override void Rollback(object context)
        {
            m_ConnectionPool.RollbackTransaction(context);
        }

        internal override void Commit(object context)
        {
            m_ConnectionPool.CommitTransaction(context);
        }

        internal override void SetCommandObjectTimeout(IDbCommand cmd)
        {
            cmd.CommandTimeout = CommandTimeout;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_ConnectionPool.Dispose();
            }
        }

        private DbConnection CreateConnection()
        {
            DbConnection connection = m_ProviderFactory.CreateConnection();
            connection.ConnectionString = m_ConnectionSpecification.ConnectionString;
            return connection;
        }
    }

    /// <summary>
    /// The connection of a data source that keeps its objects in memory (and in its serialized file):
    /// there is no store to query and nothing to commit.
    /// </summary>
    public class FlatFileConnection : AbstractDataSourceConnection
    {
        private readonly ConnectionSpecification m_ConnectionSpecification;

        public FlatFileConnection(string dataSourceId, ConnectionSpecification connectionSpecification)
        {
            DataSourceId = dataSourceId;
            m_ConnectionSpecification = connectionSpecification;
        }

        public override ConnectionSpecification ConnectionSpecification
        {
            get { return m_ConnectionSpecification; }
        }

        public override DbProviderFactory ProviderFactory
        {
            get { return null; }
        }

        public override bool IsQuerySupported
        {
            get { return false; }
        }

        public override ConnectionPool ConnectionPool
        {
            get { return null; }
        }

        public override AbstractDataSourceServiceProvider DataSourceServiceProvider
        {
            get { return new FlatFileDataSourceServiceProvider(); }
        }

        internal override void StartTransaction(object context, TransactionOptions transactionOptions)
        {
        }

        internal override void Rollback(object context)
        {
        }

        internal override void Commit(object context)
        {
        }
    }
}
