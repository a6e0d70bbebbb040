using System;
using System.Data.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    /// <summary>
    /// Flat File Data source where persistent flat file uses flat file streams transparently
    /// </summary>
    internal class FlatFileDataSourceServiceProvider : AbstractDataSourceServiceProvider
    {
        /// <summary>
        /// The DurableId and field name are ignored; the stream depends only on the two data types.
        /// </summary>
        public override AbstractBulkStream GetBulkStream(DurableId droid, string fieldName, ApplicationBulkDataType applicationDataType, ApplicationBulkDataType persistentDataType)
        {
            return new FlatFileBulkStream(applicationDataType, persistentDataType);
        }

        /// <summary>
        /// Return the command to set the lock timeout in the specific database
        /// </summary>
        /// <param name="lockTimeout">the timeout, use null if you want to unlock immediately, use a negative value if you want to wait indefinitely</param>
        /// <returns>command to set the lock timeout in the specific database</returns>
        /// <remarks>No lock timeout available for this data source</remarks>
        public override DbCommand GetSetLockTimeoutCommand(TimeSpan? lockTimeout)
        {
            // Callers must accept a null command and skip setting a lock timeout.
            return null;
        }

        public override string GenerateParameterName(string parameterBaseName)
        {
            // This provider has no parameter naming, so callers get null instead of a name.
            return null;
        }

        public override string GetStoredProcParameterName(string parameterName)
        {
            return null;
        }

        /// <summary>
        /// No row-limited query can be built here; null is returned whatever top value is given.
        /// </summary>
        public override ISelectQuery AddTopToQuery(IAttributeExpression attrExpression, IConditional condition, ISimpleTableReference[] allTableReferences, int top, IOrderSpecification[] orderSpecifications)
        {
            return null;
        }

        public override string GetSystemUserDateTime(out TimeSpan timeSpan, AbstractDataSourceConnection dataSrcConn)
        {
            // There is no server clock to compare with, so the offset is always zero.
            timeSpan = new TimeSpan();
            // The connection argument is unused; the name comes from the operating system account
            // of the process.
            return Environment.UserName;
        }

        /// <summary>
        /// Intentionally leaves the parameter type unchanged.
        /// </summary>
        public override void SetParameterDBType(DbParameter parameter, QueryDataTypes dataType)
        {
        }

        public override TransactionErrorTypes AnalyzeDBException(DbException exception)
        {
            // There is no database behind a flat file, so no error can be told apart.
            return TransactionErrorTypes.Unknown;
        }
    }
}
