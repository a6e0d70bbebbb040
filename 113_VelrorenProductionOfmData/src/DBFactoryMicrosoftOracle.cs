using System;
using System.Data;
using System.Data.OracleClient;

using Velroren.Production.Ofm.Data.Config;
using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// DBFactory OracleDataAdapter implementation class usign OracleClient provider.
    /// </summary>
    public class DBFactoryMicrosoftOracle : DBFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DBFactoryMicrosoftOracle()
        { }
        #endregion //Constructors

        #region Methods and Properties

        #region Public virtual methods and Properties

        /// <summary>
        /// Build an OracleClient connection string from its named parts.
        /// </summary>
        /// <returns></returns>
        public static string GetConnectStringFromParts(SerializableDictionary<string, string> cnDict)
        {
            // Only data source, user id and password are mapped; other keys, including "initial
            // catalog", are dropped.
            OracleConnectionStringBuilder cn = new OracleConnectionStringBuilder();

            foreach (System.Collections.Generic.KeyValuePair<string,string> kvp in cnDict)
            {
                // all lower cases
                switch (kvp.Key.ToLower())
                {
                    case "data source":
                        cn.DataSource = kvp.Value;
                        break;
                    case "user id":
                        cn.UserID = kvp.Value;
                        break;
                    case "password":
                        cn.Password = kvp.Value;
                        break;
                }
            }
            return cn.ConnectionString;
        }

        /// <summary>
        /// Create a OracleClient.OracleConnection object.
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection()
        {
            return new OracleConnection();
        }
        /// <summary>
        /// Create a OracleClient.OracleConnection object.
        /// </summary>
        /// <param name="strCn"> Connection string</param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn)
        {
            // Enlist=false is appended to every supplied connection string, so these connections
            // do not join an ambient transaction; a null strCn becomes just ";Enlist=false".
            strCn += ";Enlist=false";
            return new OracleConnection(strCn);
        }
        /// <summary>
        /// Create a OracleClient.OracleCommand object.
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand()
        {
            return new OracleCommand();
        }
        /// <summary>
        /// Create a OracleClient.OracleCommand object.
        /// </summary>
        /// <param name="cmdText">cmdText</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText)
        {
            return new OracleCommand(cmdText);
        }
        /// <summary>
        /// Create a OracleClient.OracleCommand object.
        /// </summary>
        /// <param name="cmdText">sql cmd string</param>
        /// <param name="connection">IDbConnection</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection)
        {
            return new OracleCommand(cmdText, (OracleConnection)connection);
        }
        /// <summary>
        /// Create a OracleClient.OracleCommand object.
        /// </summary>
        /// <param name="cmdText">sql cmd string</param>
        /// <param name="connection">IDbConnection</param>
        /// <param name="transaction"> Transaction</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            return new OracleCommand(cmdText, (OracleConnection)connection, (OracleTransaction)transaction);
        }
        /// <summary>
        /// Create a OracleClient.OracleDataAdapter 
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter()
        {
            return new OracleDataAdapter();
        }
        /// <summary>
        /// Create a OracleClient.OracleDataAdapter 
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand)
        {
            return new OracleDataAdapter((OracleCommand)selectCommand);
        }
        /// <summary>
        /// Create a OracleClient.OracleDataAdapter 
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString)
        {
            return new OracleDataAdapter(selectCommandText, selectConnectionString);
        }
        /// <summary>
        /// Create a OracleClient.OracleDataAdapter 
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection)
        {
            return new OracleDataAdapter(selectCommandText, (OracleConnection)selectConnection);
        }
        /// <summary>
        /// Fill a data table using a OracleClient.OracleDataAdapter
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((OracleDataAdapter)iDbDataAdapter).Fill(dataTable);
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>
        /// <param name="dbParmsCollection">dataParameterCollection</param>
        /// <param name="paramName">parameter name</param>
        /// <param name="dbType">Sql data type</param>
        /// <returns></returns>
        public override IDbDataParameter AddParameter(IDataParameterCollection dbParmsCollection, string paramName, SqlDbType dbType)
        {
            return ((OracleParameterCollection)dbParmsCollection).Add(paramName, SqlTypeToOracleDbType(dbType));
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter()
        {
            return new OracleParameter();
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, object value)
        {
            return new OracleParameter(paramName, value);
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="dbType">Sql data type</param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType)
        {
            return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType));
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size)
        {
            return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType), size);
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName)
        {
            return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType), size, sourceColumnName);
        }
        /// <summary>
        /// Create a OracleClient.OracleParameter
        /// </summary>        
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, ParameterDirection paramDirection, bool isNullable, byte precision, byte scale, string sourceColumnName, DataRowVersion dataRowVersion, object value)
        {
            return new OracleParameter(paramName, SqlTypeToOracleDbType(dbType), size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value);
        }
        /// <summary>
        /// Set a parameter type in a parameter collection
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((OracleParameterCollection)dbParmsCollection)[paramIndex].OracleType = SqlTypeToOracleDbType(dbType);
        }
        /// <summary>
        /// Create a parameter placeholder that binds with the provider internal name
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {
            // Oracle binds by name, so each marker gets a numbered name, e.g. paramNo 2 gives
            // ":v2".
            return ParameterPrependStr + paramNo.ToString();
        }
        /// <summary>
        /// Parameter prepended string 
        /// </summary>
        public override string ParameterPrependStr
        {
            get
            {
                return ":v";
            }
        }

        #endregion //Public virtual methods

        #region Public methods

        #region Public non-virtual methods
        #region Utility code: to be used by other methods.
        /// <summary>
        /// Convert SqlDbType to OracleDbType
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        private OracleType SqlTypeToOracleDbType(SqlDbType dbType)
        {
            // The VarChar initial value is never returned; every case assigns and the default
            // throws.
            OracleType orType = OracleType.VarChar;
            switch (dbType)
            {
                case SqlDbType.Decimal:
                    // Decimal, BigInt, Float, Int and Real all map to Number, so the Oracle type
                    // carries no distinction between them.
                    orType = OracleType.Number;
                    break;
                case SqlDbType.VarChar:
                    orType = OracleType.VarChar;
                    break;
                case SqlDbType.DateTime:
                    orType = OracleType.DateTime;
                    break;
                case SqlDbType.UniqueIdentifier:
                    // UniqueIdentifier is bound as Raw, so values must be supplied as bytes.
                    orType = OracleType.Raw;
                    break;
                case SqlDbType.BigInt:
                    orType = OracleType.Number;
                    break;
                case SqlDbType.Binary:
                    orType = OracleType.LongRaw;
                    break;
                case SqlDbType.Float:
                    orType = OracleType.Number;
                    break;
                case SqlDbType.Image:
                    orType = OracleType.LongRaw;
                    break;
                case SqlDbType.Int:
                    orType = OracleType.Number;
                    break;
                case SqlDbType.NVarChar:
                    orType = OracleType.NVarChar;
                    break;
                case SqlDbType.Real:
                    orType = OracleType.Number;
                    break;
                default:
                    // DateTime2, Char and NChar are not mapped for Oracle and throw here, unlike
                    // the HANA and ODBC factories.
                    throw new Exception("Unknown dbTypeConvertion - SqlDbType -> OracleType");
            }
            return orType;
        }

        #endregion //Utility code
        #endregion //Public non-virtual methods
        #endregion //Public methods

        #endregion //Methods and Properties
    }
}
