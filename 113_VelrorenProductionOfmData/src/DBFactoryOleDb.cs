using System;
using System.Data;
using System.Data.OleDb;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Subclass of the DBFactory to implement the Factory components required
    /// for OleDB based DB
    /// </summary>
    internal class DBFactoryOleDb : DBFactory
    {

        /// <summary>
        /// DBFactoryOleDb constructor
        /// </summary>
        public DBFactoryOleDb()
            : base() { }

        /// <summary>
        /// Create OleDB Connection
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection() { return new OleDbConnection(); }

        /// <summary>
        /// Create OleDB Connection
        /// </summary>
        /// <param name="strCn"></param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn) { return new OleDbConnection(strCn); }

        /// <summary>
        /// Create OleDb Command
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand() { return new OleDbCommand() { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create OleDb Command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText) { return new OleDbCommand(cmdText) { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create OleDb Command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection) { return new OleDbCommand(cmdText, (OleDbConnection)connection) { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create OleDb Command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // Same cast rules and 2000-second timeout as the other providers; the transaction must
            // be an OleDbTransaction or null.
            return new OleDbCommand(cmdText, (OleDbConnection)connection, (OleDbTransaction)transaction) { CommandTimeout = 2000 };
        }

        /// <summary>
        /// Create OleDb DataAdapter
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter() { return new OleDbDataAdapter(); }

        /// <summary>
        /// Create OleDb DataAdapter
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand) { return new OleDbDataAdapter((OleDbCommand)selectCommand); }

        /// <summary>
        /// Create OleDb DataAdapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString) { return new OleDbDataAdapter(selectCommandText, selectConnectionString); }

        /// <summary>
        /// Create OleDb DataAdapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection) { return new OleDbDataAdapter(selectCommandText, (OleDbConnection)selectConnection); }

        /// <summary>
        /// Fill the data table
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((OleDbDataAdapter)iDbDataAdapter).Fill(dataTable);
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
            // Conversion happens before Add, so an unsupported SqlDbType throws and leaves the
            // collection unchanged.
            return ((OleDbParameterCollection)dbParmsCollection).Add(paramName, SqlTypeToOleDbType(dbType));
        }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter() { return new OleDbParameter(); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, Object value) { return new OleDbParameter(paramName, value); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType) { return new OleDbParameter(paramName, SqlTypeToOleDbType(dbType)); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size) { return new OleDbParameter(paramName, SqlTypeToOleDbType(dbType), size); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName) { return new OleDbParameter(paramName, SqlTypeToOleDbType(dbType), size, sourceColumnName); }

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
            // All arguments except the type are passed straight through; only dbType is translated
            // to an OleDbType.
            return new OleDbParameter(paramName, SqlTypeToOleDbType(dbType), size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value);
        }

        /// <summary>
        /// Create a parameter place holder as used in the SQL
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {
            // Builds a named placeholder from the prefix and the number, e.g. paramNo 3 gives
            // "@v3".
            return ParameterPrependStr + paramNo.ToString();
        }

        /// <summary>
        /// Set the type for the specified parameter in the collection
        /// </summary>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        /// <param name="dbType"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((OleDbParameterCollection)dbParmsCollection)[paramIndex].OleDbType = SqlTypeToOleDbType(dbType);
        }

        /// <summary>
        /// Class Property to handle the parameter pre-pend string
        /// </summary>
        public override string ParameterPrependStr
        {
            get
            {
                // Same "@v" prefix as SQL Server, so SQL text built with these placeholders reads
                // the same for both providers.
                return "@v";
            }
        }

        /// <summary>
        /// Convert from SqlDbType to OleDbType
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        private OleDbType SqlTypeToOleDbType(SqlDbType dbType)
        {
            // Overwritten by every case; unlisted types throw instead of falling back to VarChar.
            OleDbType oleDbType = OleDbType.VarChar;
            switch (dbType)
            {
                // Only the types listed below are accepted. Unlike the ODBC and Oracle mappings
                // there is no NVarChar or Char case, so those throw here.
                case SqlDbType.Decimal:
                    oleDbType = OleDbType.Decimal;
                    break;
                case SqlDbType.VarChar:
                    oleDbType = OleDbType.VarChar;
                    break;
                // Both DateTime and DateTime2 map to OleDbType.Date.
                case SqlDbType.DateTime:
                    oleDbType = OleDbType.Date;
                    break;
                case SqlDbType.DateTime2:
                    oleDbType = OleDbType.Date;
                    break;
                case SqlDbType.UniqueIdentifier:
                    oleDbType = OleDbType.Guid;
                    break;
                case SqlDbType.BigInt:
                    oleDbType = OleDbType.BigInt;
                    break;
                case SqlDbType.Binary:
                    oleDbType = OleDbType.Binary;
                    break;
                case SqlDbType.Float:
                    oleDbType = OleDbType.Double;
                    break;
                // Image becomes LongVarBinary for large binary values, while Binary stays fixed
                // Binary.
                case SqlDbType.Image:
                    oleDbType = OleDbType.LongVarBinary;
                    break;
                case SqlDbType.Int:
                    oleDbType = OleDbType.Numeric;
                    break;
                // Real (4-byte float) maps to Single, keeping the same width; Float maps to
                // Double.
                case SqlDbType.Real:
                    oleDbType = OleDbType.Single;
                    break;
                default:
                    throw new Exception("Unknown dbTypeConvertion - SqlDbType -> OleDbType");
            }

            return oleDbType;
        }
    }
}
