using System;
using System.Data;
using System.Data.Odbc;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Subclass of the DBFactory to implement the Factory components required
    /// for ODBC based DB
    /// </summary>
    internal class DBFactoryOdbc : DBFactory
    {

        /// <summary>
        /// DBFactoryOdbc constructor
        /// </summary>
        public DBFactoryOdbc() : base()
        {
        }

        /// <summary>
        /// Create ODBC connection
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection() { return new OdbcConnection(); }

        /// <summary>
        /// Create ODBC connection
        /// </summary>
        /// <param name="strCn"></param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn) { return new OdbcConnection(strCn); }

        /// <summary>
        /// Create ODBC command
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand() { return new OdbcCommand() { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create ODBC command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText) { return new OdbcCommand(cmdText) { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create ODBC command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection) { return new OdbcCommand(cmdText, (OdbcConnection)connection) { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create ODBC command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // The casts require an OdbcConnection and an OdbcTransaction; passing another
            // provider's objects throws InvalidCastException. CommandTimeout is in seconds, so
            // 2000 allows a little over 33 minutes per command.
            return new OdbcCommand(cmdText, (OdbcConnection)connection, (OdbcTransaction)transaction) { CommandTimeout = 2000 };
        }

        /// <summary>
        /// Create ODBC Data Adapter
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter() { return new OdbcDataAdapter(); }

        /// <summary>
        /// Create ODBC data Adapter
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand) { return new OdbcDataAdapter((OdbcCommand)selectCommand); }

        /// <summary>
        /// Create ODBC data Adapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString) { return new OdbcDataAdapter(selectCommandText, selectConnectionString); }

        /// <summary>
        /// Create ODBC Data Adapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection) { return new OdbcDataAdapter(selectCommandText, (OdbcConnection)selectConnection); }
        
        /// <summary>
        /// Fill the data table using the specified adapter
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((OdbcDataAdapter)iDbDataAdapter).Fill(dataTable);
        }

        /// <summary>
        /// Add parameter to the parameter collection
        /// </summary>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public override IDbDataParameter AddParameter(IDataParameterCollection dbParmsCollection, string paramName, SqlDbType dbType)
        {
            // The SqlDbType is translated first, so any type the converter does not list throws
            // before the parameter is added to the collection.
            return ((OdbcParameterCollection)dbParmsCollection).Add(paramName, SqlTypeToOdbcType(dbType));
        }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter() { return new OdbcParameter(); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, Object value) { return new OdbcParameter(paramName, value); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType) { return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType)); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size) { return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType), size); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName) { return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType), size, sourceColumnName); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="paramDirection"></param>
        /// <param name="isNullable"></param>
        /// <param name="precision"></param>
        /// <param name="scale"></param>
        /// <param name="sourceColumnName"></param>
        /// <param name="dataRowVersion"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, ParameterDirection paramDirection, bool isNullable, System.Byte precision, System.Byte scale, string sourceColumnName, DataRowVersion dataRowVersion, Object value)
        {
            // Precision and scale are passed through unchanged; they only matter for Decimal,
            // which maps to OdbcType.Decimal.
            return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType), size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value);
        }

        /// <summary>
        /// Create a parameter place holder as used in the SQL
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {
            // ODBC binds parameters by position, so paramNo is ignored and every placeholder is
            // the same "?". Parameters must therefore be added in the same order the placeholders
            // appear in the SQL.
            return "?";
        }

        /// <summary>
        /// Set the type for the specified parameter in the collection
        /// </summary>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        /// <param name="dbType"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((OdbcParameterCollection)dbParmsCollection)[paramIndex].OdbcType = SqlTypeToOdbcType(dbType);
        }
        
        /// <summary>
        /// Class Property to handle the parameter pre-pend string
        /// ODBC uses positional "?" place holders, so an empty string is returned.
        /// This property is kept to maintain a common template
        /// where this string is used to create the parameter place holder for different
        /// DB types.
        /// </summary>
        public override string ParameterPrependStr
        {
            // Empty because placeholders carry no name; CreateParameterPlaceholder here returns
            // "?" without using this prefix.
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Convert from SqlDbType to OdbcType
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        private OdbcType SqlTypeToOdbcType(SqlDbType dbType)
        {
            // The initial value is always overwritten or the default case throws, so VarChar is
            // never returned by fallthrough.
            OdbcType odbcType = OdbcType.VarChar;
            switch (dbType)
            {
                // Each case below maps a SqlDbType to the nearest OdbcType; only the listed types
                // are accepted, and Char, Bit, SmallInt and the rest throw.
                case SqlDbType.Decimal:
                    odbcType = OdbcType.Decimal;
                    break;
                case SqlDbType.VarChar:
                    odbcType = OdbcType.VarChar;
                    break;
                case SqlDbType.DateTime:
                    odbcType = OdbcType.DateTime;
                    break;
                // DateTime2 collapses onto DateTime, so precision beyond what OdbcType.DateTime
                // carries is lost on binding.
                case SqlDbType.DateTime2:
                    odbcType = OdbcType.DateTime;
                    break;
                // UniqueIdentifier is bound as the provider's GUID type, so callers supply a
                // Guid value.
                case SqlDbType.UniqueIdentifier:
                    odbcType = OdbcType.UniqueIdentifier;
                    break;
                case SqlDbType.BigInt:
                    odbcType = OdbcType.BigInt;
                    break;
                case SqlDbType.Binary:
                    odbcType = OdbcType.Binary;
                    break;
                case SqlDbType.Float:
                    odbcType = OdbcType.Double;
                    break;
                case SqlDbType.Image:
                    odbcType = OdbcType.Image;
                    break;
                // Int is sent as Numeric rather than OdbcType.Int, which matches the OleDb mapping
                // and lets drivers without a native int accept it.
                case SqlDbType.Int:
                    odbcType = OdbcType.Numeric;
                    break;
                case SqlDbType.NVarChar:
                    odbcType = OdbcType.NVarChar;
                    break;
                case SqlDbType.Real:
                    odbcType = OdbcType.Real;
                    break;
                // Any unlisted SqlDbType, including Char, ends here with a general Exception
                // rather than a default type.
                default:
                    throw new Exception("Unknown dbTypeConvertion - SqlDbType -> OdbcType");
            }

            return odbcType;
        }

    }
}
