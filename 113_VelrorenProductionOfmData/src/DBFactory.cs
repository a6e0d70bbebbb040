/*
 * Picks a provider-specific factory subclass from a provider string and holds shared helpers for
 * command text. CreateFactory and CreateFactorySafe both go through _CreateFactory, which builds
 * the subclass and then stamps SqlSyntax and DataProvider on it. Subclasses supply the ADO.NET
 * objects and CreateParameterPlaceholder. CmdTextToProviderCmdText calls
 * CreateParameterPlaceholder once per '?' marker, in order, to turn generic '?' text into provider
 * text. GetExecSql goes the other way for logging: it writes each parameter's value in place of
 * its marker.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Text;

using Velroren.Production.Ofm.Data.Config;
using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Abstract DBFactory that creates provider specific ADO.NET objects.
    /// </summary>
    public abstract class DBFactory
    {
        /// <summary>
        /// Both fields stay null until _CreateFactory assigns them through the protected setters
        /// after construction.
        /// </summary>
        private string _sqlSyntax;
        private string _dataProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        public DBFactory()
        { }

        #region Factory creation

        /// <summary>
        /// Create the factory for a provider; an unknown provider throws.
        /// </summary>
        public static DBFactory CreateFactory(string provider, string OracleProvider, string sqlSyntax)
        {
            return _CreateFactory(provider, OracleProvider, sqlSyntax, false);
        }

        /// <summary>
        /// Create the factory for a provider; an unknown provider returns null.
        /// </summary>
        public static DBFactory CreateFactorySafe(string provider, string OracleProvider, string sqlSyntax)
        {
            return _CreateFactory(provider, OracleProvider, sqlSyntax, true);
        }

        /// <summary>
        /// isSafe only decides what happens to an unmatched provider string: it throws
        /// ConfigurationException or returns null. Matching is exact and case-sensitive, so
        /// "sqlserver" counts as unknown.
        /// </summary>
        private static DBFactory _CreateFactory(string provider, string OracleProvider, string sqlSyntax, bool isSafe)
        {
            DBFactory factory = null;
            switch (provider)
            {
                case "SQLSERVER":
                    factory = new DBFactorySqlServer();
                    break;
                // The subclass for "ORACLE" depends on OracleProvider. Only the exact value
                // "ORACLE" gives DBFactoryOracle; any other value, null included, gives
                // DBFactoryMicrosoftOracle.
                case "ORACLE":
                    if (OracleProvider == "ORACLE")
                        factory = new DBFactoryOracle();
                    else
                        factory = new DBFactoryMicrosoftOracle();
                    break;
                case "OLEDB":
                    factory = new DBFactoryOleDb();
                    break;
                case "ODBC":
                    factory = new DBFactoryOdbc();
                    break;
                case "HANA":
                    factory = new DBFactoryHana();
                    break;
                case "HANAODBC32":
                    factory = new DBFactoryHanaOdbc();
                    break;
                default:
                    if (!isSafe)
                        throw new ConfigurationException("Invalid provider string");
                    break;
            }
            // Only the isSafe path can reach this point with a null factory, so the guard keeps
            // CreateFactorySafe from dereferencing null.
            if (factory != null)
            {
                factory.SqlSyntax = sqlSyntax;
                factory.DataProvider = provider;
            }
            return factory;
        }

        #endregion //Factory creation

        #region Properties

        /// <summary>
        /// Sql syntax used by this factory.
        /// </summary>
        public string SqlSyntax
        {
            [DebuggerStepThrough]
            get
            {
                return _sqlSyntax;
            }
            protected set
            {
                _sqlSyntax = value;
            }
        }

        /// <summary>
        /// Data provider name used to create this factory.
        /// </summary>
        public string DataProvider
        {
            [DebuggerStepThrough]
            get
            {
                return _dataProvider;
            }
            protected set
            {
                _dataProvider = value;
            }
        }

        /// <summary>
        /// Parameter prepended string 
        /// </summary>
        public abstract string ParameterPrependStr
        {
            get;
        }

        #endregion //Properties

        #region Abstract methods

        /// <summary>
        /// DBFactoryHana, DBFactoryHanaOdbc and DBFactoryMicrosoftOracle cast their IDbConnection,
        /// IDbCommand, IDbTransaction and parameter-collection arguments to their own provider
        /// types. Objects from one factory therefore cannot be passed to another.
        /// </summary>
        public abstract IDbConnection CreateConnection();
        public abstract IDbConnection CreateConnection(string strCn);
        public abstract IDbCommand CreateCommand();
        public abstract IDbCommand CreateCommand(string cmdText);
        public abstract IDbCommand CreateCommand(string cmdText, IDbConnection connection);
        public abstract IDbCommand CreateCommand(string cmdText, IDbConnection connection, IDbTransaction transaction);
        public abstract IDbDataAdapter CreateDataAdapter();
        public abstract IDbDataAdapter CreateDataAdapter(IDbCommand selectCommand);
        public abstract IDbDataAdapter CreateDataAdapter(string selectCommandText, string selectConnectionString);
        public abstract IDbDataAdapter CreateDataAdapter(string selectCommandText, IDbConnection selectConnection);
        public abstract void FillDataTable(DataTable dataTable, object iDbDataAdapter);
        public abstract IDbDataParameter AddParameter(IDataParameterCollection dbParmsCollection, string paramName, SqlDbType dbType);
        public abstract IDbDataParameter CreateParameter();
        public abstract IDbDataParameter CreateParameter(string paramName, object value);
        public abstract IDbDataParameter CreateParameter(string paramName, SqlDbType dbType);
        public abstract IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size);
        public abstract IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, string sourceColumnName);
        public abstract IDbDataParameter CreateParameter(string paramName, SqlDbType dbType, int size, ParameterDirection paramDirection, bool isNullable, byte precision, byte scale, string sourceColumnName, DataRowVersion dataRowVersion, object value);
        /// <summary>
        /// paramNo is zero-based and counts markers in text order. DBFactoryMicrosoftOracle turns
        /// it into ":v0", ":v1" and so on; the HANA factories ignore it and return "?".
        /// </summary>
        public abstract string CreateParameterPlaceholder(int paramNo);
        public abstract void SetParameterType(IDataParameterCollection dbParmsCollection, int paramIndex, SqlDbType dbType);

        #endregion //Abstract methods

        #region Command text utilities

        /// <summary>
        /// Replace the '?' markers of a command text by provider placeholders.
        /// A marker preceded by 'N' is typed as NVarChar and the 'N' is dropped.
        /// </summary>
        public CommandInfo CmdTextToProviderCmdText(string cmdText)
        {
            ArrayList paramTypes = new ArrayList();
            string providerCmdText = "";

            // Texts shorter than three characters come back unchanged, with an empty type array.
            if (cmdText.Length < 3)
            {
                providerCmdText = cmdText;
            }
            else
            {
                // The split result is used only to tell whether any '?' exists at all.
                string[] parts = cmdText.Split('?');
                if (parts.Length == 1)
                {
                    providerCmdText = cmdText;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    int paramNo = 0;
                    int start = 0;
                    // The loop walks from marker to marker and copies the text between them. For
                    // example, "x=N? and y=?" with DBFactoryMicrosoftOracle gives "x= :v0  and y=
                    // :v1 " and the types ["NVarChar", ""].
                    while (start < cmdText.Length)
                    {
                        int pos = cmdText.IndexOf('?', start);
                        if (pos == -1)
                        {
                            sb.Append(cmdText.Substring(start));
                            break;
                        }
                        // The character just before the marker decides its type. An 'N' there is
                        // left out of the copied text so that it does not stick to the
                        // placeholder.
                        if (cmdText.Substring(pos - 1, 1) == "N")
                        {
                            sb.Append(cmdText.Substring(start, pos - 1 - start));
                            paramTypes.Add(SqlDbType.NVarChar.ToString());
                        }
                        else
                        {
                            sb.Append(cmdText.Substring(start, pos - start));
                            paramTypes.Add("");
                        }
                        // The spaces on both sides keep the placeholder apart from the tokens next
                        // to it.
                        sb.Append(" ");
                        sb.Append(CreateParameterPlaceholder(paramNo++));
                        sb.Append(" ");
                        // When the text ends in '?', start becomes equal to the length. The loop
                        // then ends without appending a trailing piece.
                        start = pos + 1;
                    }
                    providerCmdText = sb.ToString();
                }
            }

            // This check reads the data provider configured for DataConfig.AppId, not this
            // factory's DataProvider. The " loop" and "loop " replacements are case-sensitive.
            if (ConfigCache.GetDataProvider(DataConfig.AppId) == "SQLSERVERCE")
            {
                providerCmdText = providerCmdText.Replace(" loop", " ");
                providerCmdText = providerCmdText.Replace("loop ", " ");
            }

            // There is one entry per replaced marker, in placeholder order. An empty string means
            // untyped, so callers can match types[i] to placeholder i.
            string[] types = (string[])paramTypes.ToArray(typeof(string));
            return new CommandInfo(providerCmdText, types);
        }

        /// <summary>
        /// Debug-only dump of the executed sql.
        /// </summary>
        [Conditional("DEBUG")]
        public static void cmdDumpDebugSql(string cmdText, IDbCommand cmd, string sqlSyntax)
        {
        }

        /// <summary>
        /// Write the executed sql to the log.
        /// </summary>
        public static void cmdDumpOutputSql(string cmdText, IDbCommand cmd, string sqlSyntax)
        {
            // The logged text is the GetExecSql rendering, with values written inline, not the
            // provider text that was actually executed.
            Utils.WriteLogLine(GetExecSql(cmdText, cmd, sqlSyntax));
        }

        /// <summary>
        /// Build the sql text with the parameter values written in place of the '?' markers.
        /// </summary>
        public static string GetExecSql(string cmdText, IDbCommand cmd, string sqlSyntax)
        {
            // The number of markers is parts.Length - 1. Parameter i is matched to marker i by
            // position only, so cmd.Parameters needs at least that many entries.
            string[] parts = cmdText.Split('?');
            string execSql = "";

            if (parts.Length == 1)
            {
                execSql = cmdText;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    IDataParameter param = (IDataParameter)cmd.Parameters[i];
                    // DBNull is written as unquoted NULL. For an N? marker the text before it ends
                    // in 'N', so "NNULL" is cut back: "x=N" becomes "x=NULL".
                    if (param.Value == (object)DBNull.Value)
                    {
                        string nullText = string.Format("{0}NULL", parts[i]);
                        if (nullText.EndsWith("NNULL"))
                        {
                            nullText = string.Format("{0}ULL", parts[i]);
                        }
                        sb.Append(nullText);
                    }
                    else if (param.Value.GetType().Name == "DateTime" && sqlSyntax.StartsWith("ORACLE"))
                    {
                        sb.Append(string.Format("{0}to_date('{1}', 'MM/DD/YY HH12:MI:SS.FF3 AM')", parts[i], ((DateTime)param.Value).ToString("MM/dd/yyyy hh:mm:ss.fff tt")));
                    }
                    else
                    {
                        // Every other value is wrapped in single quotes using its default string
                        // form. An 'N' before the marker stays, which gives N'text'.
                        sb.Append(string.Format("{0}'{1}'", parts[i], param.Value));
                    }
                }
                // The text after the last marker is appended once, after the loop.
                sb.Append(parts[parts.Length - 1]);
                execSql = sb.ToString();
            }
            return execSql;
        }

        #endregion //Command text utilities
    }
}
