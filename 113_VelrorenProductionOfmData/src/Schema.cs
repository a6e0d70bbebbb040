/*
 * Reads and changes database structure for Access files through ADOX and ADODB, for OLE DB sources
 * such as SQL Server and Oracle, and for SAP HANA through its own provider. For an Access file it
 * walks the linked tables and resolves each ODBC DSN or driver against the user ODBC registry
 * hive, then the machine hive. It fills caller dictionaries with per-source and per-table records,
 * and it can also turn a DSN into an OLE DB connection string. Most DDL and schema-query methods
 * call CreateNewConnection, which opens globCN or hanaCN from cnStr unless one is already open,
 * run logged SQL with passwords masked, and in finally pass the returned bOpened flag to
 * DisconnectFromDB so a connection that was already open stays open. Failures mostly come back
 * through a ref error string rather than exceptions, and the static owner lookups briefly register
 * an app id in ConfigCache and swap DataConfig.AppId around a DBQuery.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using Sap.Data.Hana;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;

using Velroren.Production.Ofm.Data.Config;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// All instance methods share the two connection fields, cnStr and SelStr, so two calls running
    /// at once on one instance would use the same connection object.
    /// </summary>
    public class Schema
    {
        string DBLoc = string.Empty;
        /// <summary>
        /// Holds the last SQL text built by a DDL method; CreateTable puts it into its error
        /// message, and DisconnectFromDB clears it when it closes a connection it opened.
        /// </summary>
        string SelStr = string.Empty;
        /// <summary>
        /// Set by the constructor or by DbType; it picks HANA versus OLE DB in CreateNewConnection
        /// and the SQL dialect in AddColumnToDB and CreateTable.
        /// </summary>
        DatabaseType dbType = DatabaseType.Unknown;
        /// <summary>
        /// Shared OLE DB connection for every type except HanaOdbc; CreateNewConnection opens it on
        /// demand and reuses it while its state is Open.
        /// </summary>
        OleDbConnection globCN = null;
        /// <summary>
        /// Counterpart of globCN used when DbType is HanaOdbc; GetPrimaryKeys and GetForeignKeys
        /// read from it in that case.
        /// </summary>
        HanaConnection hanaCN = null;
        /// <summary>
        /// Used as given both for OleDbConnection/HanaConnection and for the ADODB opens in
        /// RenameAccessTable, GetAccessTables and DoAccessTable.
        /// </summary>
        string cnStr = string.Empty;
        /// <summary>
        /// Passed as the separate user and password arguments of every ADODB Connection.Open here,
        /// not merged into the connection string; set through User and Password.
        /// </summary>
        string strUser = "";
        string strPwd = "";
        /// <summary>
        /// When true, identifiers get square brackets in AddColumnToDB, the rename/alter/drop
        /// column methods and CreateTblIndx; when false, only names containing a space get double
        /// quotes. It is public, so callers can override the constructor's choice.
        /// </summary>
        public bool bBrackets;

        /// <summary>
        /// Names of ADOX table properties on linked tables: the link source path (an Access or
        /// Excel file), the remote table name, the provider string holding ODBC entries such as
        /// DSN= or DRIVER=, and the cached credentials flag.
        /// </summary>
        public const string lnkTbl_srcTypeProp = "Jet OLEDB:Link Datasource";
        public const string lnkTbl_remoteTableProp = "Jet OLEDB:Remote Table Name";
        public const string lnkTbl_oledbConnectStrProp = "Jet OLEDB:Link Provider String";
        public const string lnkTbl_cachedPwdProp = "Jet OLEDB:Cache Link Name/Password";

        /// <summary>
        /// Set once in the constructor to the same value as bBrackets, so it is true for SQL Server
        /// as well as Access. AddColumnToDB tests its SQL Server branch first, so the type mappings
        /// keyed on this flag apply only when dbType is not SQL Server.
        /// </summary>
        private readonly bool bIsAccess;

        /// <summary>
        /// Creates an empty ACE database file at databaseName through the ADOX catalog. On failure
        /// it returns false and puts the exception message in strError; on success strError is left
        /// unchanged.
        /// </summary>
        public bool CreateDatabase(string databaseName, ref string strError)
        {
            ADOX.Catalog catalog = new ADOX.CatalogClass();

            bool bRet = true;

            try
            {
                catalog.Create("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseName + ";Jet OLEDB:Engine Type=5");
            }
            catch (Exception e)
            {
                strError = e.Message;
                bRet = false;
            }

            return bRet;
        }   // CreateDatabase()

        /// <summary>
        /// Opens the file over ACE, attaches an ADOX catalog and stops at the first table whose
        /// type is LINK or PASS-THROUGH. On an exception strError gets the message and the method
        /// returns the flag as found so far.
        /// </summary>
        public bool AccessDbHasLinks(string databaseName, ref string strError)
        {
            ADODB.Connection cn = new ADODB.Connection();

            ADOX.Catalog catalog = new ADOX.CatalogClass();
            bool bLinkFound = false;

            try
            {
                string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseName + ";Jet OLEDB:Engine Type=5";

                cn.Open(strConn, strUser, strPwd, 0);
                catalog.ActiveConnection = cn;
                bLinkFound = false;
                for (int j = 0; j < catalog.Tables.Count; j++)
                {
                    // Lowercasing makes the type test independent of how the provider capitalises
                    // it; GetConnectionInfos tests the same two type names.
                    string sTableType = catalog.Tables[j].Type.ToLower();
                    if (sTableType == "link" || sTableType == "pass-through")
                    {
                        bLinkFound = true;
                        break;
                    }
                }

                // finito
                cn.Close();
                cn = null;

                return bLinkFound;
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }

            return bLinkFound;
        }

        public static int IsConnectionMatched(List<string[]> infos, string[] strSearch)
        {
            int result = 0;

            return result;
        }

        /// <summary>
        /// True when the link's provider string contains "dsn=" or "driver=" in any case; for
        /// example ";DSN=default;APP=..." gives true. An empty or missing string gives false, which
        /// sends GetConnectionInfos down the file-link path.
        /// </summary>
        internal bool IsODBC(ADOX.Catalog catalog, int i)
        {
            bool bRet = false;
            string cnProp = (string)catalog.Tables[i].Properties[lnkTbl_oledbConnectStrProp].Value;
            if (string.IsNullOrEmpty(cnProp))
                return bRet;

            bRet = cnProp.ToLower().IndexOf("dsn=") > -1 ||
                cnProp.ToLower().IndexOf("driver=") > -1;
            return bRet;
        }
        /// <summary>
        /// Classifies a file link by its source path. ".xls", which also matches ".xlsx", gives
        /// Excel; otherwise ".mdb" or ".accdb" gives Access; any other path, or an empty one, gives
        /// Unknown. Example: "C:\d\f.accdb" gives Access.
        /// </summary>
        internal DatabaseType IsAccessOrExcel(ADOX.Catalog catalog, int i)
        {
            string srcType = (string)catalog.Tables[i].Properties[lnkTbl_srcTypeProp].Value;
            if (string.IsNullOrEmpty(srcType))
                return DatabaseType.Unknown;

            if (srcType.ToLower().IndexOf(".xls") > -1 ||
                srcType.ToLower().IndexOf(".xlsx") > -1)
                return DatabaseType.Excel;

            else if (srcType.ToLower().IndexOf(".mdb") > -1 ||
                srcType.ToLower().IndexOf(".accdb") > -1)
                return DatabaseType.Access;

            return DatabaseType.Unknown;
        }

        /// <summary>
        /// Succeeds only if a subkey named exactly strDrvMatch exists under
        /// Software\ODBC\ODBCINST.INI. The current-user hive is checked first and the machine hive
        /// only when the user hive lacks it. The type then comes from substrings of the driver name
        /// itself, not from registry values.
        /// </summary>
        public static DatabaseType MatchDriverToSource(string strDrvMatch)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software");
            if (key != null)
                key = key.OpenSubKey("ODBC");
            if (key != null)
                key = key.OpenSubKey("ODBCINST.INI");
            if (key != null)
                key = key.OpenSubKey(strDrvMatch);
        
            if (key == null)
            {
                key = Registry.LocalMachine.OpenSubKey("Software");
                if (key != null)
                    key = key.OpenSubKey("ODBC");
                if (key != null)
                    key = key.OpenSubKey("ODBCINST.INI");
                if (key != null)
                    key = key.OpenSubKey(strDrvMatch);
            }

            DatabaseType eDbmsType = DatabaseType.Unknown;
            if (key != null)
            {
                // Tests run in order and the first hit wins, case-insensitively: "Microsoft Access
                // Driver (*.mdb, *.accdb)" gives Access, "Microsoft Excel Driver" gives Excel, a
                // name containing "Oracle" gives Oracle and "SQL Server" gives SQLServer. A
                // registered driver that matches none of these stays Unknown.
                if (strDrvMatch.ToLower().IndexOf("microsoft access") > -1)
                    eDbmsType = DatabaseType.Access;
                /**
Since we are capable of supporting Excel and SQLServer databases as
far as connection strings, we can also treat them as Source Of Truth databases.
*/
                else if (strDrvMatch.ToLower().IndexOf("microsoft excel") > -1)
                    eDbmsType = DatabaseType.Excel;
                else if (strDrvMatch.ToLower().IndexOf("oracle") > -1)
                    eDbmsType = DatabaseType.Oracle;
                else if (strDrvMatch.ToLower().IndexOf("sql server") > -1)
                    eDbmsType = DatabaseType.SQLServer;
            }
            return eDbmsType;
        }       // MatchDriverToSource()

        /// <summary>
        /// Looks up the DSN name in Software\ODBC\ODBC.INI\ODBC Data Sources, whose values map each
        /// DSN name to its driver description, then classifies that description with the same
        /// substrings as MatchDriverToSource. strDSNMatch must be non-null, because it is
        /// lowercased before any lookup.
        /// </summary>
        public static DatabaseType MatchDsnToSource(string strDSNMatch)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software");
            if (key != null)
                key = key.OpenSubKey("ODBC");
            if (key != null)
                key = key.OpenSubKey("ODBC.INI");
            if (key != null)
                key = key.OpenSubKey("ODBC Data Sources");

            string foundName = null;
            bool foundKey = false;
            // Names are compared case-insensitively, so "prod" finds a DSN registered as "Prod".
            string matchThis = strDSNMatch.ToLower();
            DatabaseType eDbmsType = DatabaseType.Unknown;
            string valueStr = null;
            if (key != null)
            {
                foreach (string name in key.GetValueNames())
                {
                    // Skips the unnamed default value, which is not a DSN entry.
                    if (string.IsNullOrEmpty(name)) continue;
                    if (matchThis == name.ToLower())
                    {
                        foundName = name;
                        foundKey = true;
                        break;
                    }
                }
            }

            // Reading the value and closing the key are guarded; any exception is ignored and
            // leaves valueStr null, which yields Unknown.
            try
            {
                if (foundKey)
                    valueStr = (string)key.GetValue(foundName);
                if (key != null)
                {
                    key.Close();

                }
            }
            catch (System.Exception)
            {
            }

            // The machine hive is searched only when the user hive has no such DSN, so a user DSN
            // takes precedence over a system DSN of the same name.
            if (!foundKey)
            {
                key = Registry.LocalMachine.OpenSubKey("Software");
                if (key != null)
                    key = key.OpenSubKey("ODBC");
                if (key != null)
                    key = key.OpenSubKey("ODBC.INI");
                if (key != null)
                    key = key.OpenSubKey("ODBC Data Sources");

                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        if (string.IsNullOrEmpty(name)) continue;
                        if (matchThis == name.ToLower())
                        {
                            foundName = name;
                            foundKey = true;
                            break;
                        }
                    }
                }
                try
                {
                    if (foundKey)
                        valueStr = (string)key.GetValue(foundName);
                    if (key != null)
                    {
                        key.Close();
                    }
                }
                catch (System.Exception)
                {
                }
            }
            // Example: DSN "Prod" whose driver value is "SQL Server" gives SQLServer; a missing or
            // empty value gives Unknown.
            if (!string.IsNullOrEmpty(valueStr))
            {
                if (valueStr.ToLower().IndexOf("microsoft access") > -1)
                    eDbmsType = DatabaseType.Access;
                else if (valueStr.ToLower().IndexOf("microsoft excel") > -1)
                    eDbmsType = DatabaseType.Excel;
                else if (valueStr.ToLower().IndexOf("oracle") > -1)
                    eDbmsType = DatabaseType.Oracle;
                else if (valueStr.ToLower().IndexOf("sql server") > -1)
                    eDbmsType = DatabaseType.SQLServer;
            }

            return eDbmsType;
        }       // MatchDsnToSource()

        /// <summary>
        /// Reads the "server" value, its name matched case-insensitively, from the DSN's own key
        /// Software\ODBC\ODBC.INI\&lt;dsn&gt;. The user hive is read first and the machine hive
        /// only if the user hive had no such value; returns null when neither has it.
        /// </summary>
        public static string GetServerFromSQLServerDSN(string strDSNMatch)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software");
            if (key != null)
                key = key.OpenSubKey("ODBC");
            if (key != null)
                key = key.OpenSubKey("ODBC.INI");
            if (key != null)
                key = key.OpenSubKey(strDSNMatch);

            string valueStr = null;
            bool foundKey = false;
            string matchThis = "server";

            if (key != null)
            {
                foreach (string name in key.GetValueNames())
                {
                    if (string.IsNullOrEmpty(name)) continue;
                    if (matchThis == name.ToLower())
                    {
                        valueStr = (string)key.GetValue(name);
                        foundKey = true;
                        break;
                    }
                }
            }

            try
            {
                if (key != null)
                {
                    key.Close();

                }
            }
            catch (System.Exception)
            {
            }

            if (!foundKey)
            {
                key = Registry.LocalMachine.OpenSubKey("Software");
                if (key != null)
                    key = key.OpenSubKey("ODBC");
                if (key != null)
                    key = key.OpenSubKey("ODBC.INI");
                if (key != null)
                    key = key.OpenSubKey(strDSNMatch);

                if (key != null)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        if (string.IsNullOrEmpty(name)) continue;
                        if (matchThis == name.ToLower())
                        {
                            valueStr = (string)key.GetValue(name);
                            foundKey = true;
                            break;

                        }
                    }
                }
                try
                {
                    if (key != null)
                    {
                        key.Close();

                    }
                }
                catch (System.Exception)
                {
                }
            }
            return valueStr;
        }  // GetServerFromSQLServerDSN()

        /// <summary>
        /// Returns the text after strEntry up to the next ';' or the end, in its original case, or
        /// an empty string when the entry is absent or empty. strEntry must already be lower case,
        /// because only connectProp is lowercased. Trace: "ODBC;DRIVER={SQL
        /// Server};SERVER=db1;DATABASE=x" with "server=" finds index 25 and the next ';' at 35, so
        /// the length is 35-25-7 = 3, giving "db1".
        /// </summary>
        private string GetEntryFromConnectStr(string connectProp, string strEntry)
        {
            string result = string.Empty;
            int iStart = connectProp.ToLower().IndexOf(strEntry);
            if (iStart == -1)
                return result;

            // Searches for ';' from the entry's start; if there is none, the value runs to the end
            // of the string.
            int iEnd = connectProp.ToLower().IndexOf(';', iStart);
            if (iEnd == -1)
                iEnd = connectProp.Length;

            int iLen = iEnd - iStart - strEntry.Length;
            if (iLen > connectProp.Length)
                iLen = connectProp.Length;

            string strTest = iLen > -1 ? connectProp.Substring(iStart + strEntry.Length, iLen) : result;
            if (!string.IsNullOrEmpty(strTest))
                result = strTest;
            return result;
        }   // GetEntryFromConnectStr()

        /// <summary>
        /// For each LINK or PASS-THROUGH table in the Access file, works out where its data lives.
        /// connectInfos gets one DataSourceInfo per source key (the DSN or driver name for ODBC
        /// links, the file path otherwise), and tableInfos gets one TableInfo per Access table
        /// name. Returns how many tables were recorded; tables whose source cannot be resolved are
        /// skipped and described in localErrors.
        /// </summary>
        public int GetConnectionInfos(string databaseName, System.Collections.IDictionary tableInfos, System.Collections.IDictionary connectInfos, 
            ref string strError)
        {
            ADODB.Connection cn = new ADODB.Connection();
            ADOX.Catalog catalog = new ADOX.Catalog();
            int cnt = 0;
            // Per-table problems collect here instead of stopping the loop; they reach strError at
            // the end only if no message is already stored there.
            List<string> localErrors = new List<string>();

            try
            {
                string strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + databaseName + ";Jet OLEDB:Engine Type=5";

                cn.Open(strConn, strUser, strPwd, 0);
                catalog.ActiveConnection = cn;
                string sTableType;
                DatabaseType eOwningDbmsType = DatabaseType.Unknown;
                string sourceKey;
                string strDomain = "dsn=";
                string strDomainTry2 = "driver=";
                string oracleTNSName;
                string serverName;
                string databaseProp, dsnValue;
                bool bFoundDsnPsw = false;
                bool bFoundDrv = false;
                bool bLinkTableErr = false;

                for (int j = 0; j < catalog.Tables.Count; j++)
                {
                    // Per-table values are reset so a table that fails never inherits the DSN,
                    // server or TNS name of the previous table.
                    bFoundDrv = bFoundDsnPsw = false;
                    dsnValue = null;
                    oracleTNSName = null;
                    serverName = null;
                    databaseProp = null;

                    sTableType = catalog.Tables[j].Type.ToLower();
                    // Makes sure the "Processing table name" header line is written once per
                    // table, before that table's first specific error line.
                    bLinkTableErr = false;

                    if (sTableType == "link" || sTableType == "pass-through") // root is the DSN
                    {
                        {    
                            /*
                             * examples of the Properties:
                             * Excel: Jet OLEDB:Link Datasource = C:\...\file.xls
                             * Access: Jet OLEDB:Link Datasource = C:\...\Temp\file.mdb
                             * ODBC: Jet OLEDB:Link Provider String = ODBC;DRIVER={Microsoft Access Driver (*.mdb, *.accdb)};DATABASE=C:\...;DSN=abc
                             * ODBC: Jet OLEDB:Link Provider String = ;DSN=default;APP=Microsoft Office Excel;WSID=...
                             * 
                             * . . . NOTE: "Jet OLEDB:Remote Table Name" returns the name of the original table the link references
                             */
                            string cnProp = (string)catalog.Tables[j].Properties[lnkTbl_oledbConnectStrProp].Value;
                            // ODBC links carry their source only as DSN= or DRIVER= entries, so
                            // the registry is consulted; other links point at a file path in the
                            // link datasource property.
                            if (IsODBC(catalog, j))
                            {
                                bFoundDsnPsw = true;

                                // we need to look into the registry for our DSN
                                //  since Microsoft Excel and Oracle Data Sources do not supply their Sources in the passed on Link properties...

                                dsnValue = GetEntryFromConnectStr(cnProp, strDomain);
                                if (string.IsNullOrEmpty(dsnValue))
                                {
                                    dsnValue = GetEntryFromConnectStr(cnProp, strDomainTry2);
                                    if (!string.IsNullOrEmpty(dsnValue))
                                    {
                                        dsnValue = dsnValue.Replace("{", "").Replace("}", "");
                                        bFoundDrv = true;   // we can sniff and match the Driver
                                    }
                                }
                                if (string.IsNullOrEmpty(dsnValue))
                                {
                                    {
                                        if (!bLinkTableErr)
                                        {
                                            localErrors.Add("Processing table name: " + catalog.Tables[j].Name +
                                                " with connection properties: " + cnProp);
                                            bLinkTableErr = true;
                                        }
                                        localErrors.Add("Data Source Name not found!");
                                    }
                                    continue;
                                }

                                // A driver name is checked against installed drivers and a DSN
                                // against registered data sources; both give Unknown when nothing
                                // matches.
                                if (bFoundDrv)
                                    eOwningDbmsType = MatchDriverToSource(dsnValue);
                                else
                                    eOwningDbmsType = MatchDsnToSource(dsnValue);

                                // Oracle links need a TNS name from DBQ=, or from SERVER= when
                                // DBQ= is absent or empty; without either, the table is skipped.
                                if (eOwningDbmsType == DatabaseType.Oracle)
                                {
                                    oracleTNSName = GetEntryFromConnectStr(cnProp, "dbq=");
                                    if (string.IsNullOrEmpty(oracleTNSName))
                                    {
                                        oracleTNSName = GetEntryFromConnectStr(cnProp, "server=");
                                        if (string.IsNullOrEmpty(oracleTNSName))
                                        {
                                            {
                                                if (!bLinkTableErr)
                                                {
                                                    localErrors.Add("Processing table name: " + catalog.Tables[j].Name +
                                                        " with connection properties: " + cnProp);
                                                    bLinkTableErr = true;
                                                }
                                                localErrors.Add("Oracle TNS name not found!");
                                            }
                                            continue;
                                        }
                                    }
                                }
                                else if (eOwningDbmsType == DatabaseType.SQLServer)
                                {
                                    databaseProp = GetEntryFromConnectStr(cnProp, "database=");
                                    if (string.IsNullOrEmpty(databaseProp))
                                    {
                                        {
                                            if (!bLinkTableErr)
                                            {
                                                localErrors.Add("Processing table name: " + catalog.Tables[j].Name +
                                                    " with connection properties: " + cnProp);
                                                bLinkTableErr = true;
                                            }
                                            localErrors.Add("SQL Server database name not found!");
                                        }
                                        continue;
                                    }
                                    if (bFoundDrv)
                                        serverName = GetEntryFromConnectStr(cnProp, "server=");
                                    else
                                        serverName = GetServerFromSQLServerDSN(dsnValue);

                                    if (string.IsNullOrEmpty(serverName))
                                    {
                                        {
                                            if (!bLinkTableErr)
                                            {
                                                localErrors.Add("Processing table name: " + catalog.Tables[j].Name +
                                                    " with connection properties: " + cnProp);
                                                bLinkTableErr = true;
                                            }
                                            localErrors.Add("SQL Server server name not found!");
                                        }
                                        continue;
                                    }
                                }
                                else
                                {
                                    {
                                        if (!bLinkTableErr)
                                        {
                                            localErrors.Add("Processing table name: " + catalog.Tables[j].Name +
                                                " with connection properties: " + cnProp);
                                            bLinkTableErr = true;
                                        }
                                        localErrors.Add("Database type unknown!");
                                    }
                                    continue;
                                }
                            }
                            else
                            {
                                // File links take their type from the path extension, and the path
                                // itself becomes databaseProp and the source key. A path with an
                                // unrecognised extension is still recorded, with type Unknown.
                                eOwningDbmsType = IsAccessOrExcel(catalog, j);
                                databaseProp = (string)catalog.Tables[j].Properties[lnkTbl_srcTypeProp].Value;
                                if (string.IsNullOrEmpty(databaseProp))
                                {
                                    if (!bLinkTableErr)
                                    {
                                        localErrors.Add("Processing table name: " + catalog.Tables[j].Name +
                                            " with connection properties: " + cnProp);
                                        bLinkTableErr = true;
                                    }
                                    localErrors.Add("Access or Excel file path not found or database type is unknown!");
                                    continue;
                                }
                            }

                            if (bFoundDsnPsw)
                                sourceKey = dsnValue;
                            else
                                sourceKey = databaseProp;
                            // The first table seen for a source key creates its DataSourceInfo;
                            // later tables with the same key reuse it, and their own server or TNS
                            // values are not stored.
                            if (!connectInfos.Contains(sourceKey))
                            {
                                DataSourceInfo DSourceInfo = new DataSourceInfo();
                                DSourceInfo.database = databaseProp;
                                DSourceInfo.driver = eOwningDbmsType;
                                DSourceInfo.strServer = serverName;
                                DSourceInfo.strTNSName = oracleTNSName;
                                DSourceInfo.sourceKey = sourceKey;
                                DSourceInfo.strDSN = dsnValue;
                                connectInfos[sourceKey] = DSourceInfo;
                            }

                            TableInfo tableInfo = new TableInfo();
                            tableInfo.accessTableName = catalog.Tables[j].Name;
                            // This is the remote name as stored on the link, before any owner
                            // prefix is split off below.
                            tableInfo.remoteTableName = (string)catalog.Tables[j].Properties[lnkTbl_remoteTableProp].Value;
                            tableInfo.sourceKey = sourceKey;

                            // For Oracle and SQL Server ODBC links, an "OWNER.TABLE" remote name
                            // is split so owner and table are stored apart; for example
                            // "HR.EMPLOYEES" gives owner "HR" and name "EMPLOYEES". A name with
                            // two or more dots, such as "db.dbo.T", is kept whole.
                            if (bFoundDsnPsw)
                            {
                                if (eOwningDbmsType == DatabaseType.Oracle || eOwningDbmsType == DatabaseType.SQLServer)
                                {
                                    if (!string.IsNullOrEmpty(tableInfo.remoteTableName)
                                        && tableInfo.remoteTableName.IndexOf('.') > -1)
                                    {
                                        // eg OWNER.TABLE we need to get rid of the OWNER and store it as owner!!
                                        string[] ownerTable = tableInfo.remoteTableName.Split('.');
                                        if (ownerTable.Length == 2)
                                        {
                                            tableInfo.remoteTableName = ownerTable[1];
                                            if (eOwningDbmsType == DatabaseType.Oracle || eOwningDbmsType == DatabaseType.SQLServer)
                                                tableInfo.owner = ownerTable[0];
                                            else
                                                tableInfo.owner = string.Empty;
                                        }
                                    }
                                }
                            }
                            // Keyed by Access table name, so each link appears once; cnt counts
                            // every table that reaches this point.
                            tableInfos[tableInfo.accessTableName] = tableInfo;
                            cnt++;
                        }
                    }
                }

                // finito
                cn.Close();
                cn = null;
            }

            catch (System.Exception e)
            {
                // After an exception the connection is closed if it is still open. cnt keeps the
                // tables recorded before the failure, and the exception message takes precedence
                // over the collected table errors.
                strError = e.Message;
                if ((cn.State & (int)ADODB.ObjectStateEnum.adStateOpen) != 0)
                    cn.Close();
            }

            // Each collected line ends with "\n". This also runs after a successful scan, so a
            // partial result can come back with a non-empty strError.
            if (string.IsNullOrEmpty(strError) && localErrors.Count > 0)
            {
                strError = string.Empty;
                foreach (string strLocal in localErrors)
                    strError += strLocal + "\n";
            }

            return cnt;
        }

        /**
         * for SQLServer: ["Database", "Server"]
         * for Oracle: ["Data Source"]
         * for Access/Excel: ["Dbq"]
         */
        public static string[] GetODBCParts(string strDSNMatch, out DatabaseType eDbmsType)
        {
            // Classifies the DSN first and returns null for Unknown, then reads the needed values
            // from the DSN's own key Software\ODBC\ODBC.INI\<dsn>, user hive first.
            eDbmsType = MatchDsnToSource(strDSNMatch);
            if (eDbmsType == DatabaseType.Unknown)
                return null;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software");
            if (key != null)
                key = key.OpenSubKey("ODBC");
            if (key != null)
                key = key.OpenSubKey("ODBC.INI");
            if (key != null)
                key = key.OpenSubKey(strDSNMatch);

            string[] odbcParts = null;
            bool foundKey = false;
            
            string[] matchThis = null;
            int [] matchlen = null;

            // matchThis lists the registry value names to look for and matchlen gives the output
            // slot for each. SQL Server puts "database" in slot 0 and "server" in slot 1. Oracle
            // writes "servername" and then "server" into slot 0, so "server" wins when both exist.
            // Access and Excel put "dbq" in slot 0, and any slot left unmatched stays null.
            switch (eDbmsType)
            {
                case DatabaseType.Oracle:
                    matchThis = new string[2] { "servername", "server" };
                    odbcParts = new string[1] { null };
                    matchlen = new int[2] { 0, 0 };
                    break;
                case DatabaseType.SQLServer:
                    matchThis = new string[2] { "database", "server" };
                    odbcParts = new string[2] { null, null };
                    matchlen = new int[2] { 0, 1 };
                    break;
                case DatabaseType.Access:
                case DatabaseType.Excel:
                    matchThis = new string[1] { "dbq" };
                    odbcParts = new string[1] { null };
                    matchlen = new int[2] { 0, 0 };
                    break;
                default:
                    return odbcParts;
            }


            if (key != null)
            {
                for (int cnt = 0; cnt < matchThis.Length; cnt++)
                {
                    foreach (string name in key.GetValueNames())
                    {
                        if (string.IsNullOrEmpty(name)) continue;
                        // Value names are compared case-insensitively against the lower-case
                        // targets, so "Database" or "DBQ" match.
                        if (matchThis[cnt] == name.ToLower())
                        {
                            odbcParts[matchlen[cnt]] = (string)key.GetValue(name);
                            foundKey = true;
                            break;
                        }
                    }
                }
            }

            try
            {
                if (key != null)
                {
                    key.Close();

                }
            }
            catch (System.Exception)
            {
            }

            // The machine hive is read only when the user hive gave no value at all; values
            // already found in the user hive are kept even if others are missing.
            if (!foundKey)
            {
                key = Registry.LocalMachine.OpenSubKey("Software");
                if (key != null)
                    key = key.OpenSubKey("ODBC");
                if (key != null)
                    key = key.OpenSubKey("ODBC.INI");
                if (key != null)
                    key = key.OpenSubKey(strDSNMatch);

                if (key != null)
                {
                    for (int cnt = 0; cnt < matchThis.Length; cnt++)
                    {
                        foreach (string name in key.GetValueNames())
                        {
                            if (string.IsNullOrEmpty(name)) continue;
                            if (matchThis[cnt] == name.ToLower())
                            {
                                odbcParts[matchlen[cnt]] = (string)key.GetValue(name);
                                foundKey = true;
                                break;
                            }
                        }
                    }
                }
                try
                {
                    if (key != null)
                    {
                        key.Close();

                    }
                }
                catch (System.Exception)
                {
                }
            }
            return odbcParts;
        }   // GetODBCParts()

        /**
         * create an oleDb connection string
         */
        public static string BuildOleDBConnectionStringFromODBC(string strDSN, string user, string pwd, out DatabaseType eDbmsType)
        {
            // Turns a registered DSN into an OLE DB connection string. It returns an empty string
            // when the DSN is empty or unregistered, is of a type with no mapping here, or lacks
            // both server and database entries.
            string cn = "";
            eDbmsType = DatabaseType.Unknown;

            if (string.IsNullOrEmpty(strDSN))
                return string.Empty;
            
            cn = "Provider=";
            string strServer = string.Empty;
            string strDBName = null;

            string[] odbcParts = GetODBCParts(strDSN, out eDbmsType);
            if (odbcParts == null || odbcParts.Length < 1)
                return string.Empty;

            // Stays false in this method, so Excel gets the "Excel 8.0" extended properties and an
            // Access path without an extension gets ".mdb".
            bool bIs2007Format = false;
            // Picks the provider: SQLOLEDB for SQL Server, with database and server from slots 0
            // and 1, or the ACE provider for Access and Excel, with the Dbq file path as the data
            // source. For Oracle neither name is set, so the check below returns an empty string.
            switch (eDbmsType)
            {
                case DatabaseType.SQLServer:
                    if (odbcParts.Length != 2)
                        odbcParts = null;
                    else
                    {
                        strDBName = odbcParts[0];
                        strServer = odbcParts[1];
                    }
                    cn += "SQLOLEDB";

                    break;
                case DatabaseType.Access:
                case DatabaseType.Excel:
                    strServer = odbcParts[0];
                    cn += "Microsoft.ACE.OLEDB.12.0";   // excel 12.0
                    break;
                default:
                    break;
            }

            // Can we continue to build our oledb connection string??
            if (null == odbcParts || string.IsNullOrEmpty(strDBName) && string.IsNullOrEmpty(strServer))
            {
                return string.Empty;
            }

            bool bUserAdded = false;
            // User ID and Password are added only when non-empty; with neither, SQL Server falls
            // back to Windows authentication through Integrated Security=SSPI.
            if (!string.IsNullOrEmpty(user))
            {
                cn += ";User ID=";
                cn += user;
                bUserAdded = true;
            }
            if (!string.IsNullOrEmpty(pwd))
            {
                cn += ";Password=";
                cn += pwd;
                bUserAdded = true;
            }
            if (!bUserAdded && eDbmsType == DatabaseType.SQLServer)
                cn += ";Integrated Security=SSPI";

            // Example: a SQL Server DSN with Database "Sales", Server "db1" and no credentials
            // gives "Provider=SQLOLEDB;Integrated Security=SSPI;Data Source=db1;Initial
            // Catalog=Sales". Access with Dbq "C:\d\f" gives "...;Data Source=C:\d\f.mdb; Persist
            // Security Info=False;" followed by whitespace.
            switch (eDbmsType)
            {
                case DatabaseType.SQLServer:
                case DatabaseType.Oracle:
                    cn += ";Data Source=";
                    cn += strServer;
                    break;
                case DatabaseType.Excel:
                    cn += ";Data Source=";
                    cn += strServer;
                    cn += !bIs2007Format ? ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"" : ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\"";
                    break;
                case DatabaseType.Access:
                    cn += ";Data Source=";
                    cn += strServer;
                    if (string.IsNullOrEmpty(Path.GetExtension(strServer)))
                    {
                        cn += bIs2007Format ? ".accdb" : ".mdb";
                    }
                    cn += "; Persist Security Info=False;\n\t\t\t\t";
                    break;
                // Any other type, HanaOdbc included, discards what was built and returns an empty
                // string.
                case DatabaseType.HanaOdbc:
                default:
                    cn = string.Empty;
                    break;
            }
            // Initial Catalog is appended after the data source, and only for SQL Server.
            switch (eDbmsType)
            {
                case DatabaseType.SQLServer:
                    cn += ";Initial Catalog=";
                    cn += strDBName;
                    break;
                default:
                    break;
            }

            return cn;
        }   // BuildOleDBConnectionStringFromODBC()

        /**
         * ACCess only!
        */
        public bool RenameAccessTable(string oldName, string newName)
        {
                // Renames the first ADOX catalog table whose name equals oldName exactly
                // (case-sensitive) and returns false when none matches. It opens cnStr through
                // ADODB with no try block, so exceptions reach the caller; RenameTable catches
                // them when it calls this for "ACCESS".
                ADODB.Connection cn = new ADODB.Connection();
                ADOX.Catalog catalog = new ADOX.Catalog();

                cn.Open(cnStr, strUser, strPwd, 0);
                catalog.ActiveConnection = cn;
                bool bRename = false;
                for (int i = 0; i < catalog.Tables.Count; i++)
                {
                    if (catalog.Tables[i].Name == oldName)
                    {
                        catalog.Tables[i].Name = newName;
                        bRename = true;
                        break;
                    }
                }
                cn.Close();
                cn = null;
                return bRename;

        }

        /// <summary>
        /// Appends rows to dt, which must already have Qualifier, Owner, TableName and Type
        /// columns. Unless strTableType is "view" in any case, catalog tables other than SYSTEM
        /// TABLE and ACCESS TABLE are added as "Table", and linked tables are included.
        /// </summary>
        public bool GetAccessTables(DataTable dt, string strTable, string strTableType)
        {

            ADODB.Connection cn = new ADODB.Connection();
            ADOX.Catalog catalog = new ADOX.Catalog();

            cn.Open(cnStr, strUser, strPwd, 0);
            catalog.ActiveConnection = cn;
            bool bRename = false;

            // strTableType must not be null, since it is lowercased here.
            strTableType = strTableType.ToLower();
            
            DataRow row;
            string srchThis = string.IsNullOrEmpty(strTable) ? string.Empty : strTable.ToLower();
            bool bGetAllTables = string.IsNullOrEmpty(srchThis);

            if (strTableType != "view")
            {
                for (int i = 0; i < catalog.Tables.Count; i++)
                {
                    if (catalog.Tables[i].Type == "SYSTEM TABLE" || catalog.Tables[i].Type == "ACCESS TABLE")
                        continue;

                    // A non-empty strTable filters names case-insensitively, and the loop stops
                    // after its first match.
                    if (!string.IsNullOrEmpty(srchThis) && srchThis != catalog.Tables[i].Name.ToLower())      // case insensivive comparison
                        continue;

                    row = dt.NewRow();
                    row["Qualifier"] = string.Empty;
                    row["Owner"] = string.Empty;
                    row["TableName"] = catalog.Tables[i].Name;
                    row["Type"] = "Table";

                    dt.Rows.Add(row);
                    if (!string.IsNullOrEmpty(srchThis))
                        break;
                }
            }
            else
                bGetAllTables = true;       // just get the views

            // Catalog procedures are listed as "View" when no name filter is given or when views
            // were asked for; with a name filter and a non-view type they are skipped. Example:
            // strTable "" with type "table" lists all user tables, then all procedures.
            if (bGetAllTables)
            {
                for (int i = 0; i < catalog.Procedures.Count; i++)
                {
                    if (!string.IsNullOrEmpty(srchThis) && srchThis != catalog.Procedures[i].Name.ToLower())      // case insensivive comparison
                        continue;

                    row = dt.NewRow();
                    row["Qualifier"] = string.Empty;
                    row["Owner"] = string.Empty;
                    row["TableName"] = catalog.Procedures[i].Name;
                    row["Type"] = "View";

                    dt.Rows.Add(row);
                    if (!string.IsNullOrEmpty(srchThis))
                        break;
                }
            }
            cn.Close();
            cn = null;
            return bRename;

        }

        /// <summary>
        /// Opens hanaCN for HanaOdbc and globCN otherwise, in each case only when the field is null
        /// or not Open. bOpened is true only when this call opened a new connection, and the method
        /// returns false with the exception message in strError when opening fails. Callers pass
        /// bOpened to DisconnectFromDB so they close only what they opened.
        /// </summary>
        internal bool CreateNewConnection(ref string strError, out bool bOpened)
        {
            bOpened = false;
            try
            {
                if (DbType == DatabaseType.HanaOdbc)
                {
                    if (hanaCN == null || hanaCN.State != ConnectionState.Open)
                    {
                        hanaCN = new HanaConnection(cnStr);
                        hanaCN.Open();
                        bOpened = true;
                    }
                }
                else if (globCN == null || globCN.State != ConnectionState.Open)
                {
                    globCN = new OleDbConnection(cnStr);
                    globCN.Open();
                    bOpened = true;
                }
                return true;
            }
            catch (System.Exception e)
            {
                strError = e.Message;
                return false;
            }
        }   // CreateNewConnection()

        /// <summary>
        /// Does nothing unless the caller's CreateNewConnection opened the connection; then it
        /// clears SelStr and closes and disposes whichever connection fields are set. A failure
        /// while closing is written to strError, which makes the bool-returning callers report
        /// failure.
        /// </summary>
        public void DisconnectFromDB(ref string strError, bool bOpened)
        {
            if (!bOpened)
                return;

            try
            {
                SelStr = string.Empty;
                if (globCN != null)
                {
                    globCN.Close();
                    globCN.Dispose();
                    globCN = null;
                }
                if (hanaCN != null)
                {
                    hanaCN.Close();
                    hanaCN.Dispose();
                    hanaCN = null;
                }
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }
        }   // DisconnectFromDB()

        /// <summary>
        /// Masks the value after any "password" or "pwd" key, case-insensitive, up to the next ';',
        /// and keeps the key's own spelling. Example: "Data Source=x;PWD = s3;User ID=u" becomes
        /// "Data Source=x;PWD=*****;User ID=u". It is applied wherever a connection string is
        /// logged here.
        /// </summary>
        private static string HidePassword(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return connectionString;
            return Regex.Replace(connectionString, @"(password|pwd)\s*=[^;]*", "$1=*****", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Builds one column definition, such as "[Name] TEXT(50) NOT NULL", for CREATE TABLE or
        /// ALTER TABLE ADD. Type names are compared case-sensitively, so the mappings fire only for
        /// upper-case input.
        /// </summary>
        public string AddColumnToDB(string ColumnName, string ColumnType, int len, bool bKey)
        {
            // A column named "date" in any case always becomes [Date]. Otherwise bBrackets takes
            // precedence, and double quotes are used only for names containing a space.
            if (ColumnName.ToLower().Equals("date"))
                ColumnName = "[Date]";
            else if (bBrackets)
                ColumnName = "[" + ColumnName + "]";
            else if (ColumnName.Contains(" "))
                ColumnName = "\"" + ColumnName + "\"";

            // Each type gets at most one mapping per target, so SQL Server DOUBLE becomes FLOAT
            // and is not turned into REAL. SQL Server: LONGBINARY to VARBINARY(MAX), DOUBLE or
            // DECIMAL to FLOAT, FLOAT to REAL. Access: DECIMAL to DOUBLE, FLOAT to SINGLE. Oracle:
            // LONGBINARY to BLOB, DATETIME to DATE, DECIMAL or DOUBLE to NUMBER(28,12).
            if (dbType == DatabaseType.SQLServer)
            {
                if (ColumnType == "LONGBINARY")
                    ColumnType = "VARBINARY(MAX)";
                else if (ColumnType == "DOUBLE" || ColumnType == "DECIMAL")
                    ColumnType = "FLOAT";
                else if (ColumnType == "FLOAT")
                    ColumnType = "REAL";
            }
            else if (bIsAccess && ColumnType == "DECIMAL")
                ColumnType = "DOUBLE";
            else if (bIsAccess && ColumnType == "FLOAT")
                ColumnType = "SINGLE";
            else if (dbType == DatabaseType.Oracle)
            {
                if (ColumnType == "LONGBINARY")
                    ColumnType = "BLOB";
                else if (ColumnType == "DATETIME")
                    ColumnType = "DATE";
                else if (ColumnType == "DECIMAL" || ColumnType == "DOUBLE")
                    ColumnType = "NUMBER(28,12)";
            }

            // A negative length means unbounded: Access TEXT or VARCHAR becomes MEMO with no
            // length, and any other case uses 1000.
            if (len < 0)
            {
                if (dbType == DatabaseType.Access && (ColumnType == "TEXT" || ColumnType == "VARCHAR"))
                    ColumnType = "MEMO";
                else
                    len = 1000;
            }

            string strColumn = ColumnName + " " + ColumnType;
            // Oracle VARCHAR is written as VARCHAR2; ColumnType itself stays "VARCHAR", so the
            // length is still added below.
            if (dbType == DatabaseType.Oracle && ColumnType == "VARCHAR")
                strColumn += "2";
            // Access text lengths are capped at 255; for example 300 becomes TEXT(255).
            if (dbType == DatabaseType.Access && len > 255)
                len = 255;
            // Only TEXT and VARCHAR get a length, and a zero length gives "(0)". Example: Oracle
            // with ("Name", "VARCHAR", -1, true) and no brackets gives "Name VARCHAR2(1000) NOT
            // NULL".
            if (ColumnType == "TEXT" || ColumnType == "VARCHAR")
                strColumn += "(" + len.ToString() + ")";
            // Key columns only get NOT NULL; no key constraint is written here.
            if (bKey)
                strColumn += " NOT NULL";
            return strColumn;
        }   // AddColumnToDB()

        /// <summary>
        /// Adds one column with "ALTER Table &lt;qual&gt; ADD &lt;definition&gt;", taking the
        /// definition from the overload above and running it on globCN.
        /// </summary>
        public void AddColumnToDB(string qualTableName, string TableName, string ColumnName, string ColumnType, int len, ref string strError)
        {
            bool bOpened = false;

            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        SelStr = "ALTER Table " + qualTableName + " ADD " + AddColumnToDB(ColumnName, ColumnType, len, false);
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = SelStr;
                        cmd.Connection = globCN;
                        // The masked connection string and then the SQL are logged before
                        // execution, so the log shows the statement even when it fails.
                        Utils.WriteLogLine(HidePassword(cnStr));
                        Utils.WriteLogLine(cmd.CommandText);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                    strError = "Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: AddColumnToDB() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
        }   // AddColumnToDB()

        /// <summary>
        /// Renames a column in three steps: add the new column, copy each row's value across with
        /// UPDATE, then drop the old column. A failure stops the sequence and leaves earlier steps
        /// applied; for example, if the UPDATE fails, the new column exists and the old one is
        /// kept. The new column uses "ADD COLUMN" syntax.
        /// </summary>
        public void RenameColumnToDB(string qualTableName, string TableName, string newColumnName, string oldColumnName, string ColumnType, int len, ref string strError)
        {
            bool bOpened = false;

            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        SelStr = "ALTER Table " + qualTableName + " ADD COLUMN " + AddColumnToDB(newColumnName, ColumnType, len, false);
                        SelStr += ";";
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = SelStr;
                        cmd.Connection = globCN;
                        Utils.WriteLogLine(HidePassword(cnStr));
                        Utils.WriteLogLine(cmd.CommandText);
                        cmd.ExecuteNonQuery();
                    }

                    // AddColumnToDB quoted only its own copy of the new name, so both names are
                    // quoted again here for the UPDATE and DROP statements.
                    if (bBrackets)
                        oldColumnName = "[" + oldColumnName + "]";
                    else if (oldColumnName.Contains(" "))
                        oldColumnName = "\"" + oldColumnName + "\"";

                    if (newColumnName.ToLower().Equals("date"))
                        newColumnName = "[Date]";
                    else if (bBrackets)
                        newColumnName = "[" + newColumnName + "]";
                    else if (newColumnName.Contains(" "))
                        newColumnName = "\"" + newColumnName + "\"";

                    // With brackets this reads "UPDATE T SET [NewCol]=[OldCol]"; there is no WHERE
                    // clause, so every row is copied.
                    SelStr = "UPDATE " + qualTableName + " SET " + newColumnName + "=" + oldColumnName;
                    using (OleDbCommand cmdUpdate = new OleDbCommand(SelStr, globCN))
                    {
                        Utils.WriteLogLine(cmdUpdate.CommandText);
                        cmdUpdate.ExecuteNonQuery();
                    }

                    // The drop comes last so the old values are copied before the column
                    // disappears.
                    SelStr = "ALTER TABLE " + qualTableName + " DROP COLUMN " + oldColumnName;
                    using (OleDbCommand cmdDrop = new OleDbCommand(SelStr, globCN))
                    {
                        Utils.WriteLogLine(cmdDrop.CommandText);
                        cmdDrop.ExecuteNonQuery();
                    }
                }
                else
                    strError = "Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: RenameColumnToDB() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
        }   // RenameColumnToDB()

        /// <summary>
        /// A positive len always produces VarChar(len) and ignores type; otherwise type is used as
        /// given, without the dialect mapping of AddColumnToDB. Example: len 50 gives "ALTER Table
        /// T ALTER COLUMN [c] VarChar(50)".
        /// </summary>
        public void AlterColumnInDB(string qualTable, string Table, string Column, string type, int len, ref string strError)
        {
            bool bOpened = false;

            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        if (bBrackets)
                            Column = "[" + Column + "]";
                        else if (Column.Contains(" "))
                            Column = "\"" + Column + "\"";

                        if (len > 0)
                            SelStr = "ALTER Table " + qualTable + " ALTER COLUMN " + Column + " VarChar(" + len.ToString() + ")";
                        else
                            SelStr = "ALTER Table " + qualTable + " ALTER COLUMN " + Column + " " + type;

                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = SelStr;
                        cmd.Connection = globCN;
                        Utils.WriteLogLine(HidePassword(cnStr));
                        Utils.WriteLogLine(cmd.CommandText);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                    strError = "Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: AlterColumnInDB() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
        }   // AlterColumnInDB()

        /// <summary>
        /// Drops one column; its name is quoted by the same bBrackets-or-space rule as the other
        /// column methods.
        /// </summary>
        public void DeleteColumnFromDB(string qualTableName, string TableName, string ColumnName, ref string strError)
        {
            bool bOpened = false;

            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        if (bBrackets)
                            ColumnName = "[" + ColumnName + "]";
                        else if (ColumnName.Contains(" "))
                            ColumnName = "\"" + ColumnName + "\"";

                        SelStr = "ALTER Table " + qualTableName + " DROP COLUMN " + ColumnName;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = SelStr;
                        cmd.Connection = globCN;
                        Utils.WriteLogLine(HidePassword(cnStr));
                        Utils.WriteLogLine(cmd.CommandText);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                    strError = "Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: DeleteColumnFromDB() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
        }   // DeleteColumnFromDB()

        /// <summary>
        /// Case-insensitive linear search that returns the first matching index or -1. The loop
        /// breaks on a match, leaving index at that position; without a match index ends equal to
        /// nCount. Example: ["ID","Name"] with "name" gives 1. Neither the array, its items nor
        /// strSearch may be null.
        /// </summary>
        public static int IndexFromValue(string[] strings, string strSearch)
        {
            int nCount = strings.Length;
            int index;
            bool bFound = false;

            for (index = 0; index < nCount && !bFound; index++)
            {
                bFound = strSearch.ToLower().CompareTo(strings[index].ToLower()) == 0;
                if (bFound)
                    break;
            }
            if (index != nCount)
                return index;
            return -1;
        }   // IndexFromValue()

        public string User
        {
            get { return strUser; }
            set { strUser = value; }
        }

        public string Password
        {
            get { return strPwd; }
            set { strPwd = value; }
        }

        /// <summary>
        /// Opens cnStr through ADODB, requests the column schema restricted to strTable and reads
        /// the recordset to its end. True means the open and the schema query ran without an
        /// exception, so a table with no matching columns still yields true. The exception message
        /// is dropped, and the connection is closed if open.
        /// </summary>
        internal bool DoAccessTable(string strTable)
        {
            bool bRetval = false;
            ADODB.Connection adoCon = new ADODB.Connection();

            try
            {
                adoCon.Open(cnStr, strUser, strPwd, 0);

                ADODB.Recordset tableCollection =
                adoCon.OpenSchema(ADODB.SchemaEnum.adSchemaColumns, new object[] { null, null, strTable, null }, null);

                while (!tableCollection.EOF)
                {
                    tableCollection.MoveNext();
                }
                bRetval = true;
            }
            catch (System.Exception e)
            {
                string strError = e.Message;

            }
            finally
            {
                if ((adoCon.State & (int)ADODB.ObjectStateEnum.adStateOpen) != 0)
                    adoCon.Close();
            }
            return bRetval;
        }   // DoAccessTable()

        /// <summary>
        /// Drops a table, or an index when bTable is false, only if the Columns schema rowset
        /// restricted to schema qualTableName and name TableName returns rows; otherwise nothing
        /// runs and the result is true. The statement is "Drop TABLE owner.name" or "Drop INDEX
        /// owner.name", with the owner left out when empty.
        /// </summary>
        public bool DropTable(string qualTableName, string TableName, bool bTable, ref string strError)
        {
            DataTable columns = new DataTable();
            bool bOpened = false;

            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {

                    // check for existing, if table
                    string sCollection = string.IsNullOrEmpty(qualTableName) ? null : qualTableName;

                    columns = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, sCollection, TableName});

                    if (null != columns && columns.Rows.Count > 0)
                    {
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            string strType = bTable ? "TABLE " : "INDEX ";
                            SelStr = "Drop " + strType;
                            if (!string.IsNullOrEmpty(sCollection))
                            {
                                SelStr += sCollection;
                                SelStr += ".";
                            }
                            SelStr += TableName;
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = SelStr;
                            cmd.Connection = globCN;
                            Utils.WriteLogLine(HidePassword(cnStr));
                            Utils.WriteLogLine(cmd.CommandText);
                            cmd.ExecuteNonQuery();

                        }
                    }
                }
                else
                    strError = "Drop Table/Index failed. Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: DropTable() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                if (columns != null)
                    columns.Dispose();
                DisconnectFromDB(ref strError, bOpened);
            }
            // The result also reflects any error from closing the connection, and a non-empty
            // strError passed in also yields false.
            return string.IsNullOrEmpty(strError);
        }   // DropTable()

        /// <summary>
        /// Access and SQL Server both get bracket quoting and the bIsAccess flag; other types start
        /// with bBrackets false.
        /// </summary>
        public Schema(string cnStr, DatabaseType type)
        {
            bBrackets = bIsAccess = (type == DatabaseType.Access || type == DatabaseType.SQLServer);
            dbType = type;
            this.cnStr = cnStr;
        }

        /// <summary>
        /// DbType may change after construction; bIsAccess and bBrackets keep the values the
        /// constructor set.
        /// </summary>
        public DatabaseType DbType { get { return dbType; } set { dbType = value; } }
        /// <summary>
        /// A new ConnectionStr affects the next connection opened; a globCN or hanaCN that is
        /// already open keeps its old string until DisconnectFromDB closes it.
        /// </summary>
        public string ConnectionStr { get { return cnStr; } set { cnStr = value; } }

        /// <summary>
        /// called for either screento screen or sof/sod import
        /// </summary>
        /// <param name="qualTableName">qualified table name</param>
        /// <param name="TableName">regular table name</param>
        /// <param name="indexName">adjusted table name from PPDM version...</param>
        /// <param name="primaryKey">column names</param>
        /// <returns></returns>
        public bool CreateTblIndx(string strOwner, string qualTableName, string TableName, string indexName, string[] primaryKey, bool bPrimary, ref string strError)
        {
            // Shortens the index name, prefixes IX_ when it equals the table name, quotes it and
            // drops any existing index of that name. It then adds the constraint as "ALTER TABLE q
            // ADD CONSTRAINT name PRIMARY KEY( a,b)" or UNIQUE. Example: table "Well", index
            // "Well", keys ["UWI"] and bBrackets true give "ALTER TABLE q ADD CONSTRAINT [IX_Well]
            // PRIMARY KEY( [UWI])".
            bool bOpened = false;
            // added bug fix: Due to our cyclic merging, any table with _Adjustments breaks this fix 
            indexName = indexName.Replace("_Adjustments", "_Adj");

            // if tableName has same name as index name. Ex: student table and student index
            if (TableName.Replace("]", "").Replace("[", "").ToLower() == indexName.ToLower())
                indexName = "IX_" + indexName;

            //Exclusive Driver error - resolution and hack
            if (bBrackets)
                indexName = "[" + indexName + "]";
            // The drop's result is ignored and strError is reset right after, so a missing index
            // or a failed drop does not stop the create.
            DropTable(strOwner, indexName, false, ref strError);

            strError = string.Empty;

            // Quotes the elements of the caller's primaryKey array in place, so the caller sees
            // the quoted names afterwards and a second call with the same array would quote them
            // again.
            for (int cnt = 0; cnt < primaryKey.Length; cnt++)
            {
                if (bBrackets)
                    primaryKey[cnt] = "[" + primaryKey[cnt] + "]";
                else if (primaryKey[cnt].Contains(" "))
                    primaryKey[cnt] = "\"" + primaryKey[cnt] + "\"";
            }

            // NOTE: this is totally DBMS specific! Not ODBC!!!
            string sIndx = bPrimary ? "PRIMARY KEY" : "UNIQUE";
            
            System.Text.StringBuilder sqlIndexSyntax = new System.Text.StringBuilder("ALTER TABLE " + qualTableName + " ADD CONSTRAINT " + indexName + 
                    " " + sIndx + "(");
            sqlIndexSyntax.Append(string.Format(" {0})", string.Join(",", primaryKey)));

            try
            {
                // If the connection cannot be opened, CreateNewConnection's message stays in
                // strError and the method returns false.
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sqlIndexSyntax.ToString();
                        cmd.Connection = globCN;

                        Utils.WriteLogLine(HidePassword(cnStr));
                        Utils.WriteLogLine(cmd.CommandText);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: CreateTblIndx() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return string.IsNullOrEmpty(strError);
        }

        // oleDB versions only
        public DataTable GetPrimaryKeys(string qualTablename, string tablename, ref string strError)
        {
            // Reads primary key rows for one table: HANA uses the IndexColumns collection
            // restricted by schema and table, and OLE DB uses the Primary_Keys rowset restricted
            // the same way. Returns null on any failure; the DataTable stays readable after the
            // connection is closed in finally.
            DataTable primaryKeyTable = null;
            bool bOpened = false;
            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    // Get the primary key of the table..
                    string sCollection = string.IsNullOrEmpty(qualTablename) ? null : qualTablename;

                    Utils.WriteLogLine(HidePassword(cnStr));
                    Utils.WriteLogLine("Find Primary Keys for table " + sCollection + tablename);
                    if (dbType == DatabaseType.HanaOdbc)
                    {
                        primaryKeyTable = hanaCN.GetSchema(HanaMetaDataCollectionNames.IndexColumns,
                            new string[] { sCollection, tablename, null, null });
                    }
                    else
                    {
                        primaryKeyTable = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, sCollection, tablename });
                    }
                }
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: GetPrimaryKeys() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }

            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return primaryKeyTable;
        }   // GetPrimaryKeys()

        /// <summary>
        /// Collects COLUMN_NAME from each returned row in row order. Returns null, not an empty
        /// array, when the lookup failed or found no rows.
        /// </summary>
        public string[] GetPrimaryKeyFields(string qualTablename, string tablename, ref string strError)
        {
            DataTable primaryKeyTable = GetPrimaryKeys(qualTablename, tablename, ref strError);
            string[] listPrimaryKeys = null;
            if (primaryKeyTable != null && primaryKeyTable.Rows.Count > 0)
            {
                listPrimaryKeys = new string[primaryKeyTable.Rows.Count];
                int cnt = 0;

                foreach (DataRow pkrow in primaryKeyTable.Rows)
                {
                    listPrimaryKeys[cnt++] = pkrow["COLUMN_NAME"].ToString();
                }
            }
            return listPrimaryKeys;
        }

        /// <summary>
        /// OLE DB Foreign_Keys restrictions begin with the primary-key side, so the third value
        /// restricts PK_TABLE_NAME and the result lists foreign keys in any table that reference
        /// tablename. The HANA path passes tablename as the second restriction of its ForeignKeys
        /// collection instead.
        /// </summary>
        public DataTable GetForeignKeys(string tablename, ref string strError)
        {
            DataTable dtOut = null;
            bool bOpened = false;
            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    if (dbType == DatabaseType.HanaOdbc)
                    {
                        dtOut = hanaCN.GetSchema(HanaMetaDataCollectionNames.ForeignKeys, new string[] { null, tablename, null});
                    }
                    else
                    {
                        dtOut = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, tablename });
                    }
                }
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return dtOut;
        }   // GetForeignKeys()

        public DataTable GetConstraints(string tablename, ref string strError)
        {
            // Reads the Constraint_Column_Usage rowset restricted only by table name, its third
            // restriction, and returns null on failure.
            DataTable dtOut = null;
            bool bOpened = false;
            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                    dtOut = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Constraint_Column_Usage, new object[] { null, null, tablename, null, null, null });
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return dtOut;
        }   // GetConstraints()

        DataTable GetTableConstraints(string tablename, ref string strError)
        {
            // Restricts Table_Constraints by its sixth value, the table name, so constraints on
            // tablename in any schema are returned.
            DataTable dtOut = null;
            bool bOpened = false;
            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                    dtOut = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Table_Constraints, new object[] { null, null, null, null, null, tablename });
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return dtOut;
        }   // GetTableConstraints()

        DataTable GetColumnConstraints(ref string strError)
        {
            // Passes no restrictions, so every check constraint the provider reports is returned.
            DataTable dtOut = null;
            bool bOpened = false;
            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                    dtOut = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Check_Constraints, new object[] { null, null, null });
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return dtOut;
        }   // GetColumnConstraints()

        DataTable GetIndexes(string tablename, ref string strError)
        {
            // Restricts the Indexes rowset by its fifth value, the table name; the rowset has one
            // row per index column.
            DataTable dtOut = null;
            bool bOpened = false;
            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                    dtOut = globCN.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, new object[] { null, null, null, null, tablename });
            }
            catch (System.Exception e)
            {
                strError = e.Message;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return dtOut;
        }   // GetIndexes()

        /// <summary>
        /// Opens its own HanaConnection from cnStr, independent of any instance, and returns
        /// USER_NAME from the Users collection. On failure the list holds the names read so far and
        /// strError carries the message; either way the connection is closed and disposed in
        /// finally.
        /// </summary>
        public static List<string> GetHanaOwners(string cnStr, ref string strError)
        {
            List<string> usernames = new List<string>();
            HanaConnection cn = null;
            try
            {
                cn = new HanaConnection(cnStr);
                cn.Open();

                Utils.WriteLogLine(HidePassword(cnStr));
                Utils.WriteLogLine("Find hana database users");

                DataTable tbls = cn.GetSchema(HanaMetaDataCollectionNames.Users);
                foreach (DataRow row in tbls.Rows)
                {
                    usernames.Add( row["USER_NAME"].ToString() );
                }
                return usernames;
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: GetHanaOwners - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }

            finally
            {
                if (cn != null)
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            return usernames;
        }   // GetHanaOwners()

        public static string GetOracleOwner(string strConnection, bool bMicrosoftOracleDriver)
        {
            // Splits on ";" and on a double quote followed by a single quote, then uppercases each
            // token and removes its spaces, so "User Id = u1" becomes "USERID=U1". The value after
            // '=' becomes the default user, and the last matching token wins.
            string[] delim = new string[] { ";", "\"'" };
            string[] connections = strConnection.Split(delim, StringSplitOptions.None);
            int index;

            string userid = "";
            foreach (string word in connections) {
                string strCn = word.Trim().ToUpper().Replace(" ", "");
                if (strCn.StartsWith("USERID")) {
                    if ((index = strCn.IndexOf('=')) > -1) {
                        userid = strCn.Substring(index + 1);
                    }
                }
            }

            string arrivedOwner = "";

            // look up owner names in back-end database.
            string strError = "";
            // The error text from GetOracleOwners is not passed on; an empty list just means no
            // dialog is shown and "" is returned.
            List<string> usernames = GetOracleOwners("", bMicrosoftOracleDriver, strConnection, ref strError);
            
            if (usernames.Count > 0)
            {
                // Shows a modal dialog given the owner list and the parsed user id; the chosen
                // owner is returned only when it closes with OK.
                OracleOwnerDlg oracleOwnerDlg = new OracleOwnerDlg(usernames, userid);
                if (oracleOwnerDlg.ShowDialog() == DialogResult.OK)
                {
                    arrivedOwner = oracleOwnerDlg.OracleOwner;
                }
            }

            return arrivedOwner;
        }

        public static List<string> GetOracleOwners(string strAppId, bool bMicrosoftOracleDriver, string strConnection, ref string strError)
        {
            // An empty strAppId is replaced by a temporary id that is registered here and removed
            // afterwards; an id supplied by the caller is registered with these settings and left
            // in ConfigCache.
            string strAppIdTemp = (strAppId == "") ? "__GetOracleOwners" : strAppId;

            // add temporary appid
            ConfigCache.AddAppId(strAppIdTemp, "ORACLE", (bMicrosoftOracleDriver
                                                                ? "Microsoft"
                                                                : "ORACLE"), "ORACLESQL92", strConnection, "");

            // DataConfig.AppId is process-wide; it is switched to the registered id for the query
            // and restored afterwards, but the restore runs only when the query returns normally.
            string strAppIdTemp2 = DataConfig.AppId;
            DataConfig.AppId = strAppIdTemp;

            List<string> usernames = new List<string>();
            using (DBQuery query = new DBQuery(true)) {
                // DISTINCT removes duplicate names, and rows with a null username are skipped.
                string strSql = "select distinct username from all_users";
                DataTable dataTable = query.ExecDT(strSql);
                for (int i = 0; i < dataTable.Rows.Count; i++) {
                    DataRow row = dataTable.Rows[i];
                    if (!row.IsNull(0))
                        usernames.Add(row[0].ToString());
                }
            }

            // remove temporary appid
            if (strAppId == "") {
                ConfigCache.RemoveAppId(strAppIdTemp);
            }

            DataConfig.AppId = strAppIdTemp2;
            return usernames;
        }   // GetOracleOwners

        /// <summary>
        /// Follows the same register, switch and restore steps as GetOracleOwners, but uses the id
        /// as given and removes it afterwards only when it is the empty string. If several rows
        /// came back, the last non-null one would be returned.
        /// </summary>
        public static string GetCurrentOracleOwner(string strAppId, bool bMicrosoftOracleDriver, string strConnection)
        {
            string result = "";

            // add temporary appid
            ConfigCache.AddAppId(strAppId, "ORACLE", (bMicrosoftOracleDriver
                                                                ? "Microsoft"
                                                                : "ORACLE"), "ORACLESQL92", strConnection, "");

            string strAppIdTemp = DataConfig.AppId;
            DataConfig.AppId = strAppId;

            using (DBQuery query = new DBQuery(true)) {
                string strSql = "select username from USER_USERS";
                DataTable dataTable = query.ExecDT(strSql);
                for (int i = 0; i < dataTable.Rows.Count; i++) {
                    DataRow row = dataTable.Rows[i];
                    if (!row.IsNull(0))
                        result = row[0].ToString();
                }
            }

            // remove temporary appid
            if (strAppId == "") {
                ConfigCache.RemoveAppId(strAppId);
            }

            DataConfig.AppId = strAppIdTemp;
            return result;
        }   // GetCurrentOracleOwner

        /// <summary>
        /// Registers strAppId for SQL Server and reads the default schema of the database principal
        /// named strUser. It falls back to "dbo" when the query fails, finds no row or returns
        /// NULL.
        /// </summary>
        public static string GetSqlServerDefaultSchema(string strAppId, string strConnection, string strUser)
        {
            string result = "";

            // add temporary appid
            ConfigCache.AddAppId(strAppId, "SQLSERVER", "", "SQLSERVER", strConnection, "");

            string strAppIdTemp = DataConfig.AppId;
            DataConfig.AppId = strAppId;

            using (DBQuery query = new DBQuery(true))
            {
                try
                {
                    // Single quotes in the user name are doubled so it stays one string literal:
                    // "a'b" becomes 'a''b', and a null user becomes ''.
                    string strSql = "select default_schema_name from sys.database_principals WHERE name = '" + (strUser ?? "").Replace("'", "''") + "'";
                    DataTable dataTable = query.ExecDT(strSql);
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow row = dataTable.Rows[i];
                        if (!row.IsNull(0))
                            result = row[0].ToString();
                    }
                }
                catch (System.Exception ex)
                {
                    // Query errors are swallowed so the "dbo" fallback applies.
                    _ = ex.Message;
                }
            }

            // remove temporary appid
            if (strAppId == "")
            {
                ConfigCache.RemoveAppId(strAppId);
            }

            DataConfig.AppId = strAppIdTemp;

            if (result.Length == 0)
                result = "dbo";

            return result;
        }   // GetSqlServerDefaultSchema

        /// <summary>
        /// Builds and runs one CREATE TABLE from parallel arrays, so ColumnTypes and ColumnLengths
        /// need an entry for each ColumnNames index. Columns named in ColumnKeys, matched
        /// case-insensitively, get NOT NULL.
        /// </summary>
        public bool CreateTable(string qualTableName, string TableName, string[] ColumnNames, string[] ColumnKeys, string[] ColumnTypes, List<int> ColumnLengths, ref string strError)
        {
            bool bOpened = false;

            try
            {
                if (CreateNewConnection(ref strError, out bOpened))
                {
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        SelStr = "CREATE TABLE " + qualTableName;
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = globCN;

                        if (ColumnNames != null && ColumnNames.Length != 0)
                        {
                            SelStr += " (";
                            for (int i = 0; i < ColumnNames.Length; i++)
                            {
                                if (i != 0)
                                    SelStr += ",";
                                string strColumn = ColumnNames[i];
                                bool bKey = ColumnKeys != null && ColumnKeys.Length != 0 && IndexFromValue(ColumnKeys, strColumn) > -1;
                                SelStr += AddColumnToDB(strColumn, ColumnTypes[i], ColumnLengths[i], bKey);
                            }
                        }

                        // Oracle gets no trailing semicolon; other targets get ");". Example for
                        // Oracle without brackets: names ["ID","Name"], types
                        // ["INTEGER","VARCHAR"], lengths [0,40] and keys ["id"] give "CREATE TABLE
                        // HR.T (ID INTEGER NOT NULL,Name VARCHAR2(40))".
                        if (dbType == DatabaseType.Oracle)
                            SelStr += ")";
                        else
                            SelStr += ");";

                        cmd.CommandText = SelStr;
                        Utils.WriteLogLine(HidePassword(cnStr));
                        Utils.WriteLogLine(cmd.CommandText);
                        cmd.ExecuteNonQuery();
                    }
                }
                else if (string.IsNullOrEmpty(strError))
                    strError = "Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                Utils.WriteLogLine("Exception: CreateTable() - " + e.Message);
                // The error text includes the generated SQL so the failing column definition can
                // be seen.
                strError = "Please be sure the table does not have any reserved keywords as field names.\n" + SelStr + "\n" + e.Message + "\n\n";
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return string.IsNullOrEmpty(strError);
        }   // CreateTable()

        /// <summary>
        /// strDBMS is compared case-sensitively against "ACCESS", "SQLSERVER" and "ORACLE". Access
        /// renames go through RenameAccessTable without opening globCN, so bOpened stays false and
        /// DisconnectFromDB does nothing. Any other value runs no statement and returns true.
        /// </summary>
        public bool RenameTable(string strDBMS, string qualifer, string oldTableName, string newTableName, ref string strError)
        {
            bool bOpened = false;

            try
            {
                bool bAccess = strDBMS == "ACCESS";
                if (bAccess || CreateNewConnection(ref strError, out bOpened))
                {
                    if (bAccess)
                    {
                        if (!RenameAccessTable(oldTableName, newTableName))
                            strError = "Could not rename " + oldTableName + " To " + newTableName;
                    }
                    else
                    {
                        using (OleDbCommand cmd = new OleDbCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.Connection = globCN;

                            // The qualifier prefixes only the old name, since sp_rename takes the
                            // new name without a schema. Example: "dbo", "A", "B" give "EXEC
                            // sp_rename 'dbo.A', 'B'", and Oracle gives "alter table dbo.A rename
                            // to B".
                            if (!string.IsNullOrEmpty(qualifer))
                                oldTableName = qualifer + "." + oldTableName;

                            switch (strDBMS)
                            {
                                case "SQLSERVER":
                                    cmd.CommandText = "EXEC sp_rename '" + oldTableName + "', '" + newTableName + "'";
                                    break;
                                case "ORACLE":
                                    cmd.CommandText = "alter table " + oldTableName + " rename to " + newTableName;
                                    break;
                                default:
                                    cmd.CommandText = string.Empty;
                                    break;
                            }

                            if (!string.IsNullOrEmpty(cmd.CommandText))
                            {
                                Utils.WriteLogLine(HidePassword(cnStr));
                                Utils.WriteLogLine(cmd.CommandText);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                else
                    strError = "Cannot Connect to Database";
            }
            catch (System.Exception e)
            {
                string strLogError = "Exception: RenameTable() - " + e.Message;
                Utils.WriteLogLine(strLogError);
                strError = strLogError;
            }
            finally
            {
                DisconnectFromDB(ref strError, bOpened);
            }
            return string.IsNullOrEmpty(strError);
        }   // RenameTable()

    }
}
