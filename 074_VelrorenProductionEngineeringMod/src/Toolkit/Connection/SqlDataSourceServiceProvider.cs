using System;
using System.ComponentModel.Design;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    class SqlDataSourceServiceProvider : AbstractDataSourceServiceProvider
    {
        #region Service Creator and Private Constructors

        /// <summary>
        /// Business component container service creator
        /// </summary>
        /// <param name="container">The service container.</param>
        /// <param name="type">The type.</param>
        /// <returns>SqlDataSourceServiceProvider instance</returns>
        internal static object ServiceCreator(
            IServiceContainer container,
            Type type)
        {
            return new SqlDataSourceServiceProvider();
        }


        /// <summary>
        /// Hide the constructor.
        /// </summary>
        private SqlDataSourceServiceProvider()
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
            return new SqlBulkStream(droid, fieldName, applicationDataType, persistentDataType);
        }

        /// <summary>
        /// Return the command to set the lock timeout in the specific database
        /// </summary>
        /// <param name="lockTimeout">the timeout, use null if you want to unlock immediately, use a negative value if you want to wait indefinitely</param>
        /// <returns>command to set the lock timeout in the specific database</returns>
		public override DbCommand GetSetLockTimeoutCommand(TimeSpan? lockTimeout)
		{
            // The command has no connection attached; the caller must attach one and execute it.
            SqlCommand command = new SqlCommand();
            double timeoutMillisecs =
                lockTimeout != null
                    ? ((TimeSpan)lockTimeout).TotalMilliseconds
                    : 0;
            // A null timeout gives 0, so lock waits fail immediately; a negative timeout gives -1,
            // which SQL Server treats as waiting indefinitely.
            if (timeoutMillisecs < 0)
            {
				command.CommandText = "SET LOCK_TIMEOUT -1";
			}
            else
            {
                // Rounded to whole milliseconds, e.g. 1.5 s gives "SET LOCK_TIMEOUT 1500"; 0 gives
                // "SET LOCK_TIMEOUT 0", so lock waits fail immediately.
                command.CommandText = String.Format(
                    "SET LOCK_TIMEOUT {0}",
                    (Int32)Math.Round(timeoutMillisecs));
            }

            return command;
		}

        /// <summary>
        /// Generate the parameter name for the specific database
        /// </summary>
        /// <param name="parameterBaseName">the base name of the parameter</param>
        /// <returns>the generated parameter name</returns>
        public override string GenerateParameterName(string parameterBaseName)
        {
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

			IAttributeExpression attrExp = queryfactory.CreateAttributeExpression(false, true, top, attrExpression.SelectedOperands);

			ISelectQuery selectQuery = queryfactory.CreateSelectQuery(attrExp, queryfactory.CreateJoinedTableReference(allTableReferences), condition, orderSpecifications, top);

			return selectQuery;
		}

        public override TransactionErrorTypes AnalyzeDBException(DbException exception)
        {
            // Any other DbException falls through and is reported as Unknown.
            SqlException sqlEx = exception as SqlException;
            if (sqlEx != null)
            {
                switch (sqlEx.Number)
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

                    // -2 is the client-side command timeout number of SqlClient, so it is grouped
                    // with the server lock errors.
                    case -2:
                    case 1204:
                    case 1222:
                        return TransactionErrorTypes.Timeout;

                    case 3960:
                        return TransactionErrorTypes.ConcurrencyViolation;

                    case 8115:
                        // The same number counts as a license failure only when raised from this
                        // named procedure; the comparison is exact and case-sensitive.
                        if (sqlEx.Procedure == "SDS_License_Wait")
                        {
                            return TransactionErrorTypes.LicenseFailure;
                        }
                        else
                        {
                            return TransactionErrorTypes.Unknown;
                        }

                    case 18456:
                        return TransactionErrorTypes.LoginFailure;

                    default:
                        return TransactionErrorTypes.Unknown;
                }
			}

            return TransactionErrorTypes.Unknown;
        }

        public override void GetSimpleTableReferenceSql(StringBuilder strBuilder, SimpleTableReference tableReference, string schema, IValueOperand[] pmVals)
        {
            base.GetSimpleTableReferenceSql( strBuilder, tableReference, schema, pmVals ); 

            if (tableReference.LockRequest != LockTypes.None) // add lock hints with the table name so users can make the referenced table to have the right lock level
            {
                strBuilder.Append(" WITH (");
                int hintStart = strBuilder.Length;
                // Only one lock-level hint is written; values outside these three cases add no
                // level keyword.
                switch (tableReference.LockRequest & LockTypes.LockLevelMask)
				{
					case LockTypes.RowLock:
						strBuilder.Append("ROWLOCK"); // row lock here, even a low level lock could be escalated to a higher level lock
						break;

					case LockTypes.PageLock:
						strBuilder.Append("PAGLOCK");
						break;

					case LockTypes.TableLock:
						strBuilder.Append("TABLOCK");
						break;
				}

                if ((tableReference.LockRequest & LockTypes.ExclusiveLock) != 0)
				// if exclusive lock, we either hold an X lock or an IX lock depends on the lock level
				{
					strBuilder.Append(strBuilder.Length > hintStart ? ", XLOCK" : "XLOCK");
				}

				if ((tableReference.LockRequest & LockTypes.NoWait) != 0) // with nowait hint
				{
					strBuilder.Append(strBuilder.Length > hintStart ? ", NOWAIT" : "NOWAIT");
				}

                // The trailing space separates the hint from whatever SQL follows.
                strBuilder.Append(") ");
			}
		}

        public override string GetSystemUserDateTime(out TimeSpan timeSpan, AbstractDataSourceConnection dataSrcConn)
        {
            if (dataSrcConn == null)
            {
                throw new ArgumentNullException("dataSrcConn");
            }

            string systemUserName = null;
            timeSpan = new TimeSpan();

            SqlDataReader reader = null;
            // The server user and server time are read in one round trip.
            string commandText = "SELECT SYSTEM_USER, CURRENT_TIMESTAMP";

            using (SqlCommand command = new SqlCommand(commandText))
            using (dataSrcConn.GetConnection(command))
            {
                try
                {
                    // SingleRow asks for at most one row, and only the first row is read.
                    reader = command.ExecuteReader(CommandBehavior.SingleRow);
                    if (reader.Read())
                    {
                        systemUserName = reader.GetString(0);
                        DateTime currentTimestamp = reader.GetDateTime(1);
                        // Positive when the local clock is ahead of the server; DateTime.Now is
                        // local time, so the server timestamp is assumed to be in the same zone.
                        timeSpan = DateTime.Now - currentTimestamp;
                    }
                    else
                    {
                        // Without a result row, the operating system user and a zero offset are
                        // used.
                        systemUserName = Environment.UserName;
                        timeSpan = TimeSpan.Zero;
                    }
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Dispose();
                    }
                }
            }

            return systemUserName;
        }

        public override void SetParameterDBType(DbParameter parameter, QueryDataTypes dataType)
        {
            SqlParameter sqlParam = parameter as SqlParameter;
            if (sqlParam != null && dataType == QueryDataTypes.TIMESTAMP)
            {
                sqlParam.SqlDbType = SqlDbType.Timestamp;
            }
            else
            {
                // Unlike the SqlCe provider, the mapped DbType is applied unchanged, including
                // Object and fixed-length ANSI string types.
                parameter.DbType = Query.QueryFormation.QueryBuilder.GetDbType(dataType);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the database server allows batch actualize
        /// </summary>
        /// <remarks>Always yes for SQL Server</remarks>
        public override bool AllowBatchActualize
        {
            get { return true; }
        }
    }
}
