/*
 * Acts as the presenter for a connection dialog. It keeps connection settings in fields and copies
 * them into an IConnectionDialog view when the dialog loads. It handles the view's test,
 * server-list and database-list events, and on OK it copies the view back into the fields and
 * builds a connection string. Strings come from a per-source-type IConnectionStringBuilder, chosen
 * by parsing a driver name into SourceType. BuildConnectionString and TestConnectionString test a
 * string and ask for a password when Utils.ConnectionNeedsPassword says one is needed; they open
 * the dialog through Run when the test fails or throws. Oracle server choices are read from
 * tnsnames.ora files found through the registry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;


namespace Velroren.Production.Ofm.Data
{
    /// <summary>
    /// Callers set the connection properties first, then call Run to show the dialog or a
    /// BuildConnectionString overload to get a tested string. The values the user confirms are
    /// written back into the same fields, so later calls start from them.
    /// </summary>
    public class ConnectionDialogPresenter
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ConnectionDialogPresenter() 
        {
            // Fills the list of data source names once per presenter; InitializeView hands this
            // same array to every dialog the presenter opens.
            InitializeDataSources();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set by OracleOwnerOK when a test for a new Oracle project finds a non-empty owner;
        /// otherwise it keeps its earlier value.
        /// </summary>
        public string OracleOwner
        {
            get { return m_OracleOwner; }
            set { m_OracleOwner = value; }
        }

        public string ConnectionDescription
        {
            get { return m_ConnectionDescription; }
            set { m_ConnectionDescription = value; }
        }

        /// <summary>
        /// Holds the data source type as text. GetDataSourceType parses it case-insensitively into
        /// SourceType to pick a builder, and UpdateData replaces it with the normalized name taken
        /// from the view.
        /// </summary>
        public string DriverName
        {
            get { return m_DriverName; }
            set { m_DriverName = value; }
        }

        public string DataBaseName
        {
            get { return m_DatabaseName; }
            set { m_DatabaseName = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// Also written from the password prompt, so a password entered there is kept in m_Password
        /// and used by later builds from the stored fields.
        /// </summary>
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public string ConnectionName
        {
            get { return m_ConnectionName; }
            set { m_ConnectionName = value; }
        }

        /// <summary>
        /// Used verbatim instead of a built string for OLEDB sources, and by every build when the
        /// status equals eConnectInfoModfied. Run also gives it to the view as the starting text.
        /// </summary>
        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        /// <summary>
        /// Exposes the status as its number. The build methods compare the stored status with
        /// eConnectInfoModfied to decide whether ConnectionString overrides the string built from
        /// the separate fields.
        /// </summary>
        public Int32 ConnectionStrStat
        {
            get { return (Int32)m_connStrStat; }
            set 
            {  
                try
                {
                    m_connStrStat = (ConnectStringStatus)value;
                }
                catch (Exception)
                {
                    m_connStrStat = ConnectStringStatus.eConnectInfoNotSet;
                }
            }
        }

        /// <summary>
        /// Defaults to true. While it is true, InitializeView does not copy the stored user name
        /// and password into the view, though GetConnectionString still passes them to the builder
        /// with the flag.
        /// </summary>
        public bool IntegratedSecurity
        {
            get { return m_IntegratedSecurity; }
            set { m_IntegratedSecurity = value; }
        }

        public bool MicrosoftOracleDriver
        {
            get { return m_bMicrosoftOracleDriver; }
            set { m_bMicrosoftOracleDriver = value; }
        }

        public string DataSourceName
        {
            get { return m_DataSourceName; }
            set { m_DataSourceName = value; }
        }

        /// <summary>
        /// Another name for DataSourceName: both read and write the same field.
        /// </summary>
        public string DSNName
        {
            get { return m_DataSourceName; }
            set { m_DataSourceName = value; }
        }

        /// <summary>
        /// Run passes this flag to the dialog. When it is true, OracleOwnerOK also checks the
        /// schema owner of an Oracle source.
        /// </summary>
        public bool CreatingNewProject
        {
            get { return _bCreatingNewProject; }
            set { _bCreatingNewProject = value; }
        }

        public bool SettingUpHomeConnection 
        {
            get { return _bSettingUpHomeConnection; }
            set { _bSettingUpHomeConnection = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Run the connection dialog presenter
        /// </summary>
        /// <returns>user-defined connection string</returns>
        public string Run() 
        {
            // Stays empty unless the dialog closes with OK and a string is built, so a cancelled
            // dialog yields the empty string that callers such as BuildConnectionString then
            // return.
            string newConnectionString = String.Empty;
            using (ConnectionDialog dialog = new ConnectionDialog())
            {
                dialog.CreatingNewProject = CreatingNewProject;
                // m_view is set only for the lifetime of this dialog; the event handlers and
                // InitializeView read every input from it.
                m_view = dialog;
                m_view.TestConnection += TestConnection;
                m_view.GetDatabases += GetDatabases;
                m_view.GetServers += GetServers;
                // The view starts from the stored string, which is what an OLEDB source returns on
                // OK unless the user edits it.
                m_view.ConnectionString = ConnectionString;

                // The View will be populated after it is fully loaded and initialized
                ((ConnectionDialog)m_view).Load += view_Load;

                // Blocks until the dialog closes. A failed build inside can call Run again, which
                // opens a second dialog and leaves m_view null when it returns.
                newConnectionString = ShowDialog();

                // Points m_view back at this dialog, since a nested Run may have cleared it, so
                // the handlers are removed from the dialog they were added to.
                m_view = dialog;
                m_view.TestConnection -= TestConnection;
                m_view.GetDatabases -= GetDatabases;
                m_view.GetServers -= GetServers;
                // Cleared so that view_Load and Run(string) see no open dialog once this one is
                // closed.
                m_view = null;
            }
            return newConnectionString;
        }

        void view_Load(object sender, EventArgs e)
        {
            // A Load arriving after m_view was cleared is ignored. Initialized is set only after
            // InitializeView has pushed every stored value.
            if (m_view != null)
            {
                InitializeView();
                ((ConnectionDialog)m_view).Initialized = true;
            }
        }

        /// <summary>
        /// Uses the stored driver name and Oracle driver flag. bLaunchedPresenter comes back true
        /// when a password prompt was accepted or the dialog was opened.
        /// </summary>
        public string BuildConnectionString(ref bool bLaunchedPresenter)
        {
            return BuildConnectionString(m_DriverName, m_bMicrosoftOracleDriver, ref bLaunchedPresenter);
        }

        public string BuildConnectionString()
        {
            // Builds from the stored fields without testing or prompting, so an unknown driver or
            // missing server and database names reach the caller as exceptions.
            String retVal = GetConnectionString(m_DriverName);
            if (m_connStrStat == ConnectStringStatus.eConnectInfoModfied)
            {
                retVal = ConnectionString;
            }

            return retVal;
        }

        public string TestConnectionString(string cs)
        {
            // The driver settings are copied first because opening the dialog below changes the
            // fields through UpdateData.
            string driverName = m_DriverName;
            bool bMicrosoftOracleDriver = m_bMicrosoftOracleDriver;
            try
            {
                // If the password prompt is cancelled, cs is tested unchanged, without a password.
                if (Utils.ConnectionNeedsPassword(cs))
                {
                    // If the Connection needs a password, prompt for a password
                    PasswordDialog passwordDlg = new PasswordDialog(ConnectionDescription);
                    if (passwordDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The password is appended as one value, quoted when it holds ';' or
                        // quotes, so it cannot add or override keywords.
                        StringBuilder sb = new StringBuilder(cs);
                        System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(sb, "Password", passwordDlg.Password);
                        string sTempCS = sb.ToString();
                        Password = passwordDlg.Password;
                        cs = sTempCS;
                    }
                }
                // A failed test, or any exception including the argument checks in TestConnection,
                // opens the dialog. Its result, empty on cancel, replaces cs.
                if (!TestConnection(cs, driverName, bMicrosoftOracleDriver))
                {
                    cs = Run(driverName);
                }
            }
            catch(Exception e)
            {
                string message = e.Message;
                cs = Run(driverName);
            }
            return cs;
        }
        #endregion

        #region Private methods

        private void GetDatabases(object sender, EventArgs e)
        {
            try
            {
                // An unknown data source gives a null builder and the invalid-source message
                // below; NOTDEFINED also shows its own message first.
                IConnectionStringBuilder builder = GetConnectionStringBuilder(GetDataSourceType(m_view.DataSource), m_view.MicrosoftOracleDriver);
                if (builder != null)
                {
                    // The database is left empty so the string reaches the server alone, which is
                    // enough to list its databases.
                    string connectionString = builder.BuildConnectionString(m_view.Server, String.Empty, m_view.UserName, m_view.Password, m_view.IntegratedSecurity);
                    m_view.DataBases = builder.GetDatabases(connectionString);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Invalid data source: {0}", m_view.DataSource));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void GetServers(object sender, EventArgs e)
        {
            try
            {
                // Only SQL Server, ODBC and Oracle sources fill the server list; for any other
                // type the view keeps the list it already had.
                SourceType st = GetDataSourceType(m_view.DataSource);
                if (st == SourceType.SQLSERVER)
                {
                    PopulateSQLServers();
                }
                if (st == SourceType.ODBC)
                {
                    PopulateODBCDSN();
                }
                if (st == SourceType.ORACLE)
                {
                    PopulateOracleTSN();
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Initialize the view from the current connection settings
        /// </summary>
        private void InitializeView()
        {
            m_view.DataSources = m_DataSources;
            m_view.ConnectionName = m_ConnectionName;
            m_view.DataSource = m_DriverName;
            // The stored data source name is shown as the server. For ODBC or Oracle it holds the
            // DSN or TNS name the user picked from the server list.
            m_view.Server = m_DataSourceName;
            m_view.MicrosoftOracleDriver = m_bMicrosoftOracleDriver;
            m_view.IntegratedSecurity = m_IntegratedSecurity;
            // Credentials are copied only when integrated security is off; otherwise the view's
            // user and password fields stay as they were.
            if (!m_IntegratedSecurity)
            {
                m_view.UserName = m_UserName;
                m_view.Password = m_Password;
            }
            m_view.DataBase = m_DatabaseName;
        }

        /// <summary>
        /// Maps a SourceType to its builder. ACCESS, EXCEL and OLEDB share the OLEDB builder, and
        /// ORACLE picks between two builders by the flag. NOTDEFINED shows a message and, like any
        /// value without a case, returns null, which every caller checks.
        /// </summary>
        private IConnectionStringBuilder GetConnectionStringBuilder(SourceType st, bool bMicrosoftOracleDriver)
        {
            IConnectionStringBuilder builder = null;
            switch (st)
            {
                case SourceType.SQLSERVER:
                    builder = new SQLConnectionStringBuilder();
                    break;

                case SourceType.ACCESS:
                case SourceType.EXCEL:
                case SourceType.OLEDB:
                    builder = new OLEDBConnectionStringBuilder();
                    break;

                case SourceType.ORACLE:
                    if (bMicrosoftOracleDriver)
                    {
                        builder = new MicrosoftORACLEConnectionStringBuilder();
                    }
                    else
                    {
                        builder = new ORACLEConnectionStringBuilder();
                    }
                    break;

                case SourceType.ODBC:
                    builder = new ODBCConnectionStringBuilder();
                    break;

                case SourceType.HANAODBC32:
                    builder = new HANAODBCConnectionStringBuilder();
                    break;

                case SourceType.NOTDEFINED:
                    System.Windows.Forms.MessageBox.Show(Velroren.Production.Ofm.Data.Properties.Resources.NoDataSourceProviderDefined);
                    break;
            }
            return builder;
        }


        private void InitializeDataSources()
        {
            List<string> datasources = new List<string>();
            string[] result;
            // Every SourceType name is offered, NOTDEFINED included, sorted with the default
            // string comparison rather than in enum order.
            string[] names = Enum.GetNames(typeof(SourceType));
            foreach (string n in names)
            {
                datasources.Add(n);
            }
            datasources.Sort();
            result = datasources.ToArray();
            m_DataSources = result;
        }

        /// <summary>
        /// Show the dialog and get the new connection string according to the information the user input
        /// </summary>
        /// <returns>new connection string</returns>
        private string ShowDialog()
        {
            string newConnectionString = String.Empty;
            // Cancel returns the empty string without copying anything back; only OK updates the
            // stored fields.
            if (((ConnectionDialog)m_view).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // The view is copied into the fields first, because the non-OLEDB branch
                    // builds through GetConnectionString, which reads those fields.
                    UpdateData();
                    // OLEDB keeps the string typed in the view. Other types are rebuilt from the
                    // fields and tested, which can show the password prompt or open another
                    // dialog.
                    if (GetDataSourceType(m_view.DataSource) == SourceType.OLEDB)
                    {
                        newConnectionString = m_view.ConnectionString;
                    }
                    else
                    {
                        newConnectionString = BuildConnectionString(m_view.DataSource, m_view.MicrosoftOracleDriver);
                    }
                }
                catch (Exception e)
                {
                    // On any failure the message is shown and the empty string is returned.
                    System.Windows.Forms.MessageBox.Show(e.Message);
                }
            }
            return newConnectionString;
        }

        private void UpdateData()
        {
            m_ConnectionName = m_view.ConnectionName;
            // Normalizes the driver name so that later GetDataSourceType calls parse a known
            // spelling.
            m_DriverName = GetDriverNameFromSourceType();
            DataSourceName = m_view.Server;
            DataBaseName = m_view.DataBase;
            m_bMicrosoftOracleDriver = m_view.MicrosoftOracleDriver;
            if (!m_view.IntegratedSecurity)
            {
                m_IntegratedSecurity = false;
                m_UserName = m_view.UserName;
                m_Password = m_view.Password;
            }
            else
            {
                // With integrated security, the stored user name and password are kept as they
                // were, not cleared.
                m_IntegratedSecurity = true;
            }
        }

        /// <summary>
        /// GetDriverNameFromSourceType
        /// </summary>
        private string GetDriverNameFromSourceType()
        {
            // ORACLE, SQLSERVER and HANAODBC32 are written with their enum spelling, so a view
            // value of "oracle" becomes "ORACLE". Any other value is kept exactly as the view
            // holds it.
            string driverName = String.Empty;
            if (GetDataSourceType(m_view.DataSource) == SourceType.ORACLE)
            {
                driverName = SourceType.ORACLE.ToString();
            }
            else if (GetDataSourceType(m_view.DataSource) == SourceType.SQLSERVER)
            {
                driverName = SourceType.SQLSERVER.ToString();
            }
            else if (GetDataSourceType(m_view.DataSource) == SourceType.HANAODBC32)
            {
                driverName = SourceType.HANAODBC32.ToString();
            }
            else
            {
                driverName = m_view.DataSource;
            }
            return driverName;
        }

        private void ResetServersArray()
        {
            List<string> list = new List<string>();
            // Gives the view an empty array rather than null.
            m_view.Servers = list.ToArray();
        }

        private void PopulateOracleServers()
        {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            System.Windows.Forms.Cursor.Current = oldCursor;
        }

        private void PopulateODBCDSN()
        {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // ODBC data source names come from OfmDataObject and are offered as the server
            // choices.
            List<string> odbcDSNarray = OfmDataObject.OdbcGetDSNsCB();

            m_view.Servers = odbcDSNarray.ToArray();

            System.Windows.Forms.Cursor.Current = oldCursor;
        }

        private void PopulateOracleTSN()
        {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Names from every Oracle home are combined without removing duplicates.
            List<string> alOracleTns = GetTnsNames();
            m_view.Servers = alOracleTns.ToArray();

            System.Windows.Forms.Cursor.Current = oldCursor;
        }

        private void PopulateSQLServers()
        {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Queries the network for SQL Server instances, which waits on replies, so the wait
            // cursor is shown for the duration.
            System.Data.DataTable dt = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
            List<string> list = new List<string>();
            // An empty result shows a message, but an empty server list is still set below.
            if (dt.Rows.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(Velroren.Production.Ofm.Data.Properties.Resources.OfmCantFindSqlInstances);
            }
            foreach (System.Data.DataRow row in dt.Rows)
            {
                string serverName = row["ServerName"].ToString();
                string instance = row["InstanceName"].ToString();
                // A named instance is written as server\instance: a row with ServerName HOST1 and
                // InstanceName SQLEXPRESS gives HOST1\SQLEXPRESS. A default instance uses the
                // server name alone.
                if (!String.IsNullOrEmpty(instance))
                {
                    serverName = serverName + "\\" + instance;
                }
                // The same name can come back more than once, so each name is added only once.
                if (!list.Contains(serverName))
                {
                    list.Add(serverName);
                }
            }
            m_view.Servers = list.ToArray();

            System.Windows.Forms.Cursor.Current = oldCursor;
        }

        /// <summary>
        /// Get the tnsnames from the tnsnames.ora files of the Oracle homes registered on this machine.
        /// </summary>
        public List<string> GetTnsNames()
        {
            List<string> alTnsNames = new List<string>();
            String oraHome = "";
            Microsoft.Win32.RegistryKey oraHomeRegKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\ORACLE");
            // When the SOFTWARE\ORACLE key does not exist under the local machine hive, OpenSubKey
            // returns null and the list is empty.
            if (oraHomeRegKey == null) return alTnsNames;
            String[] SubKeys = oraHomeRegKey.GetSubKeyNames();
            // Each subkey whose name starts with KEY_ is treated as one Oracle home, and its
            // ORACLE_HOME value gives the directory to search.
            for (int i = 0; i < SubKeys.Length; i++)
                if (SubKeys[i].StartsWith("KEY_"))
                {
                    try
                    {
                        Microsoft.Win32.RegistryKey regsubkey = oraHomeRegKey.OpenSubKey(SubKeys[i]);
                        // If a home has no ORACLE_HOME value, GetValue returns null and ToString
                        // throws NullReferenceException. The catch below skips that home and the
                        // loop continues.
                        oraHome = regsubkey.GetValue("ORACLE_HOME").ToString();
                        regsubkey.Close();
                        alTnsNames.AddRange(GetTNSFromOracleHome(oraHome));
                    }
                    catch (NullReferenceException) 
                    {
                    }
                }

            try
            {
                //if there are no subkeys, there may still be an ORACLE_HOME
                object oraHomeObject = oraHomeRegKey.GetValue("ORACLE_HOME");
                if (oraHomeObject != null)
                {
                    oraHome = oraHomeObject.ToString();
                    alTnsNames.AddRange(GetTNSFromOracleHome(oraHome));
                }
            }
            catch (NullReferenceException)
            { 
            }

            oraHomeRegKey.Close();
            return alTnsNames;
        }

        private List<string> GetTNSFromOracleHome(string oracleHome)
        {
            List<string> alTnsNames = new List<string>();
            // The file is read from NETWORK\ADMIN under the home. A missing, unreadable or empty
            // file gives null, and so an empty list.
            string[] tns = ExtractTnsNamesFromTnsNamesOra(oracleHome + "\\NETWORK\\ADMIN\\tnsnames.ora");
            if (tns != null)
                for (int i = 0; i < tns.Length; i++)
                {
                    if (!String.IsNullOrEmpty(tns[i]))
                        alTnsNames.Add(tns[i]);
                }
            return alTnsNames;
        }




        /// <summary>
        /// Extract the TNS names from the tnsnames.ora file
        /// </summary>
        /// <param name="fileName">tnsnames.ora file path</param>
        /// <returns>the list of the tnsnames</returns>
        public static string[] ExtractTnsNamesFromTnsNamesOra(string fileName)
        {
            // Returns null, not an empty array, when the file is missing, cannot be read or
            // parsed, or yields no names.
            string[] tns = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                string line;
                // Tracks nesting depth. Only characters at depth zero, outside every parenthesized
                // block, belong to entry names.
                Stack stack = new Stack();
                StreamReader sr = null;

                try
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        sr = new StreamReader(fileName);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                    return null;
                }
                if (sr == null)
                {
                    return null;
                }

                line = sr.ReadLine();

                while (line != null)
                {
                    // Blank lines and lines whose first non-blank character is # are skipped as
                    // comments.
                    if ((line.Length > 0) && !String.IsNullOrEmpty(line.Trim()) && line.Trim().Substring(0, 1) != "#")
                    {
                        foreach (char c in line)
                        {
                            if (c == '(')
                            {
                                stack.Push(c);
                            }
                            else if (c == ')')
                            {
                                // An unmatched closing parenthesis pops an empty Stack, which
                                // throws InvalidOperationException; the outer catch then returns
                                // null for the whole file.
                                stack.Pop();
                            }
                            else if (stack.Count == 0)
                            {
                                // Characters are appended with no separator between lines, so the
                                // names are later told apart only by the = that follows each one.
                                sb.Append(c);
                            }
                        }
                    }

                    line = sr.ReadLine();
                }

                sr.Close();
                // Worked example: a file holding ORCL = (DESCRIPTION = ...) and TEST =
                // (DESCRIPTION = ...) leaves the text "ORCL = TEST = " outside parentheses. That
                // splits into "ORCL ", " TEST " and " "; trimming, sorting and dropping the empty
                // piece give ORCL and TEST.
                string[] names = sb.ToString().Split('=');
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = names[i].Trim();
                }
                // The names are sorted before the empty pieces are removed, so the result comes
                // out in default string order.
                Array.Sort(names);

                //exclude empty entries
                List<string> tnsList = new List<string>();

                for (int i = 0; i < names.Length; i++)
                {
                    if (!String.IsNullOrEmpty(names[i]))
                        tnsList.Add(names[i]);
                }
                if (tnsList.Count > 0)
                    tns = tnsList.ToArray();
            }
            catch (System.Exception)
            {
                return null;

            }
            return tns;
        }


        private SourceType GetDataSourceType(string drivername)
        {
            // Parsing ignores case, so "sqlserver" gives SQLSERVER. Null, empty or unknown names
            // throw inside Enum.Parse, and the catch turns them into NOTDEFINED.
            SourceType st = SourceType.NOTDEFINED;
            try
            {
                st = (SourceType)Enum.Parse(typeof(SourceType), drivername, true);
            }
            catch
            {
                st = SourceType.NOTDEFINED;
            }
            return st;
        }

        private void TestConnection(object sender, EventArgs e)
        {
            // The event is handled only when the sender is a ConnectionDialog; any other sender is
            // ignored.
            ConnectionDialog dlg = sender as ConnectionDialog;
            if (dlg != null)
            {
                // Reset before testing, so a failed test, a null builder or an exception all leave
                // ConnectionTestOK false.
                dlg.ConnectionTestOK = false;
                try
                {
                    IConnectionStringBuilder builder = GetConnectionStringBuilder(GetDataSourceType(m_view.DataSource), m_view.MicrosoftOracleDriver);
                    if (builder != null)
                    {
                        string connectionString = "";

                        //If the data source is OLEDB prefer the entried connection string
                        //as sometimes custom properties are needed, for example Excel
                        //needs a custom string or an error is thrown when trying to open the spreadsheet
                        if ((GetDataSourceType(m_view.DataSource) == SourceType.OLEDB)
                            && (builder is OLEDBConnectionStringBuilder))
                        {
                            connectionString = m_view.ConnectionString;
                        }
                        else
                        {
                            connectionString = builder.BuildConnectionString(m_view.Server, m_view.DataBase, m_view.UserName, m_view.Password, m_view.IntegratedSecurity);
                        }

                        // Tests with the view's current values, not the stored fields, because
                        // UpdateData runs only after OK.
                        bool result = TestConnection(connectionString, m_view.DataSource, m_view.MicrosoftOracleDriver);
                        if (result)
                        {                            
                            // When the success message is shown, the owner check is skipped.
                            // Otherwise OracleOwnerOK must also pass before ConnectionTestOK
                            // becomes true.
                            if (dlg.ShowConnectionSuccessfulDlg)
                            {
                                System.Windows.Forms.MessageBox.Show(Velroren.Production.Ofm.Data.Properties.Resources.ConnectionIsSuccessful,
                                    Velroren.Production.Ofm.Data.Properties.Resources.TestConnection);
                            }
                            else
                            {
                                result = OracleOwnerOK(connectionString, m_view.DataSource);
                            }
                            dlg.ConnectionTestOK = result;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format(Velroren.Production.Ofm.Data.Properties.Resources.InvalidDataSource, m_view.DataSource));
                    }
                }
                catch (Exception eTest)
                {
                    System.Windows.Forms.MessageBox.Show(eTest.Message);
                }
            }
        }

        /// <param name="connectionString">connection string</param>
        /// <param name="sourcetype">data source type</param>
        /// <returns>true or false</returns>
        private bool TestConnection(string connectionString, string sourcetype, bool bMicrosoftOracleDriver)
        {
            // Reports problems by throwing instead of showing messages: ArgumentException for an
            // empty source type or string, and Exception when no builder matches. The build
            // methods and TestConnectionString open the dialog on these, while the event handler
            // shows the message.
            bool bValid = false;
            if ((String.IsNullOrEmpty(sourcetype)) ||
                (String.IsNullOrEmpty(connectionString)))
            {
                throw new ArgumentException(Velroren.Production.Ofm.Data.Properties.Resources.ProviderOrConnectionIsEmpty);
            }
            IConnectionStringBuilder builder = GetConnectionStringBuilder(GetDataSourceType(sourcetype), bMicrosoftOracleDriver);
            if (builder == null)
            {
                throw new Exception(String.Format(Velroren.Production.Ofm.Data.Properties.Resources.DataSourceIsInvalid, sourcetype));
            }

            bValid = builder.TestConnection(connectionString);
            return bValid;
        }


        /// <summary>
        /// The Microsoft Oracle driver does case sensetive queries but the table names and
        /// column names are upper case in the import tool setup tables. When a new project is being
        /// created, check the database schema.
        /// </summary>
        private bool OracleOwnerOK(string connectionString, string sourcetype)
        {
            // Starts as true, so anything other than a new Oracle project passes without a check.
            bool bValid = true;
            if (CreatingNewProject &&
                (GetDataSourceType(sourcetype) == SourceType.ORACLE))
            {
                // The owner is looked up with the view's MicrosoftOracleDriver setting, the same
                // one the connection test used.
                string owner = Schema.GetOracleOwner(connectionString, m_view.MicrosoftOracleDriver);
                // A null or empty owner fails the check and leaves OracleOwner unchanged.
                bValid = !string.IsNullOrEmpty(owner);
                if (bValid)
                {
                    OracleOwner = owner;
                }
            }
            return bValid;
        }
        
        private string GetConnectionString(string sourcetype)
        {
            // If the connection is for an OLEDB drive, OLEDB options such as Excel character set are used,
            // which cannot be serialized.  Check in the connection string is OLEDB and return it.
            if ((GetDataSourceType(sourcetype) == SourceType.OLEDB) && (!String.IsNullOrEmpty(ConnectionString)))
            {
                System.Data.OleDb.OleDbConnectionStringBuilder builder = new System.Data.OleDb.OleDbConnectionStringBuilder();
                // Assigning the text parses it, so a malformed string throws here; a valid one is
                // returned unchanged below.
                builder.ConnectionString = ConnectionString;
                return ConnectionString;
            }

            IConnectionStringBuilder builderBase = null;
            string connectionString = String.Empty;
            if (!String.IsNullOrEmpty(sourcetype))
            {
                builderBase = GetConnectionStringBuilder(GetDataSourceType(sourcetype), m_bMicrosoftOracleDriver);

                if (builderBase == null)
                {
                    throw new Exception(String.Format(Velroren.Production.Ofm.Data.Properties.Resources.DataSourceIsInvalid, m_DriverName));
                }

                // At least one of the server (data source) name and the database name must be set.
                if ((String.IsNullOrEmpty(m_DataSourceName)) && (String.IsNullOrEmpty(m_DatabaseName)))
                {
                    throw new Exception(Velroren.Production.Ofm.Data.Properties.Resources.DataSourceUserNameOrPasswordMissing);
                }

                if (String.IsNullOrEmpty(m_DataSourceName))
                {
                    // With only a database name, that name is copied into m_DataSourceName, and
                    // the field keeps it. For example, database PROD with no server builds with
                    // PROD as both.
                    m_DataSourceName = m_DatabaseName;
                }

                // The stored user name and password are passed even when m_IntegratedSecurity is
                // true.
                connectionString = builderBase.BuildConnectionString(m_DataSourceName, m_DatabaseName, m_UserName, m_Password, m_IntegratedSecurity);
            }
            else
            {
                throw new Exception(Velroren.Production.Ofm.Data.Properties.Resources.NoDataSourceProviderDefined);
            }

            return connectionString;
        }

        private string BuildConnectionString(string sourcetype, bool bMicrosoftOracleDriver)
        {
            // Serves callers that do not need to know whether a prompt or dialog was shown.
            bool bDummy = false;
            return BuildConnectionString(sourcetype, bMicrosoftOracleDriver, ref bDummy);
        }

        private string BuildConnectionString(string sourcetype, bool bMicrosoftOracleDriver, ref bool bDialogLaunched)
        {
            string connectionString = String.Empty;
            // Cleared at the start; set true only when a prompted password is accepted or the
            // connection dialog is opened.
            bDialogLaunched = false;
            try
            {
                // GetConnectionString throws for an empty or unknown source type or for missing
                // names, and the catch below turns that into opening the dialog.
                connectionString = GetConnectionString(sourcetype);
                // Under eConnectInfoModfied the stored string replaces the one just built.
                if (m_connStrStat == ConnectStringStatus.eConnectInfoModfied)
                {
                    connectionString = ConnectionString;
                }

                if (Utils.ConnectionNeedsPassword(connectionString))
                {
                    // If the Connection needs a password, prompt for a password
                    PasswordDialog passwordDlg = new PasswordDialog(ConnectionDescription);
                    if (passwordDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        StringBuilder sb = new StringBuilder(connectionString);
                        System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(sb, "Password", passwordDlg.Password);
                        string sTempCS = sb.ToString();
                        Password = passwordDlg.Password;
                        bDialogLaunched = true;
                        connectionString = sTempCS;
                    }
                }
                // A failed test opens the dialog, and its result, empty on cancel, becomes the
                // return value.
                if (!TestConnection(connectionString, sourcetype, bMicrosoftOracleDriver))
                {
                    connectionString = Run(sourcetype);
                    bDialogLaunched = true;
                }
            }
            catch (Exception e)
            {
                string message = e.Message;
                // No exception from building, prompting or testing is shown here; the dialog is
                // opened instead.
                connectionString = Run(sourcetype);
                bDialogLaunched = true;
            }
            return connectionString;
        }

        private string Run(string sourcetype)
        {
            // The argument reaches a view only while a dialog is already open. Any new dialog is
            // still filled from the stored fields by InitializeView.
            if (m_view != null)
            {
                m_view.DataSource = sourcetype;
            }
            return Run();
        }
        #endregion

        #region Private fields

        private string m_ConnectionName = String.Empty;
        private string m_ConnectionString = String.Empty;
        /// <summary>
        /// Holds eConnectInfoNotSet until ConnectionStrStat is assigned. Only eConnectInfoModfied
        /// changes how strings are built.
        /// </summary>
        private ConnectStringStatus m_connStrStat = ConnectStringStatus.eConnectInfoNotSet;
        /// <summary>
        /// Non-null only while Run shows a dialog; the handlers and InitializeView depend on that.
        /// </summary>
        private IConnectionDialog m_view;

        private string m_DataSourceName = String.Empty; /* name of the server where the database resides, or the "data source" name */
        private string m_DriverName = String.Empty; /* Type of the data source; the appropriate ConnectionStringBuilder is chosen from it. */
        private string m_DBMSType = String.Empty; /* Type of the database server: SQL Server, Oracle, or None */
        private string m_DatabaseName = String.Empty; /* name of the database */
        private string m_Description = String.Empty; /* describe the data source */

        private string m_UserName = String.Empty;   /* user login information */
        private string m_Password = String.Empty;   /* password for the specified user/login */
        private bool m_IntegratedSecurity = true; /* indicates if Windows NT Integrated Security is to be used */
        private bool m_bMicrosoftOracleDriver;// This is a boolean to indicate whether microsoft oracle driver is installed or not.
        /// <summary>
        /// Filled once by InitializeDataSources in the constructor and shared by every dialog.
        /// </summary>
        private String[] m_DataSources;
        private string m_OracleOwner = String.Empty;
        private string m_ConnectionDescription = String.Empty;

        /// <summary>
        /// Creating a new project?
        /// OFM needs more database info to run project setup
        /// </summary>
        private bool _bCreatingNewProject = false;

        /// <summary>
        /// OFM communicates with its own knowledge management 
        /// databases and with the data sources that store the
        /// project info, e.g. a users knowledge management db might be set to
        /// real time SqlServer and the project database might be an
        /// Oracle server. Set this flag true when the OFM is attempting to setup 
        /// the information database so spetial rules are applied.
        /// </summary>
        private bool _bSettingUpHomeConnection = false;

        #endregion
    }

    /// <summary>
    /// Pairs a SourceType with a display text, and orders instances by that text through
    /// IComparable.
    /// </summary>
    internal class SourceTypeDescription : IComparable
    {
        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public SourceTypeDescription(SourceType type, string d)
        {
            this.sourcetype = type;
            this.description = d;
        }

        public SourceType SourceType
        {
            get
            {
                return sourcetype;
            }
        }


        SourceType sourcetype;
        string description;

        public int CompareTo(object obj)
        {
            SourceTypeDescription st = obj as SourceTypeDescription;
            if (st != null)
            {
                // Uses a culture-sensitive comparison of the descriptions; a null description
                // sorts before any text.
                int i = string.Compare(this.description, st.description);
                return i;
            }
            // An object that is not a SourceTypeDescription, null included, compares as smaller,
            // so this instance sorts after it.
            return 1;
        }

    }

    /// <summary>
    /// The view that ConnectionDialogPresenter drives. Written for this build: the first commit
    /// holds the presenter and the dialog that implements it, but not the interface.
    /// </summary>
    public interface IConnectionDialog
    {
        /// <summary>
        /// ConnectionDialogPresenter handles this and acts only when the sender is a
        /// ConnectionDialog.
        /// </summary>
        event EventHandler TestConnection;
        /// <summary>
        /// Handled by listing the databases on the current Server for the chosen source type.
        /// </summary>
        event EventHandler GetDatabases;
        /// <summary>
        /// Handled by filling Servers for SQL Server, ODBC and Oracle sources only.
        /// </summary>
        event EventHandler GetServers;

        string ConnectionString { get; set; }
        /// <summary>
        /// The choice lists are write-only: the presenter supplies them and reads back only the
        /// single selected value through the matching property.
        /// </summary>
        string[] DataSources { set; }
        string ConnectionName { get; set; }
        /// <summary>
        /// Holds a SourceType name as text, which the presenter parses case-insensitively.
        /// </summary>
        string DataSource { get; set; }
        string Server { get; set; }
        string[] Servers { set; }
        bool MicrosoftOracleDriver { get; set; }
        bool IntegratedSecurity { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string DataBase { get; set; }
        string[] DataBases { set; }
    }
}
