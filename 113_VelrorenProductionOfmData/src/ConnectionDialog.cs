/*
 * Implements a Windows Forms dialog where the user names a connection, picks a source type, then
 * picks a server, DSN, TNS alias or file, credentials and, for SQLSERVER, a database. The dialog
 * does no connecting itself: it raises TestConnection, GetServers and GetDatabases through a keyed
 * handler list, and the subscriber answers by setting properties such as Servers, DataBases and
 * ConnectionTestOK. Setting DataSources fills the source combo, and selection changes trigger work
 * only after Initialized is true and that first fill has finished. Changing the source type starts
 * a per-type action: an OLE DB Data Links prompt, a registry lookup of the last SQL server, a
 * server fetch, or a file picker. Most input changes call UpdateUI, which recomputes labels and
 * which buttons are enabled.
 */
namespace Velroren.Production.Ofm.Data
{
    using ADODB;
    using Microsoft.Win32;
    using MSDASC;
    using Velroren.Production.Ofm.Data.Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Most public properties read or write control state directly, so values set before the form
    /// is shown go straight into the controls.
    /// </summary>
    public class ConnectionDialog : Form, IConnectionDialog
    {
        /// <summary>
        /// Maps SourceType names to display text, filled in the constructor;
        /// InitializeDataSourcesDislay looks up each listed name here.
        /// </summary>
        private Dictionary<string, string> m_sourcetypedescriptions;
        private bool _initialized;
        private bool _bCreatingNewProject;
        /// <summary>
        /// Stays false until the first InitializeDataSourcesDislay finishes, so the selection made
        /// while filling the combo does not open prompts or file pickers.
        /// </summary>
        private bool _canProcessDataSourceSelection;
        /// <summary>
        /// Set by the TestConnection subscriber; the closing check reads it right after raising the
        /// test.
        /// </summary>
        private bool _bConnectionTestOK;
        private string _connectionString = "";
        /// <summary>
        /// Holds the handlers for all three events, each under its own key object, so one list
        /// serves every event.
        /// </summary>
        private EventHandlerList m_handlers = new EventHandlerList();
        private object key_test = new object();
        /// <summary>
        /// Tells the TestConnection subscriber whether to show a success message; RaiseTest
        /// overwrites it before each raise.
        /// </summary>
        private bool _bShowConnectionSuccessfulDlg = true;
        private object key_getdatabases = new object();
        private object key_getservers = new object();
        private System.ComponentModel.IContainer components;
        private ComboBox datasourceCombo;
        private Label serverNameLabel;
        private Label label1;
        private ComboBox serverCombo;
        private Button m_browse;
        private TextBox connectionNameText;
        private ComboBox databasesCombo;
        private Label databaseLabel;
        private Label label4;
        private Button testConnButton;
        private Button getDatabases;
        private GroupBox groupBox1;
        private TextBox passwordText;
        private TextBox userNameText;
        private Label passwordLabel;
        private Label uNameLable;
        private RadioButton sqlAuthRadio;
        private RadioButton windowsAuthRadio;
        private RadioButton OracleDriver;
        private RadioButton MicrosoftDriver;
        private Button okButton;
        private Button cancelButton;
        private Panel panel1;

        /// <summary>
        /// The FormClosing hook is added after InitializeComponent, so the close check sees
        /// controls that already exist.
        /// </summary>
        public ConnectionDialog()
        {
            this.InitializeComponent();
            this.InitializeSourceTypeDescriptions();
            this.FormClosing += new FormClosingEventHandler(this.ConnectionDialog_FormClosing);
        }

        /// <summary>
        /// Appends a resource filter string; the first variant is used when the filter is still
        /// empty, the second when adding to an existing one.
        /// </summary>
        private void AddAccessFilesFilter(OpenFileDialog ofd)
        {
            ofd.Filter = ofd.Filter + (string.IsNullOrEmpty(ofd.Filter) ? Resources.AccessFiles1 : Resources.AccessFiles2);
        }

        private void AddAllFilesFilter(OpenFileDialog ofd)
        {
            ofd.Filter = ofd.Filter + Resources.AllFilesFilter;
        }

        private void AddExcelFilesFilter(OpenFileDialog ofd)
        {
            ofd.Filter = ofd.Filter + (string.IsNullOrEmpty(ofd.Filter) ? Resources.NewExcelFiles : Resources.OldExelFiles);
        }

        private void AddOracleFilesFilter(OpenFileDialog ofd)
        {
            ofd.Filter = ofd.Filter + (string.IsNullOrEmpty(ofd.Filter) ? Resources.OracleFiles1 : Resources.OracleFiles2);
        }

        private void connectionNameText_TextChanged(object sender, EventArgs e)
        {
            this.EnableButtons();
        }

