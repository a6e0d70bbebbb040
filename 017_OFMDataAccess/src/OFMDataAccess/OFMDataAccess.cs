/*
 * Keeps per-database connection settings plus three string-keyed Hashtable caches: one for
 * parameterized-query entries, one for update objects and one for mapper tables. The getters
 * return null (or an empty string for SQL text) when a key is absent, so callers check the result.
 * A parameter entry must first be registered through set_ParamInfo before set_ParamQuery or
 * set_ParamSQL can change it. DataReaderID only carries an id and hands it to
 * Module1.CloseManagedReader on Release.
 */
using Velroren.Production.Ofm.Data;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

internal struct DataReaderID
{
    public int id;

    /// <summary>
    /// The struct holds nothing but the id, so every copy of it passes the same id on.
    /// </summary>
    public void Release()
    {
        Module1.CloseManagedReader(id);
    }
}

namespace OFMDataAccess
{
    public class ParamQueryInfo
    {
        public DBQuery query;
        public IDictionary paramMap;
        public string strSQL;
    }

    public class DataReaderInfo
    {
        public IDataReader rdr;
        public IDictionary columnsMap;
    }

    public class DatabaseInfo
    {
        public string m_appId;
        public DBQuery query;
        public string m_username;
        public string m_password;
        public string m_connect;
        public string m_databaseName;
        public bool m_bMicrosoftOracleDriver;
        public tagDBMSTYPE m_driverType;
        public string m_driverName;
        public string m_serverName;
        public DataTable m_dtMapper;
        public DatabaseType odbcType;
        public bool m_bWinAuth;
        public bool m_bConnected;
        public OleDbConnection sqlMetaConn;
        /// <summary>
        /// None of the three tables gets a value here; each must be assigned before any accessor
        /// below runs, or its lookups throw NullReferenceException.
        /// </summary>
        public Hashtable updateMap;
        public Hashtable paramQueryMap;
        public Hashtable mapperMap;

        public ParamQueryInfo get_ParamInfo(string s)
        {
            ParamQueryInfo paramQueryInfo = (ParamQueryInfo)null;
            if (paramQueryMap.Contains((object)s))
                paramQueryInfo = (ParamQueryInfo)paramQueryMap[(object)s];
            return paramQueryInfo;
        }

        public void set_ParamInfo(string s, ParamQueryInfo info)
        {
            // Hashtable.Add throws ArgumentException when the key already exists, so each name can
            // be registered only once.
            paramQueryMap.Add((object)s, (object)info);
        }

        protected DBQuery get_ParamQuery(string s)
        {
            ParamQueryInfo paramInfo = get_ParamInfo(s);
            DBQuery dbQuery = (DBQuery)null;
            if (paramInfo != null)
                dbQuery = paramInfo.query;
            return dbQuery;
        }

        protected void set_ParamQuery(string s, DBQuery query)
        {
            ParamQueryInfo paramInfo = get_ParamInfo(s);
            // An unknown key is ignored silently instead of creating a new entry.
            if (paramInfo == null)
                return;
            paramInfo.query = query;
        }

        protected string get_ParamSQL(string s)
        {
            ParamQueryInfo paramInfo = get_ParamInfo(s);
            string str = "";
            if (paramInfo != null)
                str = paramInfo.strSQL;
            return str;
        }

        protected void set_ParamSQL(string s, string sql)
        {
            ParamQueryInfo paramInfo = get_ParamInfo(s);
            if (paramInfo == null)
                return;
            paramInfo.strSQL = sql;
        }

        public DBUpdateDB get_QueryUpdate(string s)
        {
            DBUpdateDB dbUpdateDb = (DBUpdateDB)null;
            if (updateMap.Contains((object)s))
                dbUpdateDb = (DBUpdateDB)updateMap[(object)s];
            return dbUpdateDb;
        }

        public void set_QueryUpdate(string s, DBUpdateDB updater)
        {
            // As with set_ParamInfo, adding the same name a second time throws.
            updateMap.Add((object)s, (object)updater);
        }

        [IndexerName("MapperTable")]
        public DataTable this[string s]
        {
            get
            {
                string oldValue = "]";
                string newValue = "";
                DataTable dataTable = (DataTable)null;
                // Brackets are stripped so quoted and bare names share one entry: "[Wells]" and
                // "Wells" both look up "Wells".
                string s1 = s.Replace(oldValue, newValue).Replace("[", newValue);
                if (mapperMap.Contains((object)s1))
                    dataTable = (DataTable)mapperMap[(object)s1];
                return dataTable;
            }
            set
            {
                string oldValue = "]";
                string newValue = "";
                // Indexer assignment replaces an existing entry instead of throwing, so setting a
                // name twice keeps the latest table.
                mapperMap[(object)s.Replace(oldValue, newValue).Replace("[", newValue)] = (object)value;
            }
        }
    }
}
