namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection {
    using global::System;
    using global::System.Data.Common;

    using global::Velroren.Production.Engineering.Model.Infrastructure.System;
    using NuSystem = global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem;
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    using global::System.Data;
    using global::System.Collections.Generic;
    using global::System.Text;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    /// <summary>
    /// Abstracts the provider-dependent functionality.
    /// </summary>
    public abstract class AbstractDataSourceServiceProvider {
        /// <summary>
        /// Gets the appropriate service provider for the given connection.
        /// </summary>
        /// <param name="connection"> An instance of a DbConnection-derived class. </param>
        /// <returns> The service provider for the given connection, or <code>null</code> for any connection type for which the
        /// <code>AbstractDataSourceServiceProvider</code> could not be determined. </returns>
        public static AbstractDataSourceServiceProvider ForConnection(IDbConnection connection) {
            // Null arguments are checked here, before the call into the service lookup. A null
            // result means no provider is registered for that connection type.
            ArgumentValidation.CheckForNullReference(connection, "connection");
            return (AbstractDataSourceServiceProvider)NuSystem.Services.GetService(connection, typeof(AbstractDataSourceServiceProvider));
        }

        /// <summary>
        /// Gets the appropriate service provider for the given AbstractDataSourceConnection.
        /// </summary>
        /// <param name="abstractDataSource"> The data source connection. </param>
        /// <returns>
        /// The service provider for the given AbstractDataSourceConnection, or <code>null</code> for any AbstractDataSourceConnection type for
        /// which the <code>AbstractDataSourceServiceProvider</code> could not be determined.
        /// </returns>
        public static AbstractDataSourceServiceProvider ForDataSource(AbstractDataSourceConnection abstractDataSource) {
            ArgumentValidation.CheckForNullReference(abstractDataSource, "abstractDataSource");
            return (AbstractDataSourceServiceProvider)NuSystem.Services.GetService(abstractDataSource, typeof(AbstractDataSourceServiceProvider));
        }

        /// <summary>
        /// Gets the appropriate service provider for the given DbProviderFactory.
        /// </summary>
        /// <param name="factory"> An instance of a DbProviderFactory-derived class. </param>
        /// <returns> The service provider for the given factory, or <code>null</code> for any factory type for which the
        /// <code>AbstractDataSourceServiceProvider</code> could not be determined. </returns>
        public static AbstractDataSourceServiceProvider ForDbProvider(DbProviderFactory factory) {
            ArgumentValidation.CheckForNullReference(factory, "factory");
            return (AbstractDataSourceServiceProvider)NuSystem.Services.GetService(factory, typeof(AbstractDataSourceServiceProvider));
        }

        /// <summary>
        /// This is the hook where a provider can substitute its own exception type. The default
        /// wraps the failing items, query, parameters and command together with the original error.
        /// </summary>
        public virtual OdtTransactionItemException WrapException(IList<OdtTransactionItem> items, IStructuredQuery query, IList<IValueOperand> queryParameters, IDbCommand command, string message, Exception innerException) {
            OdtTransactionItemException errorException = new OdtTransactionItemException(items, query, queryParameters, command, message, innerException);
            return errorException;
        }

        /// <summary>
        /// Gets an int from a data object, with no type-check. This provides the appropriate conversion for an int that was provisionally
        /// persisted of the wrong type.
        /// </summary>
        /// <param name="dataObject"> The data object. </param>
        /// <param name="missingValue"> The value to return if a null value was found. </param>
        /// <returns> The predicted integer. </returns>
        public virtual int GetInconsistentInt(DataObject dataObject, string field, int missingValue) {
            // The base version reads the field as an int with no conversion. Providers that store
            // such fields under another type override this to convert.
            return dataObject.Get<int>(field, missingValue);
        }

        /// <summary>
        /// The data type is ignored here. Providers override this to convert values that the raw
        /// reader returns in a provider-specific form.
        /// </summary>
        public virtual object GetValue(DbDataReader reader, int ordinal, QueryDataTypes dataType) {
            return reader.GetValue(ordinal);
        }

        /// <summary>
        /// Returns the SQL associated with the given SimpleTableReference.
        /// </summary>
        /// <param name="strBuilder"> The appended SQL fragment. </param>
        /// <param name="tableReference"> The transposed table reference. </param>
        /// <param name="schema"> A prefix for the table names. </param>
        /// <param name="pmVals"> The collection of recognized parameters. </param>
        /// <exception cref="ArgumentNullException">The given table reference is null. </exception>
        public virtual void GetSimpleTableReferenceSql(StringBuilder strBuilder, SimpleTableReference tableReference, string schema, IValueOperand[] pmVals) {
            // Only the table reference is checked. The builder and the parameter array are passed
            // on unchecked.
            if (tableReference == null) { throw new ArgumentNullException("tableReference"); }

            tableReference.GetSql(strBuilder, pmVals, schema);
        }

        /// <summary>
        /// Appends the SQL fragment corresponding to the given query to the string in the <code>StringBuilder</code>.
        /// </summary>
        /// <param name="strBuilder"> The modified SQL. </param>
        /// <param name="query"> A <code>SelectQuery</code>. </param>
        /// <exception cref="ArgumentNullException">The given query is null. </exception>
        public virtual void GetSelectSql(StringBuilder strBuilder, SelectQuery query, IDbConnection connection, string schema, IValueOperand[] pmVals) {
            if (query == null) { throw new ArgumentNullException("query"); }

            query.GetSqlInternal(strBuilder, connection, schema, pmVals);
        }

        /// <summary>
        /// Indicates whether the <code>DataObjectTransaction</code> should attempt to bundle retrieves and natively support
        /// partial writes. In some cases the provider may be unable to obtain multiple <code>DataObject</code>s from a single
        /// query.
        /// </summary>
        /// <remarks>
        /// It is not required that a service provider support this capability. Overriding providers are responsible
        /// for interpreting and acting upon this flag.
        /// </remarks>
        public virtual bool AllowBatchActualize {
            // Batch retrieval is off unless a provider explicitly opts in.
            get { return false; }
        }

        /// <summary>
        /// Gets the setting of the data source load option. Under the <em>AssumeMultipleUsers</em> mode (the default) the engineer
        /// assumes that there are several concurrent users. Under the <em>AssumeSingleUser</em> mode in determining which of a pair of
        /// conflicting DataObject manipulations of the same record will enjoy optimistic success the data source will attempt to generate
        /// a "who edits data last, wins" result wherever possible. This mode can achieve a significantly greater performance for databases
        /// with few concurrent users.
        /// </summary>
        public virtual bool AssumeMultipleUsers {
            get { return true; }
        }

        /// <summary>
        /// Gets the support of the data source for cascade delete operations that occur when a record in a placeholder table is removed.
        /// </summary>
        /// <value>
        /// If the data source does not indicate support for cascade delete operations, it is assumed that <c>DataObjects</c> in supported records are
        /// not deleteable.
        /// </value>
        public virtual bool SupportCascadeDelete {
            get { return true; }
        }

        /// <summary>
        /// A value indicating that queries using the parameter may be cached. Some third-party database connectors do not properly
        /// construct cursors when using query caching.
        /// </summary>
        /// <param name="cmd"> The prepared command. </param>
        public virtual bool AllowQueryCache(IDbCommand cmd) {
            // Returning false lets a provider stop the command from being cached where its
            // connector mishandles cursors.
            return true;
        }

        /// <summary>
        /// Sorts the parameters into the appropriate order.
        /// </summary>
        /// <param name="cmd">The command.</param>
        public virtual void SortParameters(IDbCommand cmd) {
            /* The default does nothing. */
        }

        /// <summary>
        /// Analyzes a database exception and determines the kind of transaction error it represents.
        /// </summary>
        /// <param name="exception"> The database exception. </param>
        /// <returns> The transaction error type. </returns>
        public abstract TransactionErrorTypes AnalyzeDBException(DbException exception);

        /// <summary>
        /// Gets a command to be executed before running the query to set a lock timeout (if supported). This should only be called for
        /// databases that set the lock timeout on a per-connection basis. The lock timeout will generally need to be re-set whenever a
        /// connection is added to the free connection pool.
        /// </summary>
        /// <param name="lockTimeout">
        /// The timeout.
        /// </param>
        /// <returns> The command to run. Auto-generated parameters are not permitted in the preparatory command. </returns>
        public abstract DbCommand GetSetLockTimeoutCommand(TimeSpan? lockTimeout);

        /// <summary>
        /// Generates a parameter name.
        /// </summary>
        /// <param name="parameterBaseName">
        /// The base name. This name may be altered by this method, but to suggest the general nature of the parameter added to the
        /// command. But it will not include any characters that cannot be contained in any valid parameter name.
        /// </param>
        /// <returns> The generated name. The parameter name must not contain spaces, and may be truncated to 30 characters by some providers. </returns>
        public abstract string GenerateParameterName(string parameterBaseName);

        /// <summary>
        /// Gets the name to be used in a reference to a stored procedure parameter involved in a <code>DataObjectTransaction</code>.
        /// </summary>
        /// <param name="parameterName"> The name the caller has generated for the parameter (in raw IDbCommand format). </param>
        /// <returns> The actual parameter name to be embedded in the SQL text. This name may differ from the raw parameter name
        /// generated by the caller. </returns>
        public abstract string GetStoredProcParameterName(string parameterName);

        /// <summary>
        /// Gets the data source-specific syntax matching the given attribute expression, condition, and tables to the first T
        /// records.
        /// </summary>
        /// <param name="attrExpression"> The attribute expression. The implied table references are not altered by this action. </param>
        /// <param name="condition"> The conditional expression. The implied table references are not altered by this action. </param>
        /// <param name="allTableReferences"> The table references allowed to appear in this expression. </param>
        /// <param name="top"> The first T elements to select. </param>
        /// <returns> The generated query. </returns>
        public abstract ISelectQuery AddTopToQuery(IAttributeExpression attrExpression, IConditional condition, ISimpleTableReference[] allTableReferences, int top, IOrderSpecification[] orderSpecifications);

        /// <summary>
        /// Gets the system date and time (the server time) in UTC. If the provider cannot or does not support this function, <code>null</code>
        /// is returned.
        /// </summary>
        /// <param name="dataSrcConn"> The connection object. </param>
        /// <returns> the current date-time; or, a null reference (<code>Nothing</code> in some languages) if the provider does not support this
        /// function. </returns>
        public abstract string GetSystemUserDateTime(out TimeSpan timeSpan, AbstractDataSourceConnection dataSrcConn);

        /// <summary>
        /// Sets the database type.
        /// </summary>
        /// <param name="parameter">The param.</param>
        /// <param name="dataType">The DataType.</param>
        public abstract void SetParameterDBType(DbParameter parameter, QueryDataTypes dataType);

        /// <summary>
        /// Providers that need extra steps at commit override this. The base version only commits
        /// the given transaction, which must not be null.
        /// </summary>
        public virtual void CommitTransaction(DbTransaction txn) {
            txn.Commit();
        }

        /// <summary>
        /// Gets a bulk stream for the given field of a data object.
        /// </summary>
        /// <param name="droid"></param>
        /// <param name="fieldName"></param>
        /// <param name="applicationDataType"></param>
        /// <param name="persistentDataType"></param>
        /// <returns></returns>
        public abstract AbstractBulkStream GetBulkStream(DurableId droid, string fieldName, ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType);
    }
}
