/*
 * Keeps one process-wide registry of data sources and open readers and exposes it through static
 * entry points that take native string pointers. Those pointers pass through Module1.bkj and
 * get_ManagedStr before the call is forwarded to the single OFMManager instance. Each source is a
 * DatabaseInfo in dataSourceMap, keyed by application ID; its connection details are copied from a
 * native ConnectionInfo block at fixed byte offsets, and BuildConnectionString later turns them
 * into an OLE DB connection string chosen by driver type. Readers live in dataReaderMap under
 * small integer ids. Parameterized fetches for a source and table run in the order BeginFetch,
 * fill the parameter map, then EndFetch or CloseFetch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using ATL;
using Velroren.Production.Ofm.Data;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess.Types;
using Velroren.License;
using System.Diagnostics;

namespace OFMDataAccess
{
    public partial class OFMDataManager
    {
        #region Data Members
        /// <summary>
        /// The single shared instance that every static member goes through. The static members use
        /// it without a null check, so it must be assigned before any of them is called.
        /// </summary>
        public static OFMDataManager OFMManager = null;
        /// <summary>
        /// Gate checked by the wrapper methods, ConnectionExist, GetDBTables and
        /// GetConnectionString, which return false, -1, 0 or "" while it is false. The constructor
        /// clears it, so building any new instance closes the gate again for the whole process.
        /// </summary>
        private static bool bStarted = false;

        /// <summary>
        /// ReadTableWrapper stores its time-dependence flag here just before it calls ReadTable, so
        /// the value reaches ReadTable as instance state rather than as an argument.
        /// </summary>
        private bool bTimeDep;
        private System.Collections.IEnumerator eNextRow = null;
        /// <summary>
        /// Scratch slot overwritten by Read and CloseManagedReader with the reader looked up by id.
        /// It only reflects the most recent lookup and does not own the reader.
        /// </summary>
        private System.Data.IDataReader rdr = null;
        private int iNextRow;
        List<System.Data.DataColumn> columnArray = null;
        /// <summary>
        /// Manager-wide flag set by SetManagedSourceFromUnManaged and cleared by ODBCClose; the
        /// per-source flag lives separately in DatabaseInfo.m_bConnected.
        /// </summary>
        private bool m_bConnected = false;
        private DBQuery query = null;

        /// <summary>
        /// Native ODBC handles, where 0 means not allocated; ODBCClose frees them and resets them
        /// to 0.
        /// </summary>
        private static int henv = 0;
        private int hdbc = 0;
        private int hstmt = 0;

        /// <summary>
        /// Maps an application ID string to its DatabaseInfo. Hashtable's default comparer makes
        /// lookups exact and case-sensitive, so "ABC" and "abc" are different sources.
        /// </summary>
        private Hashtable dataSourceMap = new Hashtable();
        /// <summary>
        /// Maps an integer reader id to a DataReaderInfo holding the reader and its own column map;
        /// ids are handed out by GetReaderId and freed by CloseManagedReader.
        /// </summary>
        private Hashtable dataReaderMap = new Hashtable();

        private Hashtable tableInfos = null;


        /// <summary>
        /// Nesting counter changed by SetKeepOpenFlag. It only gets back to its starting value when
        /// true and false calls balance, and nothing stops it at zero.
        /// </summary>
        int m_iKeepOpen = 0;
        TransactionHandler th = null;

        /// <summary>
        /// Column names that GetDataSource gives to the table-list schema.
        /// </summary>
        private string strQualiferColumn = "Qualifier";
        private string strOwnerColumn = "Owner";
        private string strTableNameColumn = "TableName";
        private string strTableTypeColumn = "Type";

        /// <summary>
        /// One-row lookahead shared by Peek and Read: wasPeeked says a row has already been
        /// fetched, and lastResult holds whether that fetch found a row.
        /// </summary>
        bool wasPeeked = false;
        bool lastResult;
        bool bCanHandleBlobs = false;

        private bool bRestartTrans = false;

        /// <summary>
        /// Filter strings gathered by AddAdapterFilterString; the list is recreated only when a
        /// call passes bFirst true.
        /// </summary>
        List<string> queryFilters;
        #endregion

        #region Constructors
        /// <summary>
        /// Resets every field, including the static bStarted, so constructing a second instance
        /// also disables the static entry points until the gate is opened again.
        /// </summary>
        public OFMDataManager()
        {
            m_iKeepOpen = 0;
            bStarted = false;
            m_bConnected = false;
            query = null;
            th = null;
            bRestartTrans = false;
            dataSourceMap = new Hashtable();
            dataReaderMap = new Hashtable();
            tableInfos = null;
            strQualiferColumn = "Qualifier";
            strOwnerColumn = "Owner";
            strTableNameColumn = "TableName";
            strTableTypeColumn = "Type";
            lastResult = false;
            wasPeeked = false;
            bCanHandleBlobs = false;
        }
        #endregion

        #region
        /// <summary>
        /// The first call of a sequence must pass bFirst true, because only that call creates the
        /// list. A call with bFirst false before any true call finds queryFilters null and throws.
        /// </summary>
        public static unsafe void AddAdapterFilterString(ap* strKey, bool bFirst)
        {
            if (bFirst)
            {
                OFMManager.queryFilters = new List<string>();
            }
            OFMManager.queryFilters.Add(get_ManagedStr(Module1.bkj((cj*)strKey)));
        }
        #endregion

        /// <summary>
        /// Returns false without touching anything until the manager is started; after that, the
        /// result is whatever GetOrAddDataSource returns.
        /// </summary>
        public static unsafe bool GetOrAddDataSourceWrapper(ap* strConnectID, bool bShared, ap* connectOut)
        {
            bool bRC = false;
            if (!bStarted)
            {
                return bRC;
            }
            return OFMManager.GetOrAddDataSource(strConnectID, bShared, connectOut);
        }

        /// <summary>
        /// Reads the application ID from the native block at offset 56. A null pointer or an empty
        /// ID returns false and changes nothing; otherwise SetManagedSourceFromUnManaged creates or
        /// refreshes the entry and the result is true.
        /// </summary>
        public unsafe bool UpdateDataSource(ConnectionInfo* dataSourceInfo)
        {
            string appId = dataSourceInfo == null ? null : get_ManagedStr(Module1.bkj((cj*)((byte*)dataSourceInfo + 56)));

            bool bRC = false;
            if (!string.IsNullOrEmpty(appId))
                bRC = SetManagedSourceFromUnManaged(dataSourceInfo, appId);

            return bRC;
        }

        public static unsafe bool UpdateDataSourceWrapper(ConnectionInfo* dataSourceInfo)
        {
            bool bRC = false;
            if (!bStarted)
            {
                return bRC;
            }
            return OFMManager.UpdateDataSource(dataSourceInfo);
        }

        /// <summary>
        /// Only defines the schema: existing columns are dropped, and four string columns are added
        /// in the order TableName, Type, Owner, Qualifier. Rows are left as they are.
        /// "string".GetType() is simply typeof(string).
        /// </summary>
        public void GetDataSource(DataTable dtODBCTables)
        {
            dtODBCTables.Columns.Clear();
            DataColumn tableColumn = new DataColumn();
            tableColumn.ColumnName = strTableNameColumn;
            tableColumn.DataType = "string".GetType();
            dtODBCTables.Columns.Add(tableColumn);
            DataColumn tableType = new DataColumn();
            tableType.ColumnName = strTableTypeColumn;
            tableType.DataType = "string".GetType();
            dtODBCTables.Columns.Add(tableType);
            DataColumn owner = new DataColumn();
            owner.ColumnName = strOwnerColumn;
            owner.DataType = "string".GetType();
            dtODBCTables.Columns.Add(owner);
            DataColumn qualifier = new DataColumn();
            qualifier.ColumnName = strQualiferColumn;
            qualifier.DataType = "string".GetType();
            dtODBCTables.Columns.Add(qualifier);
        }

        /// <summary>
        /// set_DBInfo resets the new DatabaseInfo and adds it with Hashtable.Add, so an appID that
        /// is already registered throws ArgumentException. SetDataSourceAppID runs after
        /// registration so it can find the entry. Any connection string it writes back stays in the
        /// local parameter.
        /// </summary>
        public DatabaseInfo AddDataSource(string appID, string strConnection)
        {
            DatabaseInfo dBInfo = new DatabaseInfo();
            set_DBInfo(appID, dBInfo);
            dBInfo.m_dtMapper = null;
            SetDataSourceAppID(appID, ref strConnection);
            return dBInfo;
        }

        /// <summary>
        /// bRC stays false the whole way, so once the gate is open the result is true only when the
        /// source is registered and its query is non-null.
        /// </summary>
        public static bool ConnectionExist(string strConnection)
        {
            bool bRC = false;
            if (!bStarted)
            {
                return bRC;
            }
            DatabaseInfo info = get_DBInfo(strConnection);
            DBQuery myquery = null;

            if (info != null)
                myquery = info.query;

            return bRC || (myquery != null);

        }

        /// <summary>
        /// Passes a null connection string into the two-argument overload.
        /// </summary>
        public void SetDataSourceAppID(string appID)
        {
            string strConnection = null;
            SetDataSourceAppID(appID, ref strConnection);
        }

        /// <summary>
        /// Same as the six-argument ReadTable with bBlob set to false.
        /// </summary>
        public unsafe int ReadTable(cq* ofmColumns, sbyte* dsn, sbyte* strTableName, sbyte* strSQL, int* rdr)
        {
            return ReadTable(ofmColumns, dsn, strTableName, strSQL, rdr, false);
        }

        public static void SetKeepOpenFlag(bool bSet)
        {
            if (bSet)
                OFMManager.m_iKeepOpen++;
            else
                OFMManager.m_iKeepOpen--;
        }
        /// <summary>
        /// For a registered ID, closes and detaches the metadata OleDbConnection, disposes the
        /// source's query and then removes the entry, returning true. An unknown ID returns false
        /// with no side effects. The query is also copied into the manager's own query field before
        /// it is disposed.
        /// </summary>
        public static unsafe bool RemoveManagedDataSource(ap* strAppID)
        {
            string appId = get_ManagedStr(Module1.bkj((cj*)strAppID));
            if (OFMManager.dataSourceMap.Contains(appId))
            {
                DatabaseInfo dbInfo = get_DBInfo(appId);
                if (dbInfo != null)
                {
                    OleDbConnection sqlMetaConnection = dbInfo.sqlMetaConn;
                    if (sqlMetaConnection != null)
                    {
                        sqlMetaConnection.Close();
                        dbInfo.sqlMetaConn = null;
                    }

                    OFMManager.query = dbInfo.query;
                    if (OFMManager.query != null)
                        OFMManager.query.Dispose();

                }

                OFMManager.dataSourceMap.Remove(appId);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null pointer gives null instead of throwing; otherwise the bytes are read up to the
        /// first zero byte.
        /// </summary>
        public static unsafe string get_ManagedStr(sbyte* p)
        {
            return p != null ? new string(p) : null;
        }

        /// <summary>
        /// Treats the native array as a count at byte offset 8 and a base address at offset 4, with
        /// 4-byte element slots. For a count of 3 it reads slots at base, base+4 and base+8,
        /// passing each through Module1.bkj and get_ManagedStr. An out-of-range index calls
        /// Module1.AfxThrowInvalidArgException.
        /// </summary>
        protected unsafe string[] get_ManagedArray(CStringArray* p)
        {
            int count = *(int*)((byte*)p + 8);
            string[] strs = new string[count];

            for (int i = 0; i < count; i++)
            {
                if (i < 0 || i >= *(int*)((byte*)p + 8))
                {
                    Module1.AfxThrowInvalidArgException();
                    break;
                }

                cj* element = (cj*)(*(int*)((byte*)p + 4) + i * 4);
                strs[i] = get_ManagedStr(Module1.bkj(element));
            }

            return strs;
        }

        /// <summary>
        /// Returns null for an id that is not registered, so callers must check before using the
        /// result.
        /// </summary>
        protected IDataReader get_DBReader(int id)
        {
            IDataReader rdr = null;
            if (dataReaderMap.Contains(id))
                rdr = ((DataReaderInfo)dataReaderMap[id]).rdr;

            return rdr;
        }

        /// <summary>
        /// Hashtable.Add throws if the id is already in use, so the id should come from GetReaderId
        /// or be freed by CloseManagedReader first. Each reader starts with its own empty column
        /// map.
        /// </summary>
        protected void set_DBReader(int id, IDataReader rdr)
        {
            DataReaderInfo dataReaderInfo = new DataReaderInfo();
            dataReaderInfo.rdr = rdr;
            dataReaderInfo.columnsMap = new Hashtable();
            dataReaderMap.Add(id, dataReaderInfo);
        }

        /// <summary>
        /// Returns the column map created by set_DBReader for this reader, or null for an unknown
        /// id.
        /// </summary>
        protected Hashtable get_DBReaderColumnMap(int id)
        {
            Hashtable columnsMap = null;
            if (dataReaderMap.Contains(id))
                columnsMap = (Hashtable)((DataReaderInfo)dataReaderMap[id]).columnsMap;

            return columnsMap;
        }

        /// <summary>
        /// An unknown id is ignored. Otherwise the reader is closed and its id removed, so
        /// GetReaderId can hand that id out again.
        /// </summary>
        public static void CloseManagedReader(int iReaderId)
        {
            if (OFMManager.dataReaderMap.Contains(iReaderId))
            {
                OFMManager.rdr = OFMManager.get_DBReader(iReaderId);
                OFMManager.rdr.Close();
                OFMManager.rdr = null;
                OFMManager.dataReaderMap.Remove(iReaderId);
            }
        }

        /// <summary>
        /// Returns the smallest positive id not in use. If ids 1, 2 and 4 are taken, the loop tries
        /// 2, then 3, and returns 3. The id is not reserved, so two calls with no set_DBReader in
        /// between return the same value.
        /// </summary>
        public int GetReaderId()
        {
            int id = 1;

            if (dataReaderMap.Contains(1))
            {
                do
                {
                    id++;
                } while (dataReaderMap.Contains(id));
            }
            return id;
        }

        /// <summary>
        /// Returns null when the key is not registered; nearly every accessor below builds on this
        /// and quietly falls back to a default.
        /// </summary>
        public static DatabaseInfo get_DBInfo(string s)
        {
            DatabaseInfo retObj = null;
            if (OFMManager.dataSourceMap.Contains(s))
                retObj = (DatabaseInfo)OFMManager.dataSourceMap[s];
            return retObj;
        }
        /// <summary>
        /// Clears the connected flag, sets the type to eUnknown and creates empty update, mapper
        /// and parameter-query tables before registering. A duplicate key throws from Hashtable.Add
        /// after these fields have already been reset.
        /// </summary>
        public static void set_DBInfo(string s, DatabaseInfo info)
        {
            info.m_bConnected = false;
            info.updateMap = new Hashtable();
            info.mapperMap = new Hashtable();
            info.odbcType = DatabaseType.eUnknown;
            info.paramQueryMap = new Hashtable();
            OFMManager.dataSourceMap.Add(s, info);

        }
        /// <summary>
        /// Like the other get_ and set_ pairs that follow, an unknown key reads as false, "" or
        /// zero, and a write to an unknown key does nothing.
        /// </summary>
        public static bool get_IsConnected(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            bool retObj = false;
            if (info != null)
                retObj = info.m_bConnected;
            return retObj;
        }
        public static void set_IsConnected(string s, bool bConnected)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_bConnected = bConnected;

        }
        /// <summary>
        /// An unknown key gives (tagDBMSTYPE)0 through the int cast rather than a named default.
        /// </summary>
        public static tagDBMSTYPE get_DriverType(string s)
        {
            int type = 0;
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                type = (int)info.m_driverType;
            return (tagDBMSTYPE)type;
        }

        public static void set_DriverType(string s, tagDBMSTYPE type)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_driverType = type;
        }

        protected DBQuery get_Query(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            DBQuery retObj = null;
            if (info != null)
                retObj = info.query;
            return retObj;
        }
        protected void set_Query(string s, DBQuery query)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.query = query;

        }
        protected static string get_UserName(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string user = "";
            if (info != null)
                user = info.m_username;
            return user;
        }
        protected static void set_UserName(string s, string user)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_username = user;

        }
        protected string get_Password(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string pwd = "";
            if (info != null)
                pwd = info.m_password;
            return pwd;
        }
        protected void set_Password(string s, string pwd)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_password = pwd;

        }
        protected string get_ConnectStr(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string connect = "";
            if (info != null)
                connect = info.m_connect;
            return connect;
        }
        protected void set_ConnectStr(string s, string connStr)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_connect = connStr;

        }
        public static string get_DatabaseName(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string dbName = "";
            if (info != null)
                dbName = info.m_databaseName;

            return dbName;
        }
        public static void set_DatabaseName(string s, string dbName)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_databaseName = dbName;
        }
        /// <summary>
        /// True only for the five driver types listed; DBMSACCESS, DBMSEXCEL, NONE and an unknown
        /// key all give false.
        /// </summary>
        public static bool get_CanTransact(string s)
        {
            bool rc = false;
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
            {
                switch (info.m_driverType)
                {
                    case tagDBMSTYPE.DBMSORACLE:
                    case tagDBMSTYPE.DBMSSQLSERVER:
                    case tagDBMSTYPE.DBMSODBC:
                    case tagDBMSTYPE.DBMSOLEDB:
                    case tagDBMSTYPE.DBMSHANAODBC:
                        rc = true;
                        break;
                }
            }
            return rc;
        }
        protected string get_DriverName(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string driver = "";
            if (info != null)
                driver = info.m_driverName;
            return driver;
        }
        /// <summary>
        /// Stores the name, then classifies it by a case-insensitive substring search against the
        /// Module1 name constants in a fixed order, where the first match wins. A name that matches
        /// none sets the type to NONE, overwriting any earlier type. For a registered source, a
        /// null drvName throws at the first IndexOf.
        /// </summary>
        protected unsafe void set_DriverName(string s, string drvName)
        {
            tagDBMSTYPE driver = tagDBMSTYPE.NONE;
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
            {
                info.m_driverName = drvName;
                if (drvName.IndexOf(new string(Module1.DBMSNameSQLServer), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSSQLSERVER;
                else if (drvName.IndexOf(new string(Module1.DBMSNameODBC), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSODBC;
                else if (drvName.IndexOf(new string(Module1.DBMSNameOLEDB), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSOLEDB;
                else if (drvName.IndexOf(new string(Module1.DBMSNameOracle), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSORACLE;
                else if (drvName.IndexOf(new string(Module1.DBMSNameAccess), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSACCESS;
                else if (drvName.IndexOf(new string(Module1.DBMSNameExcel), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSEXCEL;
                else if (drvName.IndexOf(new string(Module1.DBMSNameHanaODBC), 0, StringComparison.OrdinalIgnoreCase) > -1)
                    driver = tagDBMSTYPE.DBMSHANAODBC;
                info.m_driverType = driver;
            }
        }
        protected string get_ServerName(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string srv = "";
            if (info != null)
                srv = info.m_serverName;
            return srv;
        }
        protected void set_ServerName(string s, string srvName)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_serverName = srvName;

        }

        protected bool get_WinAuth(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            bool bWinAuth = false;
            if (info != null)
                bWinAuth = info.m_bWinAuth;
            return bWinAuth;
        }
        protected void set_WinAuth(string s, bool bWinAuth)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_bWinAuth = bWinAuth;

        }
        protected string get_AppID(string s)
        {
            DatabaseInfo info = get_DBInfo(s);
            string appId = "";
            if (info != null)
                appId = info.m_appId;
            return appId;
        }
        protected void set_AppID(string s, string appId)
        {
            DatabaseInfo info = get_DBInfo(s);
            if (info != null)
                info.m_appId = appId;

        }
        /// <summary>
        /// Per-source metadata OleDbConnection, reached as an indexer keyed by application ID.
        /// IndexerName makes other .NET languages see the indexer as m_sqlMetaConn instead of Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("m_sqlMetaConn")]
        protected OleDbConnection this[string s]
        {
            get
            {
                DatabaseInfo info = get_DBInfo(s);
                OleDbConnection retObj = null;
                if (info != null)
                    retObj = info.sqlMetaConn;
                return retObj;
            }
            set
            {
                DatabaseInfo info = get_DBInfo(s);
                if (info != null)
                    info.sqlMetaConn = value;

            }
        }

        /// <summary>
        /// Returns -1 before start. Otherwise it records bTimeDep on the shared instance and passes
        /// bBlob on, returning ReadTable's result unchanged.
        /// </summary>
        public static unsafe int ReadTableWrapper(cq* ofmColumns, sbyte* sAppId, sbyte* strTableName, sbyte* strSQL, int* iRdr, bool bTimeDep, bool bBlob)
        {
            int nRet = -1;
            if (!bStarted)
            {
                return nRet;
            }
            OFMDataManager.OFMManager.bTimeDep = bTimeDep;
            nRet = OFMDataManager.OFMManager.ReadTable(ofmColumns, sAppId, strTableName, strSQL, iRdr, bBlob);
            return nRet;
        }

        /// <summary>
        /// Fetches one row ahead and marks it peeked, so the next Read returns this result without
        /// advancing. Repeated Peeks return the cached result. The flags are shared across all
        /// reader ids, so the Read after a Peek returns the peeked result whatever id it is given.
        /// </summary>
        public static bool Peek(int iReaderId)
        {
            if (OFMManager.wasPeeked)
                return OFMManager.lastResult;

            bool result = OFMManager.Read(iReaderId);
            OFMManager.wasPeeked = true;
            return result;
        }

        /// <summary>
        /// A pending Peek is used up first, with no new fetch. Otherwise a missing reader and the
        /// end of data both give false, and lastResult is updated so a later Peek can reuse it.
        /// </summary>
        public bool Read(int iReaderId)
        {
            if (wasPeeked)
            {
                wasPeeked = false;
                return lastResult;
            }

            rdr = get_DBReader(iReaderId);

            if (rdr != null && rdr.Read())
                lastResult = true;
            else
                lastResult = false;

            return lastResult;

        }

        /// <summary>
        /// Gets or creates the ParamQueryInfo for this DSN and table. An unregistered DSN returns
        /// 0. A new entry starts with no query and no map; an existing entry takes the new SQL text
        /// when Module1.blg(strSQL) is false. A fresh empty parameter map is then installed and 1
        /// is returned.
        /// </summary>
        public static unsafe int BeginFetch(ap* sDSN, ap* strTableName, ap* strSQL)
        {

            string DSN = new string(Module1.bkj((cj*)sDSN));
            string tableName = new string(Module1.bkj((cj*)strTableName));
            string sql = null;

            ParamQueryInfo paramInfo = GetParameterInfo(sDSN, strTableName);

            if (paramInfo == null)
            {
                DatabaseInfo info = get_DBInfo(DSN);

                if (info == null)
                    return 0;

                paramInfo = new ParamQueryInfo();
                info.set_ParamInfo(tableName, paramInfo);
                paramInfo.query = null;
                paramInfo.paramMap = null;
            }
            else
            {

                if (!Module1.blg((cj*)strSQL))
                {
                    sql = get_ManagedStr(Module1.bkj((cj*)strSQL));
                    paramInfo.strSQL = sql;
                }
            }
            // The assertion expects the previous fetch to have been ended, which clears paramMap.
            // Debug.Assert only runs in debug builds, so in release a map that is still open is
            // silently replaced.
            bool bCond = (paramInfo.paramMap == null);

            Debug.Assert(bCond);

            paramInfo.paramMap = new Hashtable();
            return 1;
        }

        /// <summary>
        /// Clearing paramMap makes IsQueryOpen report false and lets the next BeginFetch pass its
        /// assertion. With bRemove, the query also disconnects by app ID and is disposed. It
        /// returns 1 even when the DSN or table is unknown.
        /// </summary>
        public static unsafe int EndFetch(ap* sDSN, ap* strTableName, bool bRemove)
        {
            string tableName = new string(Module1.bkj((cj*)strTableName));

            string DSN = get_ManagedStr(Module1.bkj((cj*)sDSN));

            DatabaseInfo info = get_DBInfo(DSN);

            ParamQueryInfo paramInfo = null;

            if (info != null)
            {
                ParamQueryInfo temp = info.get_ParamInfo(tableName);
                if (temp != null)
                    paramInfo = temp;
            }

            if (paramInfo != null)
            {
                paramInfo.paramMap = null;
            }

            if (bRemove && paramInfo != null)
            {

                DBQuery dbQuery = paramInfo.query;

                if (dbQuery != null)
                {

                    dbQuery.DbIOInstance.ManualDisconnectByAppId();

                    paramInfo.query.Dispose();
                }
            }
            return 1;
        }

        /// <summary>
        /// Ends the fetch but keeps the query for reuse.
        /// </summary>
        public static unsafe int EndFetch(ap* sDSN, ap* strTableName)
        {
            return EndFetch(sDSN, strTableName, false);
        }

        /// <summary>
        /// Returns -1 when no parameter map is open for this DSN and table. Otherwise it ends the
        /// fetch with removal and returns EndFetch's 1.
        /// </summary>
        public static unsafe int CloseFetch(ap* sDSN, ap* strTableName)
        {

            int retFlag = -1;
            string tableName = new string(Module1.bkj((cj*)strTableName));
            IDictionary paramMap = GetParameterMap(sDSN, strTableName);

            if (paramMap != null)
            {
                retFlag = EndFetch(sDSN, strTableName, true);
                paramMap.Remove(tableName);
            }

            return retFlag;

        }

        /// <summary>
        /// True only when a map exists and has at least one entry. Right after BeginFetch the map
        /// is empty, so the query still reports closed until a parameter is added.
        /// </summary>
        public static unsafe bool IsQueryOpen(ap* sDSN, ap* strTableName)
        {
            bool queryOpen = false;
            ParamQueryInfo paramInfo = null;
            string tableName = new string(Module1.bkj((cj*)strTableName));

            string DSN = get_ManagedStr(Module1.bkj((cj*)sDSN));

            DatabaseInfo info = get_DBInfo(DSN);

            if (info != null)
            {

                ParamQueryInfo temp = info.get_ParamInfo(tableName);
                if (temp != null)
                    paramInfo = temp;
            }

            if (paramInfo != null)
            {
                IDictionary paramMap = paramInfo.paramMap;
                if (paramMap != null && paramMap.Count > 0)
                    queryOpen = true;
            }
            return queryOpen;

        }

        /// <summary>
        /// Converts the native DSN and table name to managed strings and uses the instance
        /// overload, so it returns null in the same cases.
        /// </summary>
        public static unsafe IDictionary GetParameterMap(ap* sDSN, ap* strTableName)
        {
            string DSN = new string(Module1.bkj((cj*)sDSN));
            string tableName = new string(Module1.bkj((cj*)strTableName));
            return OFMManager.GetParameterMap(DSN, tableName);
        }


        /// <summary>
        /// Get the parameter map for queries that have parameters
        /// </summary>
        /// <returns>null if not found</returns>
        public IDictionary GetParameterMap(string dsn, string tbl)
        {
            ParamQueryInfo paramInfo = null;

            DatabaseInfo info = get_DBInfo(dsn);

            if (info != null)
            {
                ParamQueryInfo temp = info.get_ParamInfo(tbl);
                if (temp != null)
                    paramInfo = temp;
            }

            if (paramInfo == null)
                return null;

            IDictionary paramMap = paramInfo.paramMap;
            if (paramMap == null)
                return null;
            return paramMap;
        }

        /// <summary>
        /// Get the ParamQueryInfo for queries that have parameters
        /// </summary>
        /// <returns>null if not found</returns>
        public static unsafe ParamQueryInfo GetParameterInfo(ap* sDSN, ap* strTableName)
        {
            string DSN = new string(Module1.bkj((cj*)sDSN));
            string tableName = new string(Module1.bkj((cj*)strTableName));

            ParamQueryInfo paramInfo=null;

            DatabaseInfo info = get_DBInfo(DSN);

            if (info != null)
            {
                ParamQueryInfo temp = info.get_ParamInfo(tableName);
                if (temp != null)
                    paramInfo = temp;
            }

            return paramInfo;

        }

        /// <summary>
        /// Managed-string version of the static lookup; an unknown DSN or table gives null.
        /// </summary>
        public ParamQueryInfo GetParameterInfo(string dsn, string tbl)
        {
            DatabaseInfo info = get_DBInfo(dsn);

            if (info == null)
            {
                return null;
            }

            ParamQueryInfo paramInfo = info.get_ParamInfo(tbl);

            if (paramInfo == null)
            {
                return null;
            }

            return paramInfo;
        }


        /// <summary>
        /// Gathers values stored under boxed int keys 0 to Count-1, in key order. An empty map
        /// gives null, not an empty list. Keys that skip a number drop the later entries: with keys
        /// 0, 1 and 3, Count is 3, so only 0, 1 and 2 are checked and the value at 3 is lost. A
        /// null map throws.
        /// </summary>
        public List<object> GetParamList(IDictionary paramMap)
        {
            List<object> param = null;
            if (paramMap.Count > 0)
            {
                param = new List<object>();
                for (int i = 0; i < paramMap.Count; i++)
                {
                    if (paramMap.Contains(i))
                    {
                        param.Add(paramMap[i]);
                    }
                }
            }

            return param;
        }

        

        /// <summary>
        /// Checks the license back in under the string built from Module1.bfj, then calls
        /// Manager.cleanUp, in that order.
        /// </summary>
        public static unsafe void CheckInLicense()
        {
            Manager.LicenseSets().checkIn(new string(Module1.bfj()));
            Manager.cleanUp();
        }

        /// <summary>
        /// Returns false before start. Otherwise dt is replaced with a new table and GetOleDBTables
        /// runs with no table name, using the native qualifier, owner and type strings.
        /// </summary>
        public static unsafe bool GetDBTables(ref DataTable dt, ap* sDSN, ap* sQual, ap* sOwner, ap* sTableType)
        {
            bool bRC = false;
            if (!bStarted)
            {
                return bRC;
            }
            string path = null;
            string tableType = null;
            string owner = null;
            string qualifier = null;

            string description = null;
            path = null;
            string path2 = get_ManagedStr(Module1.bkj((cj*)sDSN));
            dt = new DataTable();
            description = "Getting a list of tables in database";
            tableType = get_ManagedStr(Module1.bkj((cj*)sTableType));
            owner = get_ManagedStr(Module1.bkj((cj*)sOwner));
            qualifier = get_ManagedStr(Module1.bkj((cj*)sQual));

            bRC = OFMManager.GetOleDBTables(path2, ref dt, ref path, qualifier, owner, null, tableType, ref description);

            return bRC;
        }

        /// <summary>
        /// Passes the type string "TABLE"; QueryExists below passes "VIEW".
        /// </summary>
        public bool TableExists(string sDSN, string sQual, string sOwner, string sTableName)
        {
            return TableOrQueryExists(sDSN, sQual, sOwner, sTableName, "TABLE");
        }
        public bool QueryExists(string sDSN, string sQual, string sOwner, string sTableName)
        {
            return TableOrQueryExists(sDSN, sQual, sOwner, sTableName, "VIEW");
        }


        /// <summary>
        /// Determine whether or not a tableName or queryName exists in the database.
        /// </summary>
        /// <param name="sDSN">DSN or account_ID or user name</param>
        /// <param name="sQual">qualifier name</param>
        /// <param name="sOwner">Owner</param>
        /// <param name="sTableName">name of table or query that you want to see if it exist</param>
        /// <param name="sTableType">TABLE or VIEW</param>
        /// <returns></returns>
        public bool TableOrQueryExists(string sDSN, string sQual, string sOwner, string sTableName, string sTableType)
        {
            // The description reads, for example, "Checking dbo.Wells table/view exists", and the
            // owner prefix is left out when no owner is given. The && chain means the row count is
            // only checked after GetOleDBTables succeeds and leaves a non-null table.
            string desc;
            DataTable dataTable = null;
            dataTable = null;
            string dSN = sDSN;
            string qualifier = sQual;
            string owner = sOwner;
            string tableName = sTableName;
            string tableType = sTableType;
            string connectOut = null;
            dataTable = new DataTable();
            connectOut = null;
            desc = "Checking ";
            if (!string.IsNullOrEmpty(owner))
            {
                desc += owner;
                desc += ".";
            }
            desc += tableName;
            desc += " table/view exists";
            return (GetOleDBTables(dSN, ref dataTable, ref connectOut, qualifier, owner, tableName, tableType, ref desc) && dataTable != null && dataTable.Rows.Count > 0);
        }


        /// <summary>
        /// Determine whether or not a tableName or query name exists in database
        /// </summary>
        /// <param name="sDSN">name source</param>
        /// <param name="sQual">qualifier</param>
        /// <param name="sOwner">sOwner</param>
        /// <param name="sTableName">name of table or query</param>
        /// <param name="sTableTypeOut">description of the lookup</param>
        /// <returns>true if the table is there</returns>
        public static bool GetTableType(string sDSN, string sQual, string sOwner, string sTableName, ref string sTableTypeOut)
        {
            // Passes an empty table type and reuses sTableTypeOut as the description passed by
            // reference. The caller therefore gets back whatever text GetOleDBTables leaves there,
            // and the return value only says whether any row came back.
            bool bRC;
            DataTable dataTable = null;
            dataTable = null;
            string dSN = sDSN;
            string qualifier = sQual;
            string owner = sOwner;
            string tableName = sTableName;
            string connectOut = null;
            string tableType = "";
            dataTable = new DataTable();
            connectOut = null;
            sTableTypeOut = "Getting table type for table ";
            if (!string.IsNullOrEmpty(owner))
            {
                sTableTypeOut = sTableTypeOut + owner;
                sTableTypeOut += ".";
            }

            sTableTypeOut += tableName;

            bRC = OFMManager.GetOleDBTables(dSN, ref dataTable, ref connectOut, qualifier, owner, tableName, tableType, ref sTableTypeOut);

            return (bRC && dataTable != null && dataTable.Rows.Count > 0);
        }

        /// <summary>
        /// Returns false before start; otherwise each native string is converted and
        /// TableOrQueryExists is called with the caller's own type string.
        /// </summary>
        public static unsafe bool TableOrQueryExistsWrapper(ap* sDSN, ap* sQual, ap* sOwner, ap* sTableName, ap* sTableType)
        {
            bool bRC = false;
            if (!bStarted)
            {
                return bRC;
            }
            string tableType = get_ManagedStr(Module1.bkj((cj*)sTableType));
            string tableName = get_ManagedStr(Module1.bkj((cj*)sTableName));
            string owner = get_ManagedStr(Module1.bkj((cj*)sOwner));
            string qualifier = get_ManagedStr(Module1.bkj((cj*)sQual));
            string dSN = get_ManagedStr(Module1.bkj((cj*)sDSN));

            bRC = OFMDataManager.OFMManager.TableOrQueryExists(dSN, qualifier, owner, tableName, tableType);
            return bRC;
        }

        /// <summary>
        /// Both field wrappers return 0 before start and otherwise return the instance method's
        /// result unchanged.
        /// </summary>
        public static unsafe int GetTableFieldsWrapper(ap* strDSN, ap* strQualifier, ap* strOwner, ref DataTable dtFields, ap* tableName)
        {
            int iRC = 0;
            if (!bStarted)
            {
                return iRC;
            }
            iRC = OFMDataManager.OFMManager.GetTableFields(strDSN, strQualifier, strOwner, ref dtFields, tableName);
            return iRC;
        }

        public static unsafe int GetTableFieldsWrapper2(ap* strDSN, ap* strQualifier, ap* strOwner, ref DataTable dtFields, ap* tableName)
        {
            int iRC = 0;
            if (!bStarted)
            {
                return iRC;
            }
            iRC = OFMDataManager.OFMManager.GetTableFields2(strDSN, strQualifier, strOwner, ref dtFields, tableName);
            return iRC;
        }

        /// <summary>
        /// Converts the driver type to the schema database type. DBMSODBC, DBMSOLEDB, NONE and an
        /// unregistered DSN all fall through to eUnknown.
        /// </summary>
        public unsafe DatabaseType GetSchemaDBType(ap* strDSN)
        {
            DatabaseType dbType = DatabaseType.eUnknown;
            string dsn = new string(Module1.bkj((cj*)strDSN));
            tagDBMSTYPE driverType = tagDBMSTYPE.NONE;
            DatabaseInfo info = get_DBInfo(dsn);
            if (info != null)
                driverType = info.m_driverType;

            switch (driverType)
            {
                case tagDBMSTYPE.DBMSACCESS:
                    dbType = DatabaseType.eMicrosoftJet;
                    break;

                case tagDBMSTYPE.DBMSEXCEL:
                    dbType = DatabaseType.eExcel;
                    break;

                case tagDBMSTYPE.DBMSORACLE:
                    dbType = DatabaseType.eOracle;
                    break;

                case tagDBMSTYPE.DBMSSQLSERVER:
                    dbType = DatabaseType.eMicrosoftSqlServer;
                    break;

                case tagDBMSTYPE.DBMSHANAODBC:
                    dbType = DatabaseType.eHana;
                    break;

               
            }

            return dbType;
        }

        /// <summary>
        /// Builds a valid connection string for MS SQL Server, Oracle or Access
        /// </summary>
        /// <param name="source">Application ID</param>
        /// <param name="strOleDbConnectionString">The connection string created to connect to the database</param>
        /// <param name="bSchema">Is it a schema datasource</param>
        /// <returns>True if the connection string was created</returns>
        public bool BuildConnectionString(string source, ref string strOleDbConnectionString, bool bSchema)
        {
            // An empty source returns false and leaves the caller's string as it was; every later
            // path returns true.
            if (string.IsNullOrEmpty(source))
                return false;
            strOleDbConnectionString = "";
            tagDBMSTYPE driverType = tagDBMSTYPE.NONE;

            DatabaseInfo info = get_DBInfo(source);
            if (info != null)
                driverType = info.m_driverType;

            // "Provider=" is added unless this is a non-schema Oracle source. In that case the
            // string has no provider and starts straight with the credentials.
            bool bNotToMakeOracleDMConn = bSchema || (driverType != tagDBMSTYPE.DBMSORACLE);

            if (bNotToMakeOracleDMConn)
            {
                strOleDbConnectionString = "Provider=";              
            }

            // DBMSOLEDB and DBMSHANAODBC return the stored string as it is, replacing the
            // "Provider=" prefix. DBMSACCESS and DBMSEXCEL also return early: they use the stored
            // string, or, when it is empty, have SetDataSourceAppID build one and store it back.
            switch (driverType)
            {
                case tagDBMSTYPE.DBMSOLEDB:
                case tagDBMSTYPE.DBMSHANAODBC:
                    strOleDbConnectionString = get_DBInfo(source).m_connect;
                    return true;

                case tagDBMSTYPE.DBMSACCESS:
                case tagDBMSTYPE.DBMSEXCEL:
                    {
                        string s = get_DBInfo(source).m_connect;
                        strOleDbConnectionString = s;
                        if (string.IsNullOrEmpty(s))
                        {
                            SetDataSourceAppID(source, ref strOleDbConnectionString);
                            get_DBInfo(source).m_connect = strOleDbConnectionString;
                        }
                        else
                        {
                            strOleDbConnectionString = get_DBInfo(source).m_connect;
                        }
                        return true;
                    }
            }

            //begin connection string
            switch (driverType)
            {
                // Provider names for the remaining types; DBMSORACLE picks MSDAORA or
                // OraOLEDB.Oracle by m_bMicrosoftOracleDriver, and only when a provider prefix was
                // written.
                case tagDBMSTYPE.DBMSACCESS:
                case tagDBMSTYPE.DBMSEXCEL:
                    strOleDbConnectionString += "Microsoft.ACE.OLEDB.12.0";
                    break;
                case tagDBMSTYPE.DBMSORACLE:
                    if (bNotToMakeOracleDMConn)
                    {
                        if (get_DBInfo(source).m_bMicrosoftOracleDriver)
                        {
                            strOleDbConnectionString += "MSDAORA";
                        }
                        else
                        {
                            strOleDbConnectionString += "OraOLEDB.Oracle";
                        }
                    }
                    break;
                case tagDBMSTYPE.DBMSSQLSERVER:
                    strOleDbConnectionString += "MSOLEDBSQL";
                    break;
                case tagDBMSTYPE.DBMSODBC:
                    strOleDbConnectionString += "MSDASQL";
                    break;
            }
            string user;
            string password;
            // With Windows authentication set, no user or password is added. Only DBMSSQLSERVER
            // adds Integrated Security=SSPI; other types get no credentials at all.
            if (get_DBInfo(source) != null && get_DBInfo(source).m_bWinAuth)
            {
                if (driverType == tagDBMSTYPE.DBMSSQLSERVER)
                {
                    //Windows authentication
                    strOleDbConnectionString += ";Integrated Security=SSPI";
                }
            }
            else
            {
                // User and password are each added only when non-empty, so a source with neither
                // gets no credential keys.
                user = get_UserName(source);
                if (!string.IsNullOrEmpty(user))
                {
                    strOleDbConnectionString = strOleDbConnectionString + ";User ID=";
                    strOleDbConnectionString += user;
                }
                password = "";
                if (get_DBInfo(source) != null)
                    password = get_DBInfo(source).m_password;
                if (!string.IsNullOrEmpty(password))
                {
                    strOleDbConnectionString = strOleDbConnectionString + ";Password=";
                    strOleDbConnectionString += password;
                }
            }
            string server = "";
            if (get_DBInfo(source) != null)
                server = get_DBInfo(source).m_serverName;

            string strDatabaseName = get_DatabaseName(source);

            switch (driverType)
            {
                case tagDBMSTYPE.DBMSACCESS:
                    {
                        strOleDbConnectionString = strOleDbConnectionString + ";Data Source=";
                        strOleDbConnectionString += strDatabaseName;
                        if (string.IsNullOrEmpty(System.IO.Path.GetExtension(strDatabaseName)))
                        {
                            string str = get_IsAccess2007(source) ? ".accdb" : ".mdb";
                            strOleDbConnectionString += str;
                        }
                        strOleDbConnectionString += "; Persist Security Info=False;\n\t\t\t\t";
                        break;
                    }
                case tagDBMSTYPE.DBMSEXCEL:
                    {
                        strOleDbConnectionString = strOleDbConnectionString + ";Data Source=";
                        strOleDbConnectionString += strDatabaseName;

                        string extendedProperties = get_IsExcel2007(source) ? ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\"" : ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
                        strOleDbConnectionString += extendedProperties;
                        break;
                    }
                case tagDBMSTYPE.DBMSORACLE:
                    {
                        // Example for a non-schema Oracle source with user "u", no password and
                        // server "orcl": the result is ";User ID=u;Data Source=orcl;
                        // OLEDB.NET=True;". A schema source gets "Provider=OraOLEDB.Oracle" or
                        // "Provider=MSDAORA" in front.
                        strOleDbConnectionString = strOleDbConnectionString + ";Data Source=";
                        strOleDbConnectionString += server;

                        strOleDbConnectionString += "; OLEDB.NET=True;";

                        break;
                    }
                case tagDBMSTYPE.DBMSSQLSERVER:
                    {
                        // Falls back to the source key itself when no server is stored. For source
                        // "PRODDB", user "u", no password, no server and database "Wells", the
                        // result is "Provider=MSOLEDBSQL;User ID=u;Data Source=PRODDB;Initial
                        // Catalog=Wells".
                        string dataSource = string.IsNullOrEmpty(server) ? source : server;
                        strOleDbConnectionString = strOleDbConnectionString + ";Data Source=";
                        strOleDbConnectionString += dataSource;
                        strOleDbConnectionString = strOleDbConnectionString + ";Initial Catalog=";
                        strOleDbConnectionString += strDatabaseName;
                        break;
                    }
                default:
                    {
                        // Covers DBMSODBC, which gets the MSDASQL provider, and any other type,
                        // which gets only "Provider=" with no name before the data source.
                        strOleDbConnectionString = strOleDbConnectionString + ";Data Source=";
                        strOleDbConnectionString += server;
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// When bSet is true, the string is stored first. The value returned is still read through
        /// GetConnectionString, so it is "" before start even right after storing.
        /// </summary>
        public string ConnectionStr(string source, string strConnOut, bool bSet)
        {
            if (bSet)
            {

                DatabaseInfo info = get_DBInfo(source);
                if (info != null)
                    info.m_connect = strConnOut;

            }
            return GetConnectionString(source);
        }
        /// <summary>
        /// Handle the copy from unmanaged to managed strings
        /// </summary>
        /// <param name="dataSourceInfo">unmanaged connection information</param>
        /// <param name="appId">Application ID</param>
        /// <returns></returns>
        public unsafe bool SetManagedSourceFromUnManaged(ConnectionInfo* dataSourceInfo, string appId)
        {

            // Creates and registers the entry if it is missing, then overwrites every field from
            // the native block. Strings come from offsets 12 (user), 16 (password), 20 (connect),
            // 28 (database), 40 (driver name) and 48 (server); the driver type is an int at 36,
            // and the flags are single bytes at 44 and 60. The driver type is copied directly
            // rather than worked out through set_DriverName, so the stored name and type can
            // disagree. It always returns true.
            DatabaseInfo info = get_DBInfo(appId);
            if (info == null)
            {
                info = new DatabaseInfo();
                set_DBInfo(appId, info);
            }
            // Sets only the manager-wide flag; the entry's own m_bConnected keeps the false value
            // set_DBInfo gave it.
            m_bConnected = true;

            byte* source = (byte*)dataSourceInfo;
            info.m_connect = new string(Module1.bkj((cj*)(source + 20)));
            info.m_appId = appId;
            info.m_databaseName = new string(Module1.bkj((cj*)(source + 28)));
            info.m_bMicrosoftOracleDriver = *(source + 44) != 0;
            info.m_driverName = new string(Module1.bkj((cj*)(source + 40)));
            info.m_driverType = (tagDBMSTYPE)(*(int*)(source + 36));
            info.m_serverName = new string(Module1.bkj((cj*)(source + 48)));
            info.m_bWinAuth = *(source + 60) != 0;
            info.m_username = new string(Module1.bkj((cj*)(source + 12)));
            info.m_password = new string(Module1.bkj((cj*)(source + 16)));

            return true;
        }

        public unsafe void ODBCClose()
        {
            int connectionHandle;
            // Frees the statement handle first (ODBC handle type 3), then disconnects and frees
            // the connection handle (type 2). Zeroing both afterwards makes a second call do
            // nothing. The environment handle henv is left alone.
            int statementHandle = hstmt;
            if (statementHandle != 0)
                Module1.SQLFreeHandle(3, statementHandle);
            connectionHandle = hdbc;
            if (connectionHandle != 0)
            {
                Module1.SQLDisconnect(connectionHandle);
                Module1.SQLFreeHandle(2, hdbc);
            }
            m_bConnected = false;
            hdbc = 0;
            hstmt = 0;
        }

        /// <summary>
        /// Does nothing before start; otherwise closes the shared instance's ODBC handles.
        /// </summary>
        public static void CloseWrapper()
        {
            if (!bStarted)
            {
                return;
            }
            OFMDataManager.OFMManager.ODBCClose();
        }

        /// <summary>
        /// Gives "" before start, for an unknown ID, or for a registered ID whose stored string is
        /// "".
        /// </summary>
        public static string GetConnectionString(string appId)
        {
            if (!bStarted)
            {
                return "";
            }
            DatabaseInfo info = get_DBInfo(appId);
            string cnn = "";
            if (info != null)
                cnn = info.m_connect;

            return cnn;
        }

        /// <summary>
        /// Unlike GetConnectionString, this has no start check; an unknown ID is ignored.
        /// </summary>
        public static void SetConnectionString(string appId, string connect)
        {
            DatabaseInfo info = get_DBInfo(appId);
            if (info != null)
                info.m_connect = connect;

        }


        /// <summary>
        /// Return true if the type is SQL Server
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        public static bool get_IsSqlServer(string appId)
        {
            // default to not be SQL Server
            bool bSqlServer = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSSQLSERVER))
                bSqlServer = true;

            return bSqlServer;
        }

        /// <summary>
        /// These type checks compare the stored driver type exactly, so an unregistered ID is false
        /// for every type.
        /// </summary>
        public static bool get_IsODBC(string appId)
        {
            bool bODBC = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSODBC))
                bODBC = true;
            return bODBC;
        }

        public static bool get_IsOLEDB(string appId)
        {
            bool bOLEDB = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSOLEDB))
                bOLEDB = true;
            return bOLEDB;
        }

        public static bool get_IsHANAODBC(string appId)
        {
            bool bHANA = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSHANAODBC))
                bHANA = true;
            return bHANA;
        }

        public static bool get_IsOracle(string appId)
        {
            bool bOracle = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSORACLE))
                bOracle = true;

            return bOracle;
        }

        public static bool get_IsAccess(string appId)
        {
            bool bAccess = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSACCESS))
                bAccess = true;

            return bAccess;
        }

        /// <summary>
        /// A case-insensitive substring check anywhere in the database name:
        /// "C:\\data\\wells.accdb" gives true, "wells.mdb" gives false, and an empty or unknown
        /// name gives false.
        /// </summary>
        public static bool get_IsAccess2007(string appId)
        {
            if (string.IsNullOrEmpty(get_DatabaseName(appId)))
                return false;

            return (get_DatabaseName(appId).ToLower().IndexOf(".accdb") > -1);
        }

        public static bool get_IsExcel(string appId)
        {
            bool bExcel = false;
            DatabaseInfo info = get_DBInfo(appId);
            if ((info != null) && (info.m_driverType == tagDBMSTYPE.DBMSEXCEL))
                bExcel = true;
            return bExcel;
        }

        /// <summary>
        /// Same check for ".xlsx": "survey.xlsx" gives true, "survey.xls" gives false, and an empty
        /// or unknown name gives false.
        /// </summary>
        public static bool get_IsExcel2007(string appId)
        {
            if (string.IsNullOrEmpty(get_DatabaseName(appId)))
                return false;

            return (get_DatabaseName(appId).ToLower().IndexOf(".xlsx") > -1);
        }

        /// <summary>
        /// Public and static, so one value is shared by every caller in the process; both start at
        /// -123.
        /// </summary>
        public static int s_nCheckoutNotMadeStatus = -123;
        public static int s_nCheckOutStatus = -123;
        /// <summary>
        /// Static and starts as null; it is shared by every instance.
        /// </summary>
        private static ICallback ofmLicenseFailureHandler = null;
    }
}