        /// <summary>
        /// Runs on every close. With OK and an enabled test button it reruns the test silently. If
        /// no TestConnection handler is subscribed, ConnectionTestOK keeps its last value.
        /// </summary>
        private void ConnectionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.testConnButton.Enabled && (this.DialogResult == DialogResult.OK))
            {
                this.RaiseTest(false);
                if (!this.ConnectionTestOK)
                {
                    e.Cancel = true;
                }
                // For SQLSERVER the close is also blocked when no database has been chosen, even
                // if the test passed.
                if ((this.okButton.Enabled && this.IsSqlServer()) && string.IsNullOrEmpty(this.databasesCombo.Text))
                {
                    e.Cancel = true;
                    MessageBox.Show(Resources.YouNeedASqlDatabase);
                }
            }
        }

        /// <summary>
        /// Runs when the user switches source type. It first clears the server list so a server
        /// from the old type is never kept.
        /// </summary>
        private void datasourceCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Initialized)
            {
                this.serverCombo.Text = "";
                this.serverCombo.SelectedIndex = -1;
                this.serverCombo.Items.Clear();
                this.Servers = new List<string>().ToArray();
                if (this.serverCombo.Items.Count >= 1)
                {
                    this.serverCombo.SelectedIndex = 0;
                }
                this.UpdateUI();
                if (this._canProcessDataSourceSelection)
                {
                    // Each new selection starts from integrated security; ORACLE then turns it
                    // back off once servers are fetched.
                    this.IntegratedSecurity = true;
                    SourceType sourceType = this.GetSourceType(this.datasourceCombo);
                    switch (sourceType)
                    {
                        case SourceType.OLEDB:
                            this.GetOLEDBConnection();
                            return;

                        case SourceType.SQLSERVER:
                            this.SQLReadWriteToRegistry(ReadWrite.read);
                            return;

                        case SourceType.ODBC:
                            this.RaiseGetServers();
                            return;

                        case SourceType.ORACLE:
                            this.RaiseGetServers();
                            this.IntegratedSecurity = false;
                            return;

                        case SourceType.ACCESS:
                        case SourceType.EXCEL:
                            // EXCEL cannot be picked for a new project and only shows a message;
                            // ACCESS, and EXCEL on an existing project, open the file picker.
                            if (((sourceType != SourceType.EXCEL) || !this.CreatingNewProject))
                            {
                                this.SelectFiles();
                            }
                            else
                            {
                                MessageBox.Show(Resources.ExcelIsNotaValidDataSource);
                            }
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// The password is enabled or disabled for every type, but the user name only for
        /// SQLSERVER, ORACLE, HANAODBC32 and ODBC. Other types keep the user name disabled, which
        /// changes how EnableButtons checks credentials.
        /// </summary>
        private void EnableUserInfo(bool bEnabled)
        {
            this.passwordLabel.Enabled = bEnabled;
            this.passwordText.Enabled = bEnabled;
            SourceType sourceType = this.GetSourceType(this.datasourceCombo);
            if ((sourceType == SourceType.SQLSERVER) || (sourceType == SourceType.ORACLE) || (sourceType == SourceType.HANAODBC32) || (sourceType == SourceType.ODBC))
            {
                this.uNameLable.Enabled = bEnabled;
                this.userNameText.Enabled = bEnabled;
            }
            else
            {
                this.uNameLable.Enabled = false;
                this.userNameText.Enabled = false;
            }
        }

        /// <summary>
        /// Accepts either a SourceTypeDescription or a bare SourceType as SelectedValue, and
        /// returns NOTDEFINED for null or anything else.
        /// </summary>
        private SourceType GetSourceType(ComboBox datasourceCombo)
        {
            SourceType sourceType = SourceType.NOTDEFINED;
            if (datasourceCombo.SelectedValue != null)
            {
                if (datasourceCombo.SelectedValue is SourceTypeDescription)
                {
                    sourceType = ((SourceTypeDescription)datasourceCombo.SelectedValue).SourceType;
                    return sourceType;
                }
                if (datasourceCombo.SelectedValue is SourceType)
                {
                    sourceType = (SourceType)datasourceCombo.SelectedValue;
                }
                else
                {
                    sourceType = SourceType.NOTDEFINED;
                }
                return sourceType;
            }
            sourceType = SourceType.NOTDEFINED;
            return sourceType;
        }

        private void GetDatabases_Click(object sender, EventArgs e)
        {
            this.databasesCombo.Items.Clear();
            this.databasesCombo.Text = string.Empty;
            this.RaiseGetDatabases();
        }

        /// <summary>
        /// Any answer other than No opens the OLE DB Data Links dialog: a new connection when
        /// ConnectionString is empty, otherwise an edit of the current one.
        /// </summary>
        private void GetOLEDBConnection()
        {
            if (MessageBox.Show(Resources.OfmRequiresDataSourceManager, this.Text, MessageBoxButtons.YesNo) != DialogResult.No)
            {
                bool isNew = string.IsNullOrEmpty(this.ConnectionString);
                bool connectionChosen = false;
                Connection connection = null;
                try
                {
                    // Setting hWnd to this form's handle parents the Data Links window to this
                    // dialog.
                    DataLinks links = new DataLinksClass {
                        hWnd = (int)base.Handle
                    };
                    if (isNew)
                    {
                        object o = links.PromptNew();
                        // PromptNew gives null when the user cancels, so nothing changes in that
                        // case.
                        if ((o != null) && (o is Connection))
                        {
                            connectionChosen = true;
                            connection = o as Connection;
                            this.ConnectionString = connection.ConnectionString;
                        }
                    }
                    else
                    {
                        connection = new ConnectionClass {
                            ConnectionString = this.ConnectionString
                        };
                        object ppDbPromptDialog = connection;
                        if (links.PromptEdit(ref ppDbPromptDialog))
                        {
                            this.ConnectionString = connection.ConnectionString;
                            connectionChosen = true;
                        }
                    }
                    if (connectionChosen)
                    {
                        // Upper-casing and removing spaces lets the checks below match "User ID="
                        // as "USERID=".
                        string upperConnectionString = connection.ConnectionString.ToUpper();
                        upperConnectionString = upperConnectionString.Replace(" ", "");
                        DatabaseType databaseType = this.GetOleDbConnectionType(upperConnectionString);
                        // A recognized file or provider type is sent to its own source type
                        // instead of being kept as OLE DB. Setting DataSource changes the
                        // selection, which runs that type's action in the selection handler; OK is
                        // not enabled on this path.
                        if (databaseType != DatabaseType.Unknown)
                        {
                            MessageBox.Show(Resources.TheDatabaseTypeYouHaveSelectedIs + databaseType.ToString() + Resources.OfmWantsSpecificDataSources, this.Text);
                            switch (databaseType)
                            {
                                case DatabaseType.Access:
                                    this.DataSource = SourceType.ACCESS.ToString();
                                    break;

                                case DatabaseType.Excel:
                                    this.DataSource = SourceType.EXCEL.ToString();
                                    break;

                                case DatabaseType.SQLServer:
                                    this.DataSource = SourceType.SQLSERVER.ToString();
                                    break;

                                case DatabaseType.Oracle:
                                    this.DataSource = SourceType.ORACLE.ToString();
                                    break;
                            }
                            return;
                        }
                        // Asks for a password when a user id is present without PASSWORD= or PWD=.
                        // For example "Provider=X;User ID=abc" becomes "PROVIDER=X;USERID=ABC",
                        // matches, and prompts. "USERID=/" is skipped because it carries no
                        // password.
                        if (((!upperConnectionString.Contains("USERID=/") && upperConnectionString.Contains("USERID=")) && !upperConnectionString.Contains("PASSWORD=")) && !upperConnectionString.Contains("PWD="))
                        {
                            PasswordDialog dialog = new PasswordDialog(this.connectionNameText.Text);
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                this.ConnectionString = this.ConnectionString + ";Password=" + dialog.Password;
                            }
                        }
                        this.okButton.Enabled = true;
                        this.testConnButton.Enabled = true;
                        // Clicking OK closes the dialog through FormClosing, which runs the silent
                        // test because the test button was just enabled.
                        this.okButton.PerformClick();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        /// <summary>
        /// Makes two passes. Pass one looks for file extensions: .mdb or .accdb give Access, .xls
        /// or .xlsx give Excel. Pass two swaps in provider names, searched as "Provider=" plus
        /// name, and reuses the same index slots: SQLOLEDB or SQLNCLI give SQLServer, MSDAORA or
        /// ORAOLEDB give Oracle.
        /// </summary>
        private DatabaseType GetOleDbConnectionType(string connectStr)
        {
            DatabaseType databaseType = DatabaseType.Unknown;
            string[] keywords = new string[] { ".mdb", ".accdb", ".xls", ".xlsx" };
            string[] providerNames = new string[] { "SQLOLEDB", "SQLNCLI", "MSDAORA", "ORAOLEDB" };
            for (int i = 0; i < 2; i++)
            {
                // All keywords are checked without stopping, so when several match, the last one
                // in the array decides. For example a string with both ".mdb" and ".xls" gives
                // Excel.
                foreach (string keyword in keywords)
                {
                    string searchText = (i == 0) ? keyword : ("Provider=" + keyword);
                    if (connectStr.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) > -1)
                    {
                        switch (new List<string>(keywords).IndexOf(keyword))
                        {
                            case 0:
                            case 1:
                                databaseType = (i == 0) ? DatabaseType.Access : DatabaseType.SQLServer;
                                break;

                            case 2:
                            case 3:
                                databaseType = (i == 0) ? DatabaseType.Excel : DatabaseType.Oracle;
                                break;
                        }
                    }
                }
                if (databaseType != DatabaseType.Unknown)
                {
                    break;
                }
                // Pass two runs only when pass one found nothing, so a file extension takes
                // priority over a provider name.
                keywords = providerNames;
            }
            return databaseType;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ConnectionDialog));
            this.datasourceCombo = new ComboBox();
            this.serverNameLabel = new Label();
            this.label1 = new Label();
            this.serverCombo = new ComboBox();
            this.m_browse = new Button();
            this.connectionNameText = new TextBox();
            this.databasesCombo = new ComboBox();
            this.databaseLabel = new Label();
            this.label4 = new Label();
            this.testConnButton = new Button();
            this.getDatabases = new Button();
            this.groupBox1 = new GroupBox();
            this.passwordText = new TextBox();
            this.userNameText = new TextBox();
            this.passwordLabel = new Label();
            this.uNameLable = new Label();
            this.sqlAuthRadio = new RadioButton();
            this.windowsAuthRadio = new RadioButton();
            this.MicrosoftDriver = new RadioButton();
            this.OracleDriver = new RadioButton();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.panel1 = new Panel();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.datasourceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            manager.ApplyResources(this.datasourceCombo, "datasourceCombo");
            this.datasourceCombo.FormattingEnabled = true;
            this.datasourceCombo.Name = "datasourceCombo";
            this.datasourceCombo.SelectedIndexChanged += new EventHandler(this.datasourceCombo_SelectedIndexChanged);
            manager.ApplyResources(this.serverNameLabel, "serverNameLabel");
            this.serverNameLabel.Name = "serverNameLabel";
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.serverCombo.FormattingEnabled = true;
            manager.ApplyResources(this.serverCombo, "serverCombo");
            this.serverCombo.Name = "serverCombo";
            this.serverCombo.SelectedIndexChanged += new EventHandler(this.serverCombo_TextChanged);
            this.serverCombo.TextChanged += new EventHandler(this.serverCombo_TextChanged);
            manager.ApplyResources(this.m_browse, "m_browse");
            this.m_browse.Name = "m_browse";
            this.m_browse.UseVisualStyleBackColor = true;
            this.m_browse.Click += new EventHandler(this.m_browse_Click);
            manager.ApplyResources(this.connectionNameText, "connectionNameText");
            this.connectionNameText.Name = "connectionNameText";
            this.connectionNameText.TextChanged += new EventHandler(this.connectionNameText_TextChanged);
            this.databasesCombo.FormattingEnabled = true;
            manager.ApplyResources(this.databasesCombo, "databasesCombo");
            this.databasesCombo.Name = "databasesCombo";
            manager.ApplyResources(this.databaseLabel, "databaseLabel");
            this.databaseLabel.Name = "databaseLabel";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            manager.ApplyResources(this.testConnButton, "testConnButton");
            this.testConnButton.Name = "testConnButton";
            this.testConnButton.UseVisualStyleBackColor = true;
            this.testConnButton.Click += new EventHandler(this.testConnButton_Click_1);
            manager.ApplyResources(this.getDatabases, "getDatabases");
            this.getDatabases.Name = "getDatabases";
            this.getDatabases.UseVisualStyleBackColor = true;
            this.getDatabases.Click += new EventHandler(this.GetDatabases_Click);
            this.groupBox1.Controls.Add(this.passwordText);
            this.groupBox1.Controls.Add(this.userNameText);
            this.groupBox1.Controls.Add(this.passwordLabel);
            this.groupBox1.Controls.Add(this.uNameLable);
            this.groupBox1.Controls.Add(this.sqlAuthRadio);
            this.groupBox1.Controls.Add(this.windowsAuthRadio);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            manager.ApplyResources(this.passwordText, "passwordText");
            this.passwordText.Name = "passwordText";
            this.passwordText.TextChanged += new EventHandler(this.passwordText_TextChanged);
            manager.ApplyResources(this.userNameText, "userNameText");
            this.userNameText.Name = "userNameText";
            this.userNameText.TextChanged += new EventHandler(this.userNameText_TextChanged);
            manager.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.Name = "passwordLabel";
            manager.ApplyResources(this.uNameLable, "uNameLable");
            this.uNameLable.Name = "uNameLable";
            manager.ApplyResources(this.sqlAuthRadio, "sqlAuthRadio");
            this.sqlAuthRadio.Name = "sqlAuthRadio";
            this.sqlAuthRadio.UseVisualStyleBackColor = true;
            this.sqlAuthRadio.CheckedChanged += new EventHandler(this.sqlAuthRadio_CheckedChanged);
            manager.ApplyResources(this.windowsAuthRadio, "windowsAuthRadio");
            this.windowsAuthRadio.Checked = true;
            this.windowsAuthRadio.Name = "windowsAuthRadio";
            this.windowsAuthRadio.TabStop = true;
            this.windowsAuthRadio.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.MicrosoftDriver, "MicrosoftDriver");
            this.MicrosoftDriver.Name = "MicrosoftDriver";
            this.MicrosoftDriver.UseVisualStyleBackColor = true;
            this.MicrosoftDriver.CheckedChanged += new EventHandler(this.sqlAuthRadio_CheckedChanged);
            manager.ApplyResources(this.OracleDriver, "OracleDriver");
            this.OracleDriver.Checked = true;
            this.OracleDriver.Name = "OracleDriver";
            this.OracleDriver.TabStop = true;
            this.OracleDriver.UseVisualStyleBackColor = true;
            this.okButton.DialogResult = DialogResult.OK;
            manager.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            manager.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.getDatabases);
            this.panel1.Controls.Add(this.testConnButton);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.databaseLabel);
            this.panel1.Controls.Add(this.databasesCombo);
            this.panel1.Controls.Add(this.OracleDriver);
            this.panel1.Controls.Add(this.MicrosoftDriver);
            this.panel1.Controls.Add(this.connectionNameText);
            this.panel1.Controls.Add(this.m_browse);
            this.panel1.Controls.Add(this.serverCombo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.serverNameLabel);
            this.panel1.Controls.Add(this.datasourceCombo);
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ConnectionDialog";
            base.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the list of source choices from SourceType names. A name that fails Enum.Parse
        /// (case-sensitive), or has no entry in the description map, throws and is skipped by the
        /// catch.
        /// </summary>
        private void InitializeDataSourcesDislay(string[] values)
        {
            this.datasourceCombo.Items.Clear();
            ArrayList list = new ArrayList();
            foreach (string name in values)
            {
                SourceType sourceType = SourceType.NOTDEFINED;
                try
                {
                    sourceType = (SourceType)Enum.Parse(typeof(SourceType), name);
                    if (sourceType != SourceType.NOTDEFINED)
                    {
                        bool isListed = true;
                        // A new project cannot use EXCEL or HANAODBC32, so these are left out of
                        // the list.
                        if (this.CreatingNewProject && ((sourceType == SourceType.EXCEL) || (sourceType == SourceType.HANAODBC32)))
                        {
                            isListed = false;
                        }
                        if (isListed)
                        {
                            list.Add(new SourceTypeDescription(sourceType, this.m_sourcetypedescriptions[name]));
                        }
                    }
                }
                catch
                {
                    sourceType = SourceType.NOTDEFINED;
                }
            }
            list.Sort();
            // Binding the list fires the selection handler, but _canProcessDataSourceSelection is
            // still false on the first call, so no per-type action starts.
            this.datasourceCombo.DataSource = list;
            this.datasourceCombo.DisplayMember = "description";
            this.datasourceCombo.ValueMember = "sourcetype";
            if (this.datasourceCombo.Items.Count >= 1)
            {
                this.datasourceCombo.SelectedIndex = 0;
                this.UpdateUI();
            }
            // Set only after the initial selection, so only later user choices run the per-type
            // actions.
            this._canProcessDataSourceSelection = true;
        }

        /// <summary>
        /// Clears and refills the map, so calling it again does not throw duplicate-key errors.
        /// Keys must match SourceType names exactly for the lookups in InitializeDataSourcesDislay.
        /// </summary>
        private void InitializeSourceTypeDescriptions()
        {
            if (this.m_sourcetypedescriptions == null)
            {
                this.m_sourcetypedescriptions = new Dictionary<string, string>();
            }
            else
            {
                this.m_sourcetypedescriptions.Clear();
            }
            this.m_sourcetypedescriptions.Add("ACCESS", Resources.MicrosoftAccessDatabaseFile);
            this.m_sourcetypedescriptions.Add("EXCEL", Resources.MicrosoftExcelFile);
            this.m_sourcetypedescriptions.Add("ORACLE", Resources.OracleDatabase);
            this.m_sourcetypedescriptions.Add("SQLSERVER", Resources.MicrosoftSQLServer);
            this.m_sourcetypedescriptions.Add("ODBC", Resources.MicrosoftODBCDataSource);
            this.m_sourcetypedescriptions.Add("OLEDB", Resources.MicrosoftOLEDBDataSource);
            this.m_sourcetypedescriptions.Add("HANAODBC32", Resources.HanaODBCDataSource);
        }

        private bool IsOracle()
        {
            return ((this.datasourceCombo.SelectedValue != null) && (this.GetSourceType(this.datasourceCombo) == SourceType.ORACLE));
        }

        private bool IsSqlServer()
        {
            return ((this.datasourceCombo.SelectedValue != null) && (this.GetSourceType(this.datasourceCombo) == SourceType.SQLSERVER));
        }

        private void m_browse_Click(object sender, EventArgs e)
        {
            this.SetConnectionOptions();
        }

        private void passwordText_TextChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// The three Raise methods look up the handler stored under their key and do nothing when
        /// nobody has subscribed.
        /// </summary>
        private void RaiseGetDatabases()
        {
            EventHandler handler = (EventHandler)this.m_handlers[this.key_getdatabases];
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseGetServers()
        {
            EventHandler handler = (EventHandler)this.m_handlers[this.key_getservers];
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ShowConnectionSuccessfulDlg is set only when a handler exists, just before the call, so
        /// the subscriber can read it: true from the Test button, false from the closing check.
        /// </summary>
        private void RaiseTest(bool bShowDlg)
        {
            EventHandler handler = (EventHandler)this.m_handlers[this.key_test];
            if (handler != null)
            {
                this.ShowConnectionSuccessfulDlg = bShowDlg;
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Without a connection name, every input and action is disabled. The database controls
        /// show only for SQLSERVER and the driver choice only for ORACLE.
        /// </summary>
        public void EnableButtons()
        {
            bool hasConnectionName = !string.IsNullOrEmpty(this.ConnectionName);
            this.serverCombo.Enabled = hasConnectionName;
            this.m_browse.Enabled = hasConnectionName;
            this.datasourceCombo.Enabled = hasConnectionName;
            this.okButton.Enabled = hasConnectionName;
            this.testConnButton.Enabled = hasConnectionName;
            this.getDatabases.Enabled = hasConnectionName;
            this.windowsAuthRadio.Enabled = hasConnectionName;
            this.sqlAuthRadio.Enabled = hasConnectionName;
            bool isSqlServer = this.IsSqlServer();
            this.databaseLabel.Visible = isSqlServer;
            this.databasesCombo.Visible = isSqlServer;
            this.getDatabases.Visible = isSqlServer;
            bool isOracle = this.IsOracle();
            this.OracleDriver.Visible = isOracle;
            this.MicrosoftDriver.Visible = isOracle;
            this.databaseLabel.Enabled = hasConnectionName;
            this.databasesCombo.Enabled = hasConnectionName;
            this.getDatabases.Enabled = hasConnectionName;
            this.OracleDriver.Enabled = hasConnectionName;
            this.MicrosoftDriver.Enabled = hasConnectionName;
            if (hasConnectionName)
            {
                this.m_browse.Visible = true;
                bool hasServer = !string.IsNullOrEmpty(this.serverCombo.Text);
                // OLE DB takes everything from its connection string, so the server is not
                // required (hasServer is forced true) and the server and authentication inputs are
                // locked.
                if (this.GetSourceType(this.datasourceCombo) == SourceType.OLEDB)
                {
                    this.serverCombo.Enabled = false;
                    this.windowsAuthRadio.Enabled = false;
                    this.sqlAuthRadio.Enabled = false;
                    hasServer = true;
                }
                else if (this.GetSourceType(this.datasourceCombo) == SourceType.HANAODBC32)
                {
                    this.m_browse.Visible = false;
                    this.windowsAuthRadio.Enabled = false;
                    this.windowsAuthRadio.Checked = false;
                    this.sqlAuthRadio.Enabled = false;
                    this.sqlAuthRadio.Checked = true;
                }
                bool hasCredentials = false;
                // When the user name is editable, both user name and password are needed, or the
                // user name "/" alone. For example ORACLE with SQL authentication, user "/" and an
                // empty password enables OK. Otherwise only the password is checked.
                if (this.userNameText.Enabled)
                {
                    hasCredentials = (!string.IsNullOrEmpty(this.userNameText.Text) && !string.IsNullOrEmpty(this.passwordText.Text)) || (this.userNameText.Text == "/");
                }
                else
                {
                    hasCredentials = !string.IsNullOrEmpty(this.passwordText.Text);
                }
                // With integrated security no typed credentials are needed, so OK and Test depend
                // only on the server.
                if (!this.sqlAuthRadio.Checked)
                {
                    hasCredentials = true;
                }
                this.testConnButton.Enabled = this.okButton.Enabled = hasCredentials && hasServer;
            }
        }

        private void ResetDatabasesCombo()
        {
            this.databasesCombo.Items.Clear();
        }

        /// <summary>
        /// CheckFileExists is off so a file name that does not exist yet can be typed. Each type
        /// gets a single filter added to an empty Filter, so the helpers pick their first variant.
        /// </summary>
        private void SelectFiles()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.CheckFileExists = false;
                ofd.RestoreDirectory = true;
                ofd.SupportMultiDottedExtensions = true;
                ofd.Multiselect = false;
                ofd.Filter = "";
                if (this.datasourceCombo.SelectedValue != null)
                {
                    if (this.GetSourceType(this.datasourceCombo) == SourceType.ACCESS)
                    {
                        ofd.Title = Resources.SelectMicrosoftAccessDatabase;
                        this.AddAccessFilesFilter(ofd);
                    }
                    else if (this.GetSourceType(this.datasourceCombo) == SourceType.EXCEL)
                    {
                        ofd.Title = Resources.SelectMicrosoftExcelFile;
                        this.AddExcelFilesFilter(ofd);
                    }
                    else if (this.GetSourceType(this.datasourceCombo) == SourceType.ORACLE)
                    {
                        ofd.Title = Resources.SelectOracleTNSFile;
                        this.AddOracleFilesFilter(ofd);
                    }
                }
                DialogResult result = ofd.ShowDialog();
                if (DialogResult.OK == result)
                {
                    if (this.GetSourceType(this.datasourceCombo) == SourceType.ORACLE)
                    {
                        // For ORACLE the chosen file is parsed for TNS aliases, which become the
                        // server list; a null result leaves the list as it was.
                        string[] servers = ConnectionDialogPresenter.ExtractTnsNamesFromTnsNamesOra(ofd.FileName);
                        if (servers != null)
                        {
                            this.Servers = servers;
                        }
                    }
                    else
                    {
                        this.Server = ofd.FileName;
                        // A typed ACCESS path that does not exist yet is passed to
                        // Schema.CreateDatabase before it becomes the only server entry.
                        if (((this.GetSourceType(this.datasourceCombo) == SourceType.ACCESS) && !string.IsNullOrEmpty(ofd.FileName)) && !File.Exists(ofd.FileName))
                        {
                            string errMsg = "";
                            new Schema(string.Empty, DatabaseType.Access).CreateDatabase(ofd.FileName, ref errMsg);
                        }
                        List<string> list = new List<string>();
                        list.Add(this.Server);
                        this.Servers = list.ToArray();
                    }
                    if (this.serverCombo.Items.Count > 0)
                    {
                        this.serverCombo.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Wired to both text and selection changes. Any server change clears the database list,
        /// because it belonged to the old server. For SQLSERVER the name is also saved to the
        /// registry on each change.
        /// </summary>
        private void serverCombo_TextChanged(object sender, EventArgs e)
        {
            this.Server = this.serverCombo.Text;
            this.databasesCombo.Items.Clear();
            this.databasesCombo.Text = "";
            if (this.GetSourceType(this.datasourceCombo) == SourceType.SQLSERVER)
            {
                this.SQLReadWriteToRegistry(ReadWrite.write);
            }
            this.UpdateUI();
        }

        /// <summary>
        /// Runs from the browse button. SQLSERVER and ODBC ask the subscriber for servers, OLEDB
        /// reopens Data Links, and other types open the file picker.
        /// </summary>
        private void SetConnectionOptions()
        {
            if (this.datasourceCombo.SelectedValue != null)
            {
                SourceType sourceType = this.GetSourceType(this.datasourceCombo);
                if ((sourceType == SourceType.SQLSERVER) || (sourceType == SourceType.ODBC))
                {
                    this.RaiseGetServers();
                }
                else if (sourceType == SourceType.OLEDB)
                {
                    this.GetOLEDBConnection();
                }
                else
                {
                    this.SelectFiles();
                }
            }
        }

        private void sqlAuthRadio_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Read fills the server list from the value saved under the current user's key and does
        /// nothing when the key is missing. Write runs only for a non-empty server and creates the
        /// key if needed.
        /// </summary>
        private void SQLReadWriteToRegistry(ReadWrite readWrite)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\FENNOVIK\OFM\OFM2010\DATA_SOURCE\SQL");
            if (readWrite == ReadWrite.read)
            {
                if (key != null)
                {
                    List<string> list = new List<string>();
                    string serverName = key.GetValue("SERVER_NAME").ToString();
                    list.Add(serverName);
                    this.Servers = list.ToArray();
                }
            }
            else if (!string.IsNullOrEmpty(this.Server))
            {
                key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\FENNOVIK\OFM\OFM2010\DATA_SOURCE\SQL");
                key.SetValue("SERVER_NAME", this.Server);
            }
        }

        private void testConnButton_Click_1(object sender, EventArgs e)
        {
            this.RaiseTest(true);
        }

        /// <summary>
        /// Browse is enabled for ORACLE, SQLSERVER, ODBC, ACCESS and EXCEL. UpdateUI calls
        /// EnableButtons after this, which sets m_browse.Enabled again from the connection name.
        /// </summary>
        private void UpdateBrowseButton()
        {
            this.m_browse.Enabled = false;
            if (this.datasourceCombo.SelectedValue != null)
            {
                if (this.IsOracle())
                {
                    this.m_browse.Enabled = true;
                }
                if (this.IsSqlServer())
                {
                    this.m_browse.Enabled = true;
                }
                if (this.GetSourceType(this.datasourceCombo) == SourceType.ODBC)
                {
                    this.m_browse.Enabled = true;
                }
                else if ((this.GetSourceType(this.datasourceCombo) == SourceType.ACCESS) || (this.GetSourceType(this.datasourceCombo) == SourceType.EXCEL))
                {
                    this.m_browse.Enabled = true;
                }
            }
        }

        private void UpdateGetDatabasesButton()
        {
            this.databaseLabel.Enabled = this.databasesCombo.Enabled = this.IsSqlServer();
        }

        /// <summary>
        /// Changes the server caption to match what the server box holds for each type. For ORACLE
        /// the integrated option is renamed to the advanced security text.
        /// </summary>
        private void UpdateLabel()
        {
            if (this.datasourceCombo.SelectedValue != null)
            {
                if (this.GetSourceType(this.datasourceCombo) == SourceType.HANAODBC32)
                {
                    this.serverNameLabel.Text = "Server:Port";
                }
                else if (this.GetSourceType(this.datasourceCombo) == SourceType.ODBC)
                {
                    this.serverNameLabel.Text = "DSN:";
                }
                else if ((this.GetSourceType(this.datasourceCombo) == SourceType.ACCESS) || (this.GetSourceType(this.datasourceCombo) == SourceType.EXCEL))
                {
                    this.serverNameLabel.Text = Resources.DataSourceFile;
                }
                else if (this.GetSourceType(this.datasourceCombo) == SourceType.ORACLE)
                {
                    this.serverNameLabel.Text = "TNS:";
                }
                else
                {
                    this.serverNameLabel.Text = Resources.DataSourceServer;
                }
                if (this.GetSourceType(this.datasourceCombo) == SourceType.ORACLE)
                {
                    this.windowsAuthRadio.Text = Resources.UseOracleAdvancedSecurity;
                }
                else
                {
                    this.windowsAuthRadio.Text = Resources.UseWindowsAuthentication;
                }
            }
        }

        /// <summary>
        /// The order matters: EnableButtons runs last and overwrites some of the Enabled states set
        /// by the earlier steps.
        /// </summary>
        private void UpdateUI()
        {
            this.EnableUserInfo(!this.windowsAuthRadio.Checked);
            this.UpdateBrowseButton();
            this.UpdateLabel();
            this.UpdateGetDatabasesButton();
            this.EnableButtons();
        }

        private void userNameText_TextChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Replaces the server list and selects its first entry. An empty array leaves the combo
        /// empty and does not refresh the UI.
        /// </summary>
        public string[] Servers
        {
            set
            {
                this.serverCombo.Items.Clear();
                this.serverCombo.Items.AddRange(value);
                if (this.serverCombo.Items.Count >= 1)
                {
                    this.serverCombo.SelectedIndex = 0;
                    this.Server = this.serverCombo.Text;
                    this.UpdateUI();
                }
            }
        }

        public string Server
        {
            get
            {
                return this.serverCombo.Text;
            }
            set
            {
                this.serverCombo.Text = value;
            }
        }

        public bool CreatingNewProject
        {
            get
            {
                return this._bCreatingNewProject;
            }
            set
            {
                this._bCreatingNewProject = value;
            }
        }

        public bool Initialized
        {
            get
            {
                return this._initialized;
            }
            set
            {
                this._initialized = value;
            }
        }

        public string[] DataSources
        {
            set
            {
                this.InitializeDataSourcesDislay(value);
            }
        }

        /// <summary>
        /// The getter returns SelectedValue.ToString(), or an empty string when nothing is
        /// selected.
        /// </summary>
        public string DataSource
        {
            get
            {
                if (this.datasourceCombo.SelectedValue != null)
                {
                    return this.datasourceCombo.SelectedValue.ToString();
                }
                return "";
            }
            // Null or empty falls back to ACCESS. A name that is not a SourceType is swallowed and
            // the selection stays, but UpdateUI still runs.
            set
            {
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = SourceType.ACCESS.ToString();
                    }
                    this.datasourceCombo.SelectedValue = (SourceType)Enum.Parse(typeof(SourceType), value);
                }
                catch
                {
                    string str = SourceType.NOTDEFINED.ToString();
                }
                this.UpdateUI();
            }
        }

        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }
            set
            {
                this._connectionString = value;
            }
        }

        public event EventHandler TestConnection
        {
            add
            {
                this.m_handlers.AddHandler(this.key_test, value);
            }
            remove
            {
                this.m_handlers.RemoveHandler(this.key_test, value);
            }
        }

        public bool ConnectionTestOK
        {
            get
            {
                return this._bConnectionTestOK;
            }
            set
            {
                this._bConnectionTestOK = value;
            }
        }

        public bool ShowConnectionSuccessfulDlg
        {
            get
            {
                return this._bShowConnectionSuccessfulDlg;
            }
            set
            {
                this._bShowConnectionSuccessfulDlg = value;
            }
        }

        public string UserName
        {
            get
            {
                return this.userNameText.Text;
            }
            set
            {
                this.userNameText.Text = value;
            }
        }

        public string Password
        {
            get
            {
                return this.passwordText.Text;
            }
            set
            {
                this.passwordText.Text = value;
            }
        }

        /// <summary>
        /// Sets both radios explicitly so the two stay opposite even when set from code.
        /// </summary>
        public bool IntegratedSecurity
        {
            get
            {
                return this.windowsAuthRadio.Checked;
            }
            set
            {
                this.windowsAuthRadio.Checked = value;
                this.sqlAuthRadio.Checked = !value;
            }
        }

        public bool MicrosoftOracleDriver
        {
            get
            {
                return this.MicrosoftDriver.Checked;
            }
            set
            {
                this.MicrosoftDriver.Checked = value;
                this.OracleDriver.Checked = !value;
            }
        }

        public string ConnectionName
        {
            get
            {
                return this.connectionNameText.Text;
            }
            set
            {
                this.connectionNameText.Text = value;
            }
        }

        string IConnectionDialog.UserName
        {
            get
            {
                return this.userNameText.Text;
            }
            set
            {
                this.userNameText.Text = value;
            }
        }

        bool IConnectionDialog.IntegratedSecurity
        {
            get
            {
                return this.windowsAuthRadio.Checked;
            }
            set
            {
                this.windowsAuthRadio.Checked = value;
                this.sqlAuthRadio.Checked = !value;
            }
        }

        bool IConnectionDialog.MicrosoftOracleDriver
        {
            get
            {
                return this.MicrosoftDriver.Checked;
            }
            set
            {
                this.MicrosoftDriver.Checked = value;
                this.OracleDriver.Checked = !value;
            }
        }

        /// <summary>
        /// Unlike DataBases, this also clears the typed text before loading, so an empty array
        /// leaves no database chosen.
        /// </summary>
        public string[] DbTables
        {
            set
            {
                this.databasesCombo.Items.Clear();
                this.databasesCombo.Text = string.Empty;
                this.databasesCombo.Items.AddRange(value);
                if (this.databasesCombo.Items.Count >= 1)
                {
                    this.databasesCombo.SelectedIndex = 0;
                    this.UpdateUI();
                }
            }
        }

        public string DbTable
        {
            get
            {
                return this.databasesCombo.Text;
            }
            set
            {
                this.databasesCombo.Text = value;
            }
        }

        public event EventHandler GetDatabases
        {
            add
            {
                this.m_handlers.AddHandler(this.key_getdatabases, value);
            }
            remove
            {
                this.m_handlers.RemoveHandler(this.key_getdatabases, value);
            }
        }

        public string[] DataBases
        {
            set
            {
                this.databasesCombo.Items.Clear();
                this.databasesCombo.Items.AddRange(value);
                if (this.databasesCombo.Items.Count >= 1)
                {
                    this.databasesCombo.SelectedIndex = 0;
                    this.UpdateUI();
                }
            }
        }

        /// <summary>
        /// A value not in the list is added first, so a saved database name can be shown before the
        /// subscriber has fetched the list.
        /// </summary>
        public string DataBase
        {
            get
            {
                return this.databasesCombo.Text;
            }
            set
            {
                if (!this.databasesCombo.Items.Contains(value))
                {
                    this.databasesCombo.Items.Add(value);
                }
                this.databasesCombo.Text = value;
            }
        }

        public event EventHandler GetServers
        {
            add
            {
                this.m_handlers.AddHandler(this.key_getservers, value);
            }
            remove
            {
                this.m_handlers.RemoveHandler(this.key_getservers, value);
            }
        }

        /// <summary>
        /// Chooses the direction for SQLReadWriteToRegistry: read fills the server list, write
        /// saves the current server.
        /// </summary>
        private enum ReadWrite
        {
            read,
            write
        }
    }
}
