using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using Oracle.ManagedDataAccess.Client;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Class to implement Oracle connection
    /// </summary>
    public class DBFactoryOracle : DBFactory
    {
        /// <summary>
        /// -1 marks "not yet set"; the FetchSize getter replaces it on first use.
        /// </summary>
        static private int fetchSize = -1;
        /// <summary>
        /// Shared lock object guarding the first assignment of fetchSize.
        /// </summary>
        static private object thisLock = new object();

        /// <summary>
        /// DBFactoryOracle constructor
        /// </summary>
        public DBFactoryOracle() : base() { }

        /// <summary>
        /// Builds an Oracle connection string from only the data source, user id and password
        /// entries; key matching ignores case, and any other keys are silently dropped. An empty
        /// dictionary yields an empty connection string.
        /// </summary>
        public static string GetConnectStringFromParts(Dictionary<string, string> cnDict)
        {
            OracleConnectionStringBuilder sb = new OracleConnectionStringBuilder();

            foreach (KeyValuePair<string, string> pair in cnDict)
            {
                switch (pair.Key.ToLower())
                {
                    case "data source":
                        sb.DataSource = pair.Value;
                        break;
                    case "user id":
                        sb.UserID = pair.Value;
                        break;
                    case "password":
                        sb.Password = pair.Value;
                        break;
                }
            }
            return sb.ConnectionString;
        }

        /// <summary>
        /// Create Oracle Connection
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection() { return new OracleConnection(); }

        /// <summary>
        /// Create Oracle Connection
        /// </summary>
        /// <param name="strCn"></param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn) 
        {
            // Appends Promotable Transaction=local to every connection string passed in. If strCn
            // already ends with a semicolon, the result contains an empty ";;" segment.
            strCn += ";Promotable Transaction=local";
            return new OracleConnection(strCn); 
        }

        /// <summary>
        /// Lazily initialised batch size applied to every Oracle command the factory creates.
        /// </summary>
        static private int FetchSize
        {
            get
            {
                // The check is outside the lock, so several threads may assign the value; this is
                // harmless because each writes the same 1000.
                if (fetchSize == -1)
                {
                    lock (thisLock)
                    {
                        fetchSize = 1000;
                    }
                }
                return fetchSize;
            }
        }

        /// <summary>
        /// Create Oracle Command
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand() { return new OracleCommand() { FetchSize = FetchSize }; }

        /// <summary>
        /// Create Oracle Command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText) { return new OracleCommand(cmdText) {FetchSize = FetchSize }; }

        /// <summary>
        /// Create Oracle Command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection) { return new OracleCommand(cmdText, (OracleConnection)connection) { FetchSize = FetchSize }; }

        /// <summary>
        /// Create Oracle Command
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // The transaction argument is not passed to the command; the Oracle command is created
            // with only text and connection.
            return new OracleCommand(cmdText, (OracleConnection)connection) { FetchSize = FetchSize };
        }

        /// <summary>
        /// Create Oracle DataAdapter
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter() { return new OracleDataAdapter(); }

        /// <summary>
        /// Create Oracle DataAdapter
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand) { return new OracleDataAdapter((OracleCommand)selectCommand); }

        /// <summary>
        /// Create Oracle DataAdapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString) { return new OracleDataAdapter(selectCommandText, selectConnectionString); }

        /// <summary>
        /// Create Oracle DataAdapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection) { return new OracleDataAdapter(selectCommandText, (OracleConnection)selectConnection); }

        /// <summary>
        /// Fill the data table
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((OracleDataAdapter)iDbDataAdapter).Fill(dataTable);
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
            // Types are translated through SqlTypeToOracleDbType; unsupported types throw before
            // Add.
            return ((OracleParameterCollection)dbParmsCollection).Add(paramName, SqlTypeToOracleDbType(dbType));
        }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter() { return new OracleParameter(); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, Object value) { return new OracleParameter(paramName, value); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType) { return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType)); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size) { return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType), size); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName) { return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType), size, sourceColumnName); }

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
            return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType), size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value);
        }

        /// <summary>
        /// Set the type for the specified parameter in the collection
        /// </summary>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        /// <param name="dbType"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((OracleParameterCollection)dbParmsCollection)[paramIndex].OracleDbType = SqlTypeToOracleDbType(dbType);
        }

        /// <summary>
        /// Create a parameter place holder as used in the SQL
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {
            // Oracle binds by the ":" prefix, e.g. paramNo 2 gives ":v2".
            return ParameterPrependStr + paramNo.ToString();
        }

        /// <summary>
        /// Class Property to handle the parameter pre-pend string
        /// </summary>
        public override string ParameterPrependStr
        {
            get
            {
                // Oracle uses colon-prefixed bind variables, unlike the "@v" used for SQL Server
                // and OleDb.
                return ":v";
            }
        }

        /// <summary>
        /// Public so callers can translate types directly; this is the broadest of the mappings and
        /// the only one with a Char case.
        /// </summary>
        public OracleDbType SqlTypeToOracleDbType(SqlDbType dbType)
        {
            OracleDbType odType = OracleDbType.Varchar2;
            switch (dbType)
            {
                case SqlDbType.Decimal:
                    odType = OracleDbType.Decimal;
                    break;
                case SqlDbType.VarChar:
                    odType = OracleDbType.Varchar2;
                    break;
                case SqlDbType.DateTime:
                    odType = OracleDbType.Date;
                    break;
                // DateTime keeps Oracle DATE, which stores no fractional seconds, while DateTime2
                // uses TimeStamp to keep them.
                case SqlDbType.DateTime2:
                    odType = OracleDbType.TimeStamp;
                    break;
                // UniqueIdentifier is bound as Raw bytes; the value must be a byte array.
                case SqlDbType.UniqueIdentifier:
                    odType = OracleDbType.Raw;
                    break;
                case SqlDbType.BigInt:
                    odType = OracleDbType.Int64;
                    break;
                // Both Binary and Image map to LongRaw.
                case SqlDbType.Binary:
                    odType = OracleDbType.LongRaw;
                    break;
                case SqlDbType.Float:
                    odType = OracleDbType.Double;
                    break;
                case SqlDbType.Image:
                    odType = OracleDbType.LongRaw;
                    break;
                case SqlDbType.Int:
                    odType = OracleDbType.Int32;
                    break;
                case SqlDbType.NVarChar:
                    odType = OracleDbType.NVarchar2;
                    break;
                case SqlDbType.Char:
                    odType = OracleDbType.Char;
                    break;
                // Real widens to Double here, where the OleDb mapping uses Single.
                case SqlDbType.Real:
                    odType = OracleDbType.Double;
                    break;
                default:
                    throw new Exception("Unknown dbTypeConvertion - SqlDbType -> OracleDbType");
            }

            return odType;
        }
    }
}
