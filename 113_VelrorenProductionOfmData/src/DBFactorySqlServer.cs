using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Collections.Generic;
using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Subclass of the DBFactory to implement the Factory components required
    /// for SQL Server
    /// </summary>
    public class DBFactorySqlServer : DBFactory
    {
        /// <summary>
        /// DBFactorySqlServer constructor
        /// </summary>
        public DBFactorySqlServer()
            : base() { }

        /// <summary>
        /// Copies only data source, initial catalog, user id and password, case-insensitively; any
        /// other key is ignored. With no password or user id given, the builder leaves those keys
        /// unset.
        /// </summary>
        public static string GetConnectStringFromParts(SerializableDictionary<string, string> cnDict)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();

            foreach (KeyValuePair<string, string> pair in cnDict)
            {
                switch (pair.Key.ToLower())
                {
                    case "data source":
                        sb.DataSource = pair.Value;
                        break;
                    case "initial catalog":
                        sb.InitialCatalog = pair.Value;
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
        /// Rewrites only InitialCatalog and leaves every other setting in the string as it was; a
        /// malformed connectString throws from the builder.
        /// </summary>
        public static string ReplaceDatabase(string connectString, string newDatabaseName)
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectString);
            sb.InitialCatalog = newDatabaseName;
            return sb.ConnectionString;
        }

        /// <summary>
        /// Enumerates SQL Server instances visible on the network through SqlDataSourceEnumerator;
        /// this can be slow, and instances hidden from discovery do not appear.
        /// </summary>
        public static DataTable GetServerList()
        {
           return SqlDataSourceEnumerator.Instance.GetDataSources();
        }

        /// <summary>
        /// Create SQL Connection
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection() { return new SqlConnection(); }

        /// <summary>
        /// Create SQL Connection
        /// </summary>
        /// <param name="strCn"></param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn) 
        {
            // MARS is always appended so several readers can be open on one connection. If the
            // caller's string already sets it, the value given last takes effect.
            strCn += ";MultipleActiveResultSets=True";
            return new SqlConnection(strCn); 
        }

        /// <summary>
        /// Create SqlCommand
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand() { return new SqlCommand() { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create SqlCommand
        /// </summary>
        /// <param name="cmdText"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText) { return new SqlCommand(cmdText) { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create SqlCommand
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection) { return new SqlCommand(cmdText, (SqlConnection)connection) { CommandTimeout = 2000 }; }

        /// <summary>
        /// Create SqlCommand
        /// </summary>
        /// <param name="cmdText"></param>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // The casts require SqlClient objects; a null transaction is allowed by SqlCommand.
            return new SqlCommand(cmdText, (SqlConnection)connection, (SqlTransaction)transaction) { CommandTimeout = 2000 };
        }

        /// <summary>
        /// Create SqlDataAdapter
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter() { return new SqlDataAdapter(); }

        /// <summary>
        /// Create SqlDataAdapter
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand) { return new SqlDataAdapter((SqlCommand)selectCommand); }

        /// <summary>
        /// Create SqlDataAdapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString) { return new SqlDataAdapter(selectCommandText, selectConnectionString); }

        /// <summary>
        /// Create SqlDataAdapter
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection) { return new SqlDataAdapter(selectCommandText, (SqlConnection)selectConnection); }

        /// <summary>
        /// Fill the data table
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((SqlDataAdapter)iDbDataAdapter).Fill(dataTable);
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
            // SqlDbType is native to SqlClient, so no conversion is needed and no type is rejected
            // here.
            return ((SqlParameterCollection)dbParmsCollection).Add(paramName, dbType);
        }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter() { return new SqlParameter(); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, Object value) { return new SqlParameter(paramName, value); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType) { return new SqlParameter(paramName, dbType); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size) { return new SqlParameter(paramName, dbType, size); }

        /// <summary>
        /// Create a new database parameter and return the interface
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName) { return new SqlParameter(paramName, dbType, size, sourceColumnName); }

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
            return new SqlParameter(paramName, dbType, size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value);
        }

        /// <summary>
        /// Set the type for the specified parameter in the collection
        /// </summary>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        /// <param name="dbType"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((SqlParameterCollection)dbParmsCollection)[paramIndex].SqlDbType = dbType;
        }

        /// <summary>
        /// Create a parameter place holder as used in the SQL
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {

            // Named placeholders, e.g. paramNo 5 gives "@v5"; these must match the parameter names
            // added to the command.
            return ParameterPrependStr + paramNo.ToString();
        }

        /// <summary>
        /// Class Property to handle the parameter pre-pend string
        /// </summary>
        public override string ParameterPrependStr
        {
            get
            {
                return "@v";
            }
        }
    }
}
