using System;
using System.Data;
using System.Data.SqlClient;

using Velroren.Production.Ofm.Data;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// SAP HANA DBFactory implementation class.
    /// </summary>
    public class DBFactoryHana : DBFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DBFactoryHana()
        {}

        /// <summary>
        /// Only the four keys below are mapped, matched case-insensitively; any other key is
        /// ignored and "initial catalog" becomes the current schema.
        /// </summary>
        public static string GetConnectStringFromParts(System.Collections.Generic.Dictionary<string, string> cnDict)
        {
            Sap.Data.Hana.HanaConnectionStringBuilder cn = new Sap.Data.Hana.HanaConnectionStringBuilder();

            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in cnDict)
            {
                // all lower cases
                switch (kvp.Key.ToLower())
                {
                    case "data source":
                        cn.Server = kvp.Value;
                        break;
                    case "initial catalog":
                        cn.CurrentSchema = kvp.Value;
                        break;
                    case "user id":
                        cn.UserName = kvp.Value;
                        break;
                    case "password":
                        cn.Password = kvp.Value;
                        break;
                }
            }
            return cn.ConnectionString;
        }

        private static object thisLock = new Object();

        #region Implementation

        /// <summary>
        /// Create a Hana.HanaConnection object.
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection()
        {
            return new Sap.Data.Hana.HanaConnection();
        }
        /// <summary>
        /// Create a Hana.HanaConnection object.
        /// </summary>
        /// <param name="strCn"> Connection string</param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn)
        {
            return new Sap.Data.Hana.HanaConnection(strCn);
        }
        /// <summary>
        /// Create a Hana.HanaCommand object.
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand()
        {
            return new Sap.Data.Hana.HanaCommand();
        }
        /// <summary>
        /// Create a Hana.HanaCommand object.
        /// </summary>
        /// <param name="cmdText">cmdText</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText)
        {
            return new Sap.Data.Hana.HanaCommand(cmdText);
        }
        /// <summary>
        /// Create a Hana.HanaCommand object.
        /// </summary>
        /// <param name="cmdText">sql cmd string</param>
        /// <param name="connection">IDbConnection</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection)
        {
            return new Sap.Data.Hana.HanaCommand(cmdText, (Sap.Data.Hana.HanaConnection)connection);
        }
        /// <summary>
        /// Create a Hana.HanaCommand object.
        /// </summary>
        /// <param name="cmdText">sql cmd string</param>
        /// <param name="connection">IDbConnection</param>
        /// <param name="transaction"> Transaction</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            // The transaction argument is assigned to the command.
            IDbCommand cmd = new Sap.Data.Hana.HanaCommand(cmdText, (Sap.Data.Hana.HanaConnection)connection);
            cmd.Transaction = transaction;
            return cmd;
        }
        /// <summary>
        /// Create a Hana.HanaDataAdapter 
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter()
        {
            return new Sap.Data.Hana.HanaDataAdapter();
        }
        /// <summary>
        /// Create a Hana.HanaDataAdapter 
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand)
        {
            return new Sap.Data.Hana.HanaDataAdapter((Sap.Data.Hana.HanaCommand)selectCommand);
        }
        /// <summary>
        /// Create a Hana.HanaDataAdapter 
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString)
        {
            return new Sap.Data.Hana.HanaDataAdapter(selectCommandText, selectConnectionString);
        }
        /// <summary>
        /// Create a Hana.HanaDataAdapter 
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection)
        {
            return new Sap.Data.Hana.HanaDataAdapter(selectCommandText, (Sap.Data.Hana.HanaConnection)selectConnection);
        }
        /// <summary>
        /// Fill a data table using a Hana.HanaDataAdapter
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((Sap.Data.Hana.HanaDataAdapter)iDbDataAdapter).Fill(dataTable);
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>
        /// <param name="dbParmsCollection">dataParameterCollection</param>
        /// <param name="paramName">parameter name</param>
        /// <param name="dbType">Sql data type</param>
        /// <returns></returns>
        public override IDbDataParameter AddParameter(IDataParameterCollection dbParmsCollection, string paramName, SqlDbType dbType)
        {
            // The SqlDbType is mapped first, so an unmapped type throws before the parameter is
            // added.
            return AdjustDecimal(((Sap.Data.Hana.HanaParameterCollection)dbParmsCollection).Add(paramName, SqlTypeToHanaDbType(dbType)));
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter()
        {
            return new Sap.Data.Hana.HanaParameter();
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, object value)
        {
            return new Sap.Data.Hana.HanaParameter(paramName, value);
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="dbType">Sql data type</param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType)
        {
            return AdjustDecimal(new Sap.Data.Hana.HanaParameter(paramName, SqlTypeToHanaDbType(dbType)));
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size)
        {
            return AdjustDecimal(new Sap.Data.Hana.HanaParameter(paramName, SqlTypeToHanaDbType(dbType), size));
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName)
        {
            return AdjustDecimal(new Sap.Data.Hana.HanaParameter(paramName, SqlTypeToHanaDbType(dbType), size, sourceColumnName));
        }
        /// <summary>
        /// Create a Hana.HanaParameter
        /// </summary>        
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, ParameterDirection paramDirection, bool isNullable, byte precision, byte scale, string sourceColumnName, DataRowVersion dataRowVersion, object value)
        {
            return AdjustDecimal(new Sap.Data.Hana.HanaParameter(paramName, SqlTypeToHanaDbType(dbType), size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value));
        }
        /// <summary>
        /// Set a parameter type in a parameter collection
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((Sap.Data.Hana.HanaParameterCollection)dbParmsCollection)[paramIndex].HanaDbType = SqlTypeToHanaDbType(dbType);
            AdjustDecimal(((Sap.Data.Hana.HanaParameterCollection)dbParmsCollection)[paramIndex]);
            return;
        }
        /// <summary>
        /// Create a parameter placeholder that binds with the provider internal name
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {
            // HANA binds positionally, so paramNo is ignored and every marker becomes a plain "?".
            return ParameterPrependStr;
        }
        /// <summary>
        /// Parameter prepended string 
        /// </summary>
        public override string ParameterPrependStr
        {
            get
            {
                return "?";
            }
        }

        /// <summary>
        /// Decimal parameter hook; the parameter is returned unchanged.
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private Sap.Data.Hana.HanaParameter AdjustDecimal(Sap.Data.Hana.HanaParameter param)
        {
            return param;
        }
        /// <summary>
        /// Convert SqlDbType to HanaDbType
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public Sap.Data.Hana.HanaDbType SqlTypeToHanaDbType(SqlDbType dbType)
        {
            // The NVarChar initial value is never returned as-is; every case assigns and the
            // default throws.
            Sap.Data.Hana.HanaDbType hanaDbType = Sap.Data.Hana.HanaDbType.NVarChar;
            switch (dbType)
            {
                case SqlDbType.Decimal:
                    hanaDbType = Sap.Data.Hana.HanaDbType.Decimal;
                    break;
                case SqlDbType.VarChar:
                    hanaDbType = Sap.Data.Hana.HanaDbType.NVarChar;
                    break;
                case SqlDbType.DateTime:
                    // DateTime and DateTime2 both map to HANA TimeStamp.
                    hanaDbType = Sap.Data.Hana.HanaDbType.TimeStamp;
                    break;
                case SqlDbType.DateTime2:
                    hanaDbType = Sap.Data.Hana.HanaDbType.TimeStamp;
                    break;
                case SqlDbType.UniqueIdentifier:
                    // UniqueIdentifier values are sent as text, not binary.
                    hanaDbType = Sap.Data.Hana.HanaDbType.NVarChar;
                    break;
                case SqlDbType.BigInt:
                    hanaDbType = Sap.Data.Hana.HanaDbType.BigInt;
                    break;
                case SqlDbType.Binary:
                    hanaDbType = Sap.Data.Hana.HanaDbType.Binary;
                    break;
                case SqlDbType.Float:
                    hanaDbType = Sap.Data.Hana.HanaDbType.Double;
                    break;
                case SqlDbType.Image:
                    hanaDbType = Sap.Data.Hana.HanaDbType.Binary;
                    break;
                case SqlDbType.Int:
                    hanaDbType = Sap.Data.Hana.HanaDbType.Integer;
                    break;
                case SqlDbType.NVarChar:
                    hanaDbType = Sap.Data.Hana.HanaDbType.NVarChar;
                    break;
                case SqlDbType.Char:
                    hanaDbType = Sap.Data.Hana.HanaDbType.NVarChar;
                    break;
                case SqlDbType.Real:
                    hanaDbType = Sap.Data.Hana.HanaDbType.Double;
                    break;
                default:
                    // Types such as NChar, Bit, SmallInt or Text are not mapped and throw here.
                    throw new Exception("Unknown dbTypeConvertion - SqlDbType -> HanaDbType");
            }
            return hanaDbType;
        }
        #endregion
    }
}
