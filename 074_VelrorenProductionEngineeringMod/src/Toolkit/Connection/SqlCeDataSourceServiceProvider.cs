using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.SqlCeClient;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using CommonInterfaces = Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    /// <summary>
    /// Created only through ServiceCreator, which DataSourceServiceModule registers under the SqlCe
    /// factory and connection types.
    /// </summary>
    class SqlCeDataSourceServiceProvider : AbstractDataSourceServiceProvider
    {
        #region Service Creator and Private Constructors

        /// <summary>
        /// Business component container service creator
        /// </summary>
        /// <param name="container">The service container.</param>
        /// <param name="type">The type.</param>
        /// <returns>SqlCeDataSourceServiceProvider instance</returns>
        internal static object ServiceCreator(
            IServiceContainer container,
            Type type)
        {
            // A new instance is created for each call to the creator.
            return new SqlCeDataSourceServiceProvider();
        }

        /// <summary>
        /// Hide the constructor.
        /// </summary>
        private SqlCeDataSourceServiceProvider()
        { }

        #endregion

        /// <summary>
        /// Get the bulk stream for the provider
        /// </summary>
        /// <param name="droid">The DROID of the datum that the bulk stream is associated to.</param>
        /// <param name="fieldName">The field that the bulk stream is being accessed.</param>
        /// <param name="applicationDataType">The application data type.</param>
        /// <param name="persistentDataType">The persistent data type.</param>
        /// <returns>The bulk stream</returns>
        public override AbstractBulkStream GetBulkStream(DurableId droid, string fieldName, ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType)
        {
            return new SqlCeBulkStream(droid, fieldName, applicationDataType, persistentDataType);
        }

        /// <summary>
        /// Return the command to set the lock timeout in the specific database
        /// </summary>
        /// <param name="lockTimeout">the timeout, use null if you want to unlock immediately, use a negative value if you want to wait indefinitely</param>
        /// <returns>a command to set the lock timeout in the specific database, or null if SQL CE doesn't support lock timeout</returns>
        public override DbCommand GetSetLockTimeoutCommand(TimeSpan? lockTimeout)
        {
            // Do not execute this at all
            return null;
        }

        /// <summary>
        /// Generate the parameter name for the specific database
        /// </summary>
        /// <param name="parameterBaseName">the base name of the parameter</param>
        /// <returns>the generated parameter name</returns>
        public override string GenerateParameterName(string parameterBaseName)
        {
            // Same "@" prefix convention as SQL Server, e.g. "Id" becomes "@Id".
            return "@" + parameterBaseName;
        }

        /// <summary>
        /// Give the original stored proc parameter name and return the substitute parameter name
        /// with the DB's naming convention.
        /// </summary>
        /// <param name="parameterName">the original parameter name</param>
        /// <returns>the parameter name compilant with the specific database's naming convension</returns>
        public override string GetStoredProcParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        public override ISelectQuery AddTopToQuery(IAttributeExpression attrExpression, IConditional condition, ISimpleTableReference[] allTableReferences, int top, IOrderSpecification[] orderSpecifications)
        {
            IStructuredQueryFactory queryfactory = new StructuredQueryFactory();

            // The top value is passed both to the attribute expression and to the select query.
            IAttributeExpression attrExp = queryfactory.CreateAttributeExpression(false, true, top, attrExpression.SelectedOperands);

            ISelectQuery selectQuery = queryfactory.CreateSelectQuery(attrExp, queryfactory.CreateJoinedTableReference(allTableReferences), condition, orderSpecifications, top);

            return selectQuery;
        }

        public override TransactionErrorTypes AnalyzeDBException(DbException exception)
        {
            // SqlCeException.As is used instead of a direct cast, because the SqlCe types are
            // reached through SqlCeLateBinding.
            SqlCeClient.SqlCeException sqlCeException = SqlCeClient.SqlCeException.As(exception);
            if (sqlCeException != null)
            {
                // Same error-number mapping as the SQL Server provider, except that 8115 always
                // maps to Unknown here.
                switch (sqlCeException.Number)
                {
                    case 515:
                        return TransactionErrorTypes.MissingMandatoryAttribute;

                    case 547:
                    case 548:
                        return TransactionErrorTypes.ReferenceViolation;

                    case 2601:
                    case 2627:
                        return TransactionErrorTypes.UniquenessViolation;

                    case 513:
                    case 10055:
                    case 10065:
                    case 11011:
                    case 11040:
                        return TransactionErrorTypes.GeneralIntegrityConstraintFailure;

                    case -2:
                    case 1204:
                    case 1222:
                        return TransactionErrorTypes.Timeout;

                    case 3960:
                        return TransactionErrorTypes.ConcurrencyViolation;

                    case 8115:
                        return TransactionErrorTypes.Unknown;

                    case 18456:
                        return TransactionErrorTypes.LoginFailure;

                    default:
                        return TransactionErrorTypes.Unknown;
                }
            }
            // Exceptions that are not SqlCe exceptions are reported as Unknown, never rethrown.
            return TransactionErrorTypes.Unknown;
        }

        public override void GetSimpleTableReferenceSql(StringBuilder strBuilder, SimpleTableReference tableReference, string schema, IValueOperand[] pmVals)
        {
            base.GetSimpleTableReferenceSql(strBuilder, tableReference, schema, pmVals);

            // The hint list starts with the lock level when one is requested; later hints are
            // preceded by a comma only when an earlier hint was written, e.g. " WITH (NOWAIT) ".
            if (tableReference.LockRequest != LockTypes.None) // add lock hints with the table name so users can make the referenced table to have the right lock level
            {
                strBuilder.Append(" WITH (");
                int hintStart = strBuilder.Length;
                switch (tableReference.LockRequest & LockTypes.LockLevelMask)
                {
                    case LockTypes.RowLock:
                        strBuilder.Append(
                            "ROWLOCK"); // row lock here, even a low level lock could be escalated to a higher level lock
                        break;

                    case LockTypes.PageLock:
                        strBuilder.Append("PAGLOCK");
                        break;

                    case LockTypes.TableLock:
                        strBuilder.Append("TABLOCK");
                        break;
                }

                // XLOCK combines with the level chosen above, e.g. RowLock plus ExclusiveLock
                // gives " WITH (ROWLOCK, XLOCK) ".
                if ((tableReference.LockRequest & LockTypes.ExclusiveLock) != 0)
                // if exclusive lock, we either hold an X lock or an IX lock depends on the lock level
                {
                    strBuilder.Append(strBuilder.Length > hintStart ? ", XLOCK" : "XLOCK");
                }

                if ((tableReference.LockRequest & LockTypes.NoWait) != 0) // with nowait hint
                {
                    strBuilder.Append(strBuilder.Length > hintStart ? ", NOWAIT" : "NOWAIT");
                }

                strBuilder.Append(") ");
            }
        }

        public override string GetSystemUserDateTime(out TimeSpan timeSpan, AbstractDataSourceConnection dataSrcConn)
        {
            if (dataSrcConn == null)
            {
                throw new ArgumentNullException("dataSrcConn");
            }

            // The server time is not queried, so the offset is always zero.
            timeSpan = new TimeSpan();

            // The name comes from the current thread principal, not from the database; the
            // connection is only checked for null.
            return Thread.CurrentPrincipal.Identity.Name;
        }

        public override void SetParameterDBType(DbParameter parameter, QueryDataTypes dataType)
        {
            SqlCeParameter sqlParam = SqlCeParameter.As(parameter);

            if (sqlParam != null && dataType == QueryDataTypes.TIMESTAMP)
            {
                // Only TIMESTAMP gets a provider-specific type; every other type goes through the
                // generic DbType mapping.
                sqlParam.SqlDbType = SqlDbType.Timestamp;
            }
            else
            {
                DbType dbType = Query.QueryFormation.QueryBuilder.GetDbType(dataType);
                // Object and fixed-length ANSI string types are sent as DbType.String, e.g. a CHAR
                // value is bound as a Unicode string.
                parameter.DbType = (dbType == DbType.Object ||
                                    dbType == DbType.AnsiStringFixedLength)
                                       ? DbType.String
                                       : dbType;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the database server allows batch actualize
        /// </summary>
        public override bool AllowBatchActualize
        {
            get { return true; }
        }

        public override bool AssumeMultipleUsers
        {
            // Declares this data source as single user.
            get { return false; }
        }

        public override bool SupportCascadeDelete
        {
            get { return false; }
        }

        public override void CommitTransaction(DbTransaction txn)
        {
            CommonInterfaces.IDatabaseService dbService = ServiceDirectory.GetService<CommonInterfaces.IDatabaseService>();
            // The commit is done through the database service rather than on the transaction
            // directly.
            dbService.Commit(txn);
        }
    }
}
