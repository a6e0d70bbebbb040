using System;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;

using Velroren.Production.Ofm.Data.Config;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// HANA over ODBC DBFactory implementation class.
    /// </summary>
    internal class DBFactoryHanaOdbc : DBFactory
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DBFactoryHanaOdbc() { }

        #endregion //Constructors

        #region Methods and Properties

        #region Public virtual methods and Properties

        /// <summary>
        /// Create a Odbc.OdbcConnection object.
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection()
        {
            return new OdbcConnection();
        }
        /// <summary>
        /// Create a Odbc.OdbcConnection object.
        /// </summary>
        /// <param name="strCn"> Connection string</param>
        /// <returns></returns>
        public override IDbConnection CreateConnection(string strCn)
        {
            return new OdbcConnection(strCn);
        }
        /// <summary>
        /// Create a Odbc.OdbcCommand object.
        /// </summary>
        /// <returns></returns>
        public override IDbCommand CreateCommand()
        {
            return new OdbcCommand();
        }
        /// <summary>
        /// Create a Odbc.OdbcCommand object.
        /// </summary>
        /// <param name="cmdText">cmdText</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText)
        {
            return new OdbcCommand(cmdText);
        }
        /// <summary>
        /// Create a Odbc.OdbcCommand object.
        /// </summary>
        /// <param name="cmdText">sql cmd string</param>
        /// <param name="connection">IDbConnection</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection)
        {
            return new OdbcCommand(cmdText, (OdbcConnection)connection);
        }
        /// <summary>
        /// Create a Odbc.OdbcCommand object.
        /// </summary>
        /// <param name="cmdText">sql cmd string</param>
        /// <param name="connection">IDbConnection</param>
        /// <param name="transaction"> Transaction</param>
        /// <returns></returns>
        public override IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction)
        {
            return new OdbcCommand(cmdText, (OdbcConnection)connection, (OdbcTransaction) transaction);
        }
        /// <summary>
        /// Create a Odbc.OdbcDataAdapter 
        /// </summary>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter()
        {
            return new OdbcDataAdapter();
        }
        /// <summary>
        /// Create a Odbc.OdbcDataAdapter 
        /// </summary>
        /// <param name="selectCommand"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand)
        {
            return new OdbcDataAdapter((OdbcCommand)selectCommand);
        }
        /// <summary>
        /// Create a Odbc.OdbcDataAdapter 
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnectionString"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString)
        {
            return new OdbcDataAdapter(selectCommandText, selectConnectionString);
        }
        /// <summary>
        /// Create a Odbc.OdbcDataAdapter 
        /// </summary>
        /// <param name="selectCommandText"></param>
        /// <param name="selectConnection"></param>
        /// <returns></returns>
        public override IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection)
        {
            return new OdbcDataAdapter(selectCommandText, (OdbcConnection)selectConnection);
        }
        /// <summary>
        /// Fill a data table using a Odbc.OdbcDataAdapter
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="iDbDataAdapter"></param>
        public override void FillDataTable(DataTable dataTable, object iDbDataAdapter)
        {
            ((OdbcDataAdapter)iDbDataAdapter).Fill(dataTable);
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>
        /// <param name="dbParmsCollection">dataParameterCollection</param>
        /// <param name="paramName">parameter name</param>
        /// <param name="dbType">Sql data type</param>
        /// <returns></returns>
        public override IDbDataParameter AddParameter(IDataParameterCollection dbParmsCollection, string paramName, SqlDbType dbType)
        {
            return ((OdbcParameterCollection)dbParmsCollection).Add(paramName, SqlTypeToOdbcType(dbType));
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter()
        {
            return new OdbcParameter();
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, object value)
        {
            return new OdbcParameter(paramName, value);
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>
        /// <param name="paramName">parameter name</param>
        /// <param name="dbType">Sql data type</param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType)
        {
            return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType));
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size)
        {
            return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType), size);
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>
        /// <param name="paramName"></param>
        /// <param name="dbType"></param>
        /// <param name="size"></param>
        /// <param name="sourceColumnName"></param>
        /// <returns></returns>
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName)
        {
            return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType), size, sourceColumnName);
        }
        /// <summary>
        /// Create a Odbc.OdbcParameter
        /// </summary>        
        public override IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, ParameterDirection paramDirection, bool isNullable, byte precision, byte scale, string sourceColumnName, DataRowVersion dataRowVersion, object value)
        {
            return new OdbcParameter(paramName, SqlTypeToOdbcType(dbType), size, paramDirection, isNullable, precision, scale, sourceColumnName, dataRowVersion, value);
        }
        /// <summary>
        /// Create a parameter placeholder that binds with the provider internal name
        /// </summary>
        /// <param name="paramNo"></param>
        /// <returns></returns>
        public override string CreateParameterPlaceholder(int paramNo)
        {
            // ODBC binds by position, so each marker stays "?" whatever paramNo is.
            return "?";
        }
        /// <summary>
        /// Set a parameter type in a parameter collection
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbParmsCollection"></param>
        /// <param name="paramIndex"></param>
        public override void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType)
        {
            ((OdbcParameterCollection)dbParmsCollection)[paramIndex].OdbcType = SqlTypeToOdbcType(dbType);
        }
        /// <summary>
        /// Parameter prepended string 
        /// </summary>
        public override string ParameterPrependStr
        {
            get
            {
                // This prefix is not used by CreateParameterPlaceholder in this class, which
                // always returns "?".
                return "p";
            }
        }

        #endregion //Public virtual methods

        #region Public methods

        #region Public non-virtual methods
        #region Utility code: to be used by other methods.
        /// <summary>
        /// Convert SqlDbType to OdbcType
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        private OdbcType SqlTypeToOdbcType(SqlDbType dbType)
        {
            // The VarChar initial value is never returned; every case assigns and the default
            // throws.
            OdbcType odbcType = OdbcType.VarChar;
            switch (dbType)
            {
                case SqlDbType.Decimal:
                    odbcType = OdbcType.Decimal;
                    break;
                case SqlDbType.VarChar:
                    // VarChar is widened to NVarChar so character data is sent as Unicode.
                    odbcType = OdbcType.NVarChar;
                    break;
                // Char and NChar share the NChar mapping, unlike the HANA factory where Char
                // becomes NVarChar.
                case SqlDbType.Char:
                case SqlDbType.NChar:
                    odbcType = OdbcType.NChar;
                    break;
                case SqlDbType.DateTime:
                    odbcType = OdbcType.DateTime;
                    break;
                case SqlDbType.DateTime2:
                    odbcType = OdbcType.DateTime;
                    break;
                case SqlDbType.UniqueIdentifier:
                    // UniqueIdentifier is sent as VarBinary here, whereas the HANA factory sends
                    // it as NVarChar.
                    odbcType = OdbcType.VarBinary;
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
                case SqlDbType.Int:
                    // Int is bound as Numeric rather than an integer ODBC type.
                    odbcType = OdbcType.Numeric;
                    break;
                case SqlDbType.NVarChar:
                    odbcType = OdbcType.NVarChar;
                    break;
                case SqlDbType.Real:
                    odbcType = OdbcType.Real;
                    break;
                default:
                    // The exception text includes the unmapped SqlDbType, e.g. "... OdbcType for
                    // Bit".
                    throw new Exception(String.Format("Unknown dbTypeConvertion - SqlDbType -> OdbcType for {0}",dbType));
            }
            return odbcType;
        }
        #endregion //Utility code: to be used by other methods.
        #endregion //Public non-virtual methods

        #endregion //Public methods

        #endregion //Methods and Properties
    }
}
