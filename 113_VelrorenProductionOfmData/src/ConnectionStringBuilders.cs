/*
 * Each class turns a source name, a catalog, credentials and an integrated-security flag into a
 * connection string for one data provider, tests a string by opening a connection with it, and
 * lists the databases a string can reach. The classes share no state; only the OLE DB builder
 * holds any, a preset string that replaces the built one. TestConnection either returns true or
 * throws, because every failure to open is rethrown as a plain Exception whose message begins with
 * a resource text. While opening, each class shows the Windows Forms wait cursor and afterwards
 * puts back the saved one. Only the SQL Server builder lists databases; every other GetDatabases
 * returns an empty array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Velroren.Production.Ofm.Data.Properties;

namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Connection String class to build connection strings for OLE DB data sources.
    /// </summary>
    public class OLEDBConnectionStringBuilder : IConnectionStringBuilder
    {
        /// <summary>
        /// A full preset connection string; when it is not null, BuildConnectionString returns it
        /// unchanged and ignores every argument.
        /// </summary>
        private string _oleConnectionString;
        public string OleConnectionString
        {
            get { return _oleConnectionString; }
            set { _oleConnectionString = value; }
        }

        /// <summary>
        /// Leaves the preset null, so strings are built from the arguments.
        /// </summary>
        public OLEDBConnectionStringBuilder()
        {

        }

        /// <summary>
        /// Stores the given string as the preset; passing null behaves like the parameterless
        /// constructor.
        /// </summary>
        public OLEDBConnectionStringBuilder(string connectionString)
        {
            OleConnectionString = connectionString;
        }

        string IConnectionStringBuilder.BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity)
        {
            // Only null falls through to building, so a preset of String.Empty is returned as an
            // empty connection string.
            if (OleConnectionString != null)
            {
                return OleConnectionString;
            }

            // Here server is a file path and only its extension picks the format, e.g.
            // "C:\data\book.xlsx" gives ".xlsx".
            string extension = System.IO.Path.GetExtension(server);

            System.Data.OleDb.OleDbConnectionStringBuilder oleDbBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder();
            oleDbBuilder.OleDbServices = -1;
            // The same ACE provider is used for every file type; only Excel files get extra
            // properties below.
            oleDbBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";

            // The match is a case-insensitive substring test, so ".xls", ".XLSX" and ".xlsm" all
            // count as Excel while ".accdb" does not.
            if (IsExcelFile(extension))
            {
                oleDbBuilder["Extended Properties"] = "Excel 12.0";
            }
            
            oleDbBuilder.DataSource = server;

            // The userid and initialCatalog arguments are never used here; without integrated
            // security a password goes in only when non-empty, under the database password key.
            if (integratedSecurity == false)
            {
                if (String.IsNullOrEmpty(password) == false)
                {
                    oleDbBuilder.Add(@"Jet OLEDB:Database Password", password);
                }
            }

            return oleDbBuilder.ConnectionString;
        }

        /// <summary>
        /// Upper-casing first makes the "XLS" test ignore case.
        /// </summary>
        private bool IsExcelFile(string extension)
        {
            return extension.ToUpper().Contains("XLS");
        }

        private bool Is2007AccessOrExcelFormat(string extension)
        {
            return extension.ToUpper().Contains("ACCDB") || extension.ToUpper().Contains("XLSX");
        }

        /// <summary>
        /// Result stays false until Open succeeds, and any failure throws, so a caller sees true or
        /// an exception.
        /// </summary>
        bool IConnectionStringBuilder.TestConnection(string connstring)
        {
            bool result = false;

            using (System.Data.OleDb.OleDbConnection connection = new System.Data.OleDb.OleDbConnection(connstring))
            {
                // The current cursor is saved so it can be put back once the attempt ends.
                System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    connection.Open();
                    result = true;
                }
                catch (Exception ex)
                {
                    //if ex.Message contains the string "Microsoft.ACE.OLEDB.12.0" then tell the user the the dcomponents are missing
                    if (ex.Message.ToUpper().Contains("MICROSOFT.ACE.OLEDB.12.0"))
                    {
                        throw new Exception(Resources.DataConnectivityComponentsNotInstalled);
                    }
                    else
                    {
                        // The provider's own message follows a single space here, where the other
                        // builders use ": ".
                        throw new Exception(Resources.ConnectionFailed + " " + ex.Message);
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                System.Windows.Forms.Cursor.Current = cursor;
            }

            return result;
        }

        /// <summary>
        /// OLE DB sources are not enumerated, so the result is always an empty array.
        /// </summary>
        string[] IConnectionStringBuilder.GetDatabases(string connstring)
        {
            //not supported
            List<string> result = new List<string>();
            return result.ToArray();
        }
    }


    /// <summary>
    /// Connection String class to build connection strings for SQL Server data sources.
    /// </summary>
	public class SQLConnectionStringBuilder : IConnectionStringBuilder
    {

        /// <summary>
        /// With integrated security the userid and password arguments are ignored and SSPI is
        /// requested; otherwise each is added only when non-empty, so blank fields give a string
        /// with a data source and no credentials.
        /// </summary>
        string IConnectionStringBuilder.BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity)
        {
            System.Data.SqlClient.SqlConnectionStringBuilder sqlBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            sqlBuilder.DataSource = server;

            if (integratedSecurity == false)
            {
                if (String.IsNullOrEmpty(userid) == false)
                {
                    sqlBuilder.Add("User ID", userid);
                }
                if (String.IsNullOrEmpty(password) == false)
                {
                    sqlBuilder.Add("Password", password);
                }
            }
            else
            {
                sqlBuilder.Add("Integrated Security", "SSPI");
            }
            // The catalog is added in both security modes, but only when non-empty.
            if (String.IsNullOrEmpty(initialCatalog) == false)
            {
                sqlBuilder.Add("Initial Catalog", initialCatalog);
            }
            return sqlBuilder.ConnectionString;
        }

        /// <summary>
        /// Same pattern as the OLE DB test: true after a successful Open, otherwise an exception
        /// with the provider message after ": ".
        /// </summary>
        bool IConnectionStringBuilder.TestConnection(string connstring)
        {
            bool result = false;

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connstring))
            {
                System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    connection.Open();
                    result = true;

                }
                catch (Exception ex)
                {
                    //if ex.Message contains the string "Microsoft.ACE.OLEDB.12.0" then tell the user the the dcomponents are missing
                    if (ex.Message.ToUpper().Contains("MICROSOFT.ACE.OLEDB.12.0"))
                    {
                        throw new Exception(Resources.DataConnectivityComponentsNotInstalled);
                    }
                    else
                    {
                        throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                System.Windows.Forms.Cursor.Current = cursor;
            }

            return result;
        }

        /// <summary>
        /// Opens a connection with the given string and collects the first column of each row from
        /// the server's database catalog view.
        /// </summary>
        string[] IConnectionStringBuilder.GetDatabases(string connstring)
        {

            List<string> result = new List<string>();
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(connstring))
            {

                System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    cn.Open();
                    System.Data.SqlClient.SqlCommand dCmd = new System.Data.SqlClient.SqlCommand();
                    // Rows whose owner_sid equals 1 are left out, and with no ORDER BY the names
                    // come back in whatever order the server returns them.
                    dCmd.CommandText = "Select name from sys.databases where owner_sid <> 1";
                    dCmd.Connection = cn;
                    System.Data.SqlClient.SqlDataReader dRdr = dCmd.ExecuteReader();
                    while (dRdr.Read())
                    {
                        // Names are added as they are read; the list is only returned if the whole
                        // read finishes.
                        result.Add(dRdr.GetString(0));
                    }
                }
                catch (Exception ex)
                {
                    // A failure to open and a failed query both surface as the same
                    // connection-failed Exception, and no partial list is returned.
                    throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
                
                }
                
                finally
                {
                    if (cn != null)
                    {
                        cn.Close();
                    }
                }

                System.Windows.Forms.Cursor.Current = cursor;
            }

            return result.ToArray();
        }

    }

    /// <summary>
    /// Connection String class to build connection strings for ODBC data sources.
    /// </summary>
    public class ODBCConnectionStringBuilder : IConnectionStringBuilder
    {

        /// <summary>
        /// Here server is taken as an ODBC data source name, not a host, and initialCatalog is
        /// unused.
        /// </summary>
        string IConnectionStringBuilder.BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity)
        {
            System.Data.Odbc.OdbcConnectionStringBuilder builder = new System.Data.Odbc.OdbcConnectionStringBuilder();
            builder["Dsn"] = server;
            // Without integrated security Uid and Pwd are both set, even when the values are
            // empty; with it neither key is written.
            if (integratedSecurity == false)
            {
                builder["Uid"] = userid;
                builder["Pwd"] = password;
            }
            return builder.ConnectionString;
        }

        bool IConnectionStringBuilder.TestConnection(string connstring)
        {
            bool result = false;
            // Unlike the OLE DB and SQL Server tests, the cursor is saved and switched before the
            // connection object is created.
            System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (var connection = new System.Data.Odbc.OdbcConnection(connstring))
            {
                try
                {
                    connection.Open();
                    result = true;
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

            }
            System.Windows.Forms.Cursor.Current = cursor;
            return result;
        }

        /// <summary>
        /// ODBC sources are not enumerated, so the result is always an empty array.
        /// </summary>
        string[] IConnectionStringBuilder.GetDatabases(string connstring)
        {
            //not supported
            List<string> result = new List<string>();
            return result.ToArray();
        }

    }


    /// <summary>
    /// Connection String class to build connection strings for ORACLE data sources.
    /// </summary>
    public class ORACLEConnectionStringBuilder : IConnectionStringBuilder
    {

        /// <summary>
        /// Building is wrapped so that any error the builder raises, such as a rejected value, is
        /// rethrown with the connection-failed text.
        /// </summary>
        string IConnectionStringBuilder.BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity)
        {
            try
            {
                Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder oracleBuidler = new Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder();
                oracleBuidler.DataSource = server;
                // Integrated security adds the "yes" flag and skips credentials; otherwise user
                // and password are added only when non-empty, and initialCatalog is never used.
                if (integratedSecurity == true)
                {
                    oracleBuidler.Add("Integrated Security", "yes");
                }
                else
                {
                    if (String.IsNullOrEmpty(userid) == false)
                    {
                        oracleBuidler.Add("User Id", userid);
                    }
                    if (String.IsNullOrEmpty(password) == false)
                    {
                        oracleBuidler.Add("Password", password);
                    }

                }

                return oracleBuidler.ConnectionString;
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
            }
        }

        /// <summary>
        /// True after a successful Open; any failure is rethrown with the provider message after ":
        /// ".
        /// </summary>
        bool IConnectionStringBuilder.TestConnection(string connstring)
        {
            bool result = false;
            using (Oracle.ManagedDataAccess.Client.OracleConnection connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connstring))
            {
                System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    connection.Open();
                    result = true;
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

                System.Windows.Forms.Cursor.Current = cursor;
            }

            return result;
        }

        /// <summary>
        /// Oracle sources are not enumerated, so the result is always an empty array.
        /// </summary>
        string[] IConnectionStringBuilder.GetDatabases(string connstring)
        {
            //not supported
            List<string> result = new List<string>();
            return result.ToArray();
        }

    }

    /// <summary>
    /// Connection String class to build connection strings for Microsoft's deprecated ORACLE ADO.NET clientdata sources.
    /// </summary>
    public class MicrosoftORACLEConnectionStringBuilder : IConnectionStringBuilder
    {

        /// <summary>
        /// Same key layout as the managed Oracle builder, but with no try block, so builder errors
        /// reach the caller as raised.
        /// </summary>
        string IConnectionStringBuilder.BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity)
        {
            System.Data.OracleClient.OracleConnectionStringBuilder oracleBuidler = new System.Data.OracleClient.OracleConnectionStringBuilder();
            oracleBuidler.DataSource = server;
            if (integratedSecurity == true)
            {
                oracleBuidler.Add("Integrated Security", "yes");
            }
            else
            {
                if (String.IsNullOrEmpty(userid) == false)
                {
                    oracleBuidler.Add("User Id", userid);
                }
                if (String.IsNullOrEmpty(password) == false)
                {
                    oracleBuidler.Add("Password", password);
                }

            }


            return oracleBuidler.ConnectionString;
        }


        /// <summary>
        /// True after a successful Open; any failure is rethrown with the provider message after ":
        /// ".
        /// </summary>
        bool IConnectionStringBuilder.TestConnection(string connstring)
        {
            bool result = false;
            using (System.Data.OracleClient.OracleConnection connection = new System.Data.OracleClient.OracleConnection(connstring))
            {
                System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    connection.Open();
                    result = true;
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

                System.Windows.Forms.Cursor.Current = cursor;
            }

            return result;
        }

        /// <summary>
        /// The result is always an empty array.
        /// </summary>
        string[] IConnectionStringBuilder.GetDatabases(string connstring)
        {
            //not supported
            List<string> result = new List<string>();
            return result.ToArray();
        }

    }


    /// <summary>
    /// Connection String class to build connection strings for SAP HANA data sources.
    /// </summary>
    public class HANAODBCConnectionStringBuilder : IConnectionStringBuilder
    {

        /// <summary>
        /// The string is concatenated by hand rather than built by a builder class; the driver name
        /// is fixed, and both initialCatalog and integratedSecurity are ignored.
        /// </summary>
        string IConnectionStringBuilder.BuildConnectionString(string server, string initialCatalog, string userid, string password, bool integratedSecurity)
        {
            string strConnect = string.Empty;
            // The server node is always wrapped in braces, so a null server yields
            // "SERVERNODE={}".
            strConnect += "SERVERNODE=" + QuoteOdbcValue(server, true) + ";DRIVER={HDBODBC32};";
            // UID is written even when userid is null or empty, which then gives "UID=".
            strConnect += "UID=" + QuoteOdbcValue(userid, false);
            if (!string.IsNullOrEmpty(password))
            {
                // Example: with server "h:30015", user "u" and password "p", the result is
                // "SERVERNODE={h:30015};DRIVER={HDBODBC32};UID=u;PWD=p;". Without a password, the
                // string ends at "UID=u". A value holding ';', '{' or '}' is put in braces.
                strConnect += ";PWD=" + QuoteOdbcValue(password, false) + ";";
            }
            return strConnect;
        }

        /// <summary>
        /// Turns null into an empty string, then braces the value when always is true or the value
        /// holds ';', '{' or '}', doubling each '}' inside so it can't end the value early; e.g.
        /// "a}b;" becomes "{a}}b;}", while "abc" passes through unchanged.
        /// </summary>
        private static string QuoteOdbcValue(string value, bool always)
        {
            value = value ?? string.Empty;
            return always || value.IndexOfAny(new[] { ';', '{', '}' }) > -1 ? "{" + value.Replace("}", "}}") + "}" : value;
        }

        /// <summary>
        /// Opens through the ODBC client with the hand-built string; true on success, otherwise an
        /// exception with the provider message after ": ".
        /// </summary>
        bool IConnectionStringBuilder.TestConnection(string connstring)
        {
            bool result = false;
            System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (var connection = new System.Data.Odbc.OdbcConnection(connstring))
            {
                try
                {
                    connection.Open();
                    result = true;
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.ConnectionFailed + ": " + ex.Message);
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

            }
            System.Windows.Forms.Cursor.Current = cursor;
            return result;
        }

        /// <summary>
        /// HANA databases are not enumerated, so the result is always an empty array.
        /// </summary>
        string[] IConnectionStringBuilder.GetDatabases(string connstring)
        {
            //not supported
            List<string> result = new List<string>();
            return result.ToArray();
        }

    }



}
