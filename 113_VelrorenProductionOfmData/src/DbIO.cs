/*
 * Runs SQL against a relational provider and returns the results as readers, DataSets, DataTables,
 * scalars, row counts or DataSet-style XML. Open connections are shared through a dictionary
 * stored in the current call context. Each connection is keyed by a connection key, or by that key
 * combined with the local id of the ambient System.Transactions transaction, so work inside one
 * transaction reuses one connection. Each execute method first opens or reuses a connection, then
 * SetupCmd translates the SQL through the DBFactory and caches one command per instance, then
 * SetParameterValues binds the values by position. The static Manual* methods close and remove
 * pooled connections, and callers must use them because connections are not released when a query
 * completes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Transactions;
using System.Data.OleDb;
using System.Globalization;
using System.Xml;

using Velroren.Production.Ofm.Data.Config;
using Velroren.Production.Ofm.Data.Utilities;

namespace Velroren.Production.Ofm.Data
{
	/// <summary>
	///		Table/Column data access object.
	/// </summary>
	public sealed class DbIO : IDisposable
	{
		/// <summary>
		/// Builds connections, commands and adapters for the configured provider. When it is null,
		/// the first connection request takes the OFM path, which creates it from DataConfig.AppId
		/// settings.
		/// </summary>
		private DBFactory _factory;
		/// <summary>
		/// Connection string used by the non-OFM path when it has to create a new pooled
		/// connection.
		/// </summary>
		private string _connectionString;
		/// <summary>
		/// Base of the call-context lookup key; the current transaction id is combined with it when
		/// a transaction is ambient.
		/// </summary>
		private string _connectionKey;
		/// <summary>
		/// Application id used for logging and per-app disconnects; the OFM path overwrites it with
		/// DataConfig.AppId when it opens a connection.
		/// </summary>
		private string _appId;


		//connection management
		private bool _isManual;
		/// <summary>
		/// Name of the call-context slot that holds the shared Dictionary of connection id to
		/// IDbConnection; all instances and the static methods use this one slot.
		/// </summary>
		private const string _callContextKey = "DBCALL_COLLECTION";
		/// <summary>
		/// Command cached across calls while the untranslated SQL text stays the same; it is
		/// dropped when the connection changes, after reader and scalar calls, and on Dispose.
		/// </summary>
		private IDbCommand _cmd;
        private ClientTypeEnum _clientType = ClientTypeEnum.Unknown;
        /// <summary>
        /// Per-parameter type names from the SQL translation; an empty entry means the type is
        /// inferred from the first non-null value bound at that position.
        /// </summary>
        private string [] paramTypeSpecs;
        /// <summary>
        /// Parallel to paramTypeSpecs; true once a parameter's database type is fixed, so a reused
        /// command only infers types for positions that were first bound with null.
        /// </summary>
        private bool[] paramTypeResolved;

        /// <summary>
        /// When set, names the DataSet, the DataTable, the XML root element and the XSD schema id
        /// and element.
        /// </summary>
        internal string ClassOwner = null;
		
		/// <summary>
		/// Forces every connection request through OpenDbConnectionForOFM, which pools by
		/// DataConfig.AppId alone, without a transaction part.
		/// </summary>
		internal bool bOFM = false;

		#region Constructors

		/// <summary>
		/// OFM specific constructor.
		/// </summary>
		public DbIO(bool ofm)
		{
			// No factory is created here, so the first OpenDbConnection call takes the OFM path
			// even when ofm is false.
			bOFM = ofm;
		}

        public DbIO(string appId)
        {
            // The *Safe config getters are used here, while the OFM path uses the plain getters
            // for the same settings.
            string dbConnectionString = ConfigCache.GetDBConnectStringSafe(appId);
            string dataProvider = ConfigCache.GetDataProviderSafe(appId);
            string sqlSyntax = ConfigCache.GetSqlSyntaxSafe(appId);
            string oracleDataProvider = ConfigCache.GetOracleDataProviderSafe(appId);
            DBFactory factory = DBFactory.CreateFactorySafe(dataProvider, oracleDataProvider, sqlSyntax);

            // Uses the app id both as the pool key and as the logging app id, with manual pooling
            // off, so Dispose leaves the pooled connection in place.
            this._Initialize(false, appId, appId, factory, dbConnectionString, DataConfig.ClientType);
        }


        #endregion

        /// <summary>
        /// Stores the connection settings of this instance.
        /// </summary>
        private void _Initialize(bool isManual, string connectionKey, string appId, DBFactory factory, string connectionString,
    ClientTypeEnum clientType)
        {
            this._isManual = isManual;
            this._connectionKey = connectionKey;
            this._connectionString = connectionString;
            this._appId = appId;
            this._clientType = clientType;
            this._factory = factory;
        }

        public bool CanConnect()
        {
            bool result = false;

            // Goes through the shared pool, so a successful check leaves an open connection
            // registered in the call context; exceptions from opening propagate rather than
            // returning false.
            IDbConnection con = OpenDbConnection();

            if (con != null && con.State == ConnectionState.Open)
            {
                result = true;
            }

            return result;
        }


		/// <summary>
		/// Destructor/finalizer.
		/// </summary>
		~DbIO()
		{
			this.Dispose(false);
		}

		#region IDisposable Members

		/// <summary>
		/// Public implementation of Dispose pattern.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		//dispose is required to remove the collection containing
		//the connection reference from the context.
		//GC time in this case is too unpredictable and can
		//cause us to run out of connections

		private bool _isDisposed;

		/// <summary>
		/// Gets or sets a command timeout for a DbIO instance.
		/// </summary>
		private int commandTimeoutOverride;
		/// <summary>
		/// Determines if the command timeout should be applied when commands are executed.
		/// </summary>
		private bool doCommandTimeoutOverride;

        /// <summary>
        /// Source SQL that the cached _cmd was built from; SetupCmd compares against it to decide
        /// whether to rebuild, and SQL dumps are rendered from it rather than from the translated
        /// text.
        /// </summary>
        private string preTranslatedSql = "";

		/// <summary>
		/// Core Dispose logic
		/// </summary>
		private void Dispose(bool disposing)
		{
			// Repeated calls do nothing after the first pass, and exceptions during cleanup are
			// logged, not rethrown.
			if (!_isDisposed)
			{
				try
				{
					if (_cmd != null)
					{
						_cmd.Dispose();
						_cmd = null;
					}

					// Only manually pooled instances remove their connection from the shared
					// lookup; for other instances the connection stays pooled until a Manual*
					// method releases it.
					if (_isManual)
					{
						Dictionary<string, IDbConnection> connectionLookup = CallContext.GetData(_callContextKey) as Dictionary<string, IDbConnection>;

						if (connectionLookup != null)
						{
							// The id includes any transaction active at disposal time;
							// _SetConnection falls back to the bare key, so a connection opened
							// outside the transaction is still found.
							string connectionId = _GetConnectionId(_connectionKey, _GetTransactionIdCore());

							//still need to close the connection even if it's enterprise services controlled because
							//only the lookup resides in call context
							_SetConnection(connectionLookup, connectionId, null);
						}
					}
				}
				catch (Exception exc)
				{
					Utils.WriteLogLine("Exception: Dispose() - " + exc.Message);
				}

				_isDisposed = true;
			}
		}

		private bool _IsOpen(IDbConnection connection)
		{
			// Connecting, Executing and Fetching states count as not open here, so callers treat
			// such a connection as needing reset.
			return (connection != null && connection.State == ConnectionState.Open);
		}

		/// <summary>
		/// Core logic of resolving a transaction.
		/// </summary>
		/// <returns>Returns the local identifier of the current transaction, or an empty string if there is none.</returns>
		private static string _GetTransactionIdCore()
		{
			string transactionId = String.Empty;

			// With no ambient transaction the id is empty, so all work outside transactions shares
			// the connection stored under the plain key.
			if (System.Transactions.Transaction.Current != null)
			{
				transactionId = System.Transactions.Transaction.Current.TransactionInformation.LocalIdentifier;
			}

			return transactionId;
		}

		private static string _GetConnectionId(string connectionKey, string transactionId)
		{
			// MiscUtils.GetKey combines the two parts; a result ending in '|' is replaced by the
			// bare connection key, so if GetKey gave "app1|" for an empty transaction id, the id
			// becomes "app1".
			string connectionId = MiscUtils.GetKey(connectionKey, transactionId);

			if (!string.IsNullOrEmpty(connectionId) && connectionId.EndsWith("|"))
				connectionId = connectionKey;

			return connectionId;
		}

		#region Public Member Functions

		/// <summary>
		/// OFM specific connection instantiator.
		/// </summary>
		/// <returns></returns>
		private IDbConnection OpenDbConnectionForOFM()
		{
			IDbConnection connection = null;

			// Lazy setup for instances built without a factory: provider, Oracle provider and SQL
			// syntax all come from DataConfig.AppId.
			if (_factory == null)
			{
				string sqlSyntax = ConfigCache.GetSqlSyntax(DataConfig.AppId);
				string dataProvider = ConfigCache.GetDataProvider(DataConfig.AppId);
				string oracleDataProvider = ConfigCache.GetOracleDataProvider(DataConfig.AppId);
				_factory = DBFactory.CreateFactory(dataProvider, oracleDataProvider, sqlSyntax);
				_appId = DataConfig.AppId;
			}

			// A direct cast, unlike the 'as' used elsewhere, so any other object stored in this
			// slot raises InvalidCastException.
			Dictionary<string, IDbConnection> connectionLookup = (Dictionary<string, IDbConnection>)CallContext.GetData(_callContextKey);

			if (connectionLookup == null)
			{
				connectionLookup = new Dictionary<string, IDbConnection>();
				CallContext.SetData(_callContextKey, connectionLookup);
			}
			else
			{
				// OFM connections are keyed by the app id alone, so they are shared across
				// transactions.
				connection = _GetConnection(connectionLookup, DataConfig.AppId);
			}

			if (connection == null)
			{
				// New connections are registered in the shared lookup before they are opened, so a
				// failed Open still leaves the entry in place for later calls to retry.
				connection = _factory.CreateConnection(ConfigCache.GetDBConnectString(DataConfig.AppId));
				connectionLookup.Add(DataConfig.AppId, connection);
				_appId = DataConfig.AppId;
			}

			// The cached command is bound to its connection; if the pooled connection was
			// replaced, the command is dropped so SetupCmd rebuilds it on the new one.
			if (_cmd != null && !object.ReferenceEquals(_cmd.Connection, connection))
			{
				//new connection
				_ResetCommandCore();
			}

			// Reopens a pooled connection that was closed or broken; other states are returned as
			// they are.
			if (connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken) connection.Open();

			return connection;
		}

        public void ManualDisconnectByAppId()
        {
            // Without an app id nothing is released; an OFM instance gets its app id only after
            // its first connection is opened.
            if (!string.IsNullOrEmpty(this._appId))
                DbIO.ManualDisconnectByAppId(this._appId);
        }

		/// <summary>
		/// Generic connection instantiator.  ES transaction aware.  Simulates a call context-based connection pool.
		/// Connections created in this manner must be released with ManualRelease.
		/// </summary>
		/// <returns></returns>
		private IDbConnection OpenDbConnection()
		{
			// Both OFM instances and instances with no factory take the app-id-only pooling path.
			if (this.bOFM || this._factory == null)
				return OpenDbConnectionForOFM();

			// The lookup may be null here; _SetConnection then creates and registers it when a new
			// connection is stored.
			Dictionary<string, IDbConnection> connectionLookup = CallContext.GetData(_callContextKey) as Dictionary<string, IDbConnection>;

			//resolve the id of the connection and the transaction
			string connectionId = DbIO._GetConnectionId(_connectionKey, _GetTransactionIdCore());

			//try to retrieve the connection
			IDbConnection connection = _GetConnection(connectionLookup, connectionId);
			
			// An open pooled connection is reused; the command survives only if it already belongs
			// to that connection.
			if (_IsOpen(connection))
			{
				if (_cmd != null && !object.ReferenceEquals(_cmd.Connection, connection))
				{
					//new connection
					_ResetCommandCore();
				}
			}
			else
			{
				// Storing under a transactional id through _SetConnection also closes and removes
				// any connection under the bare key for the same app, because only the first match
				// is removed. For example, storing under "app1|tx" removes an existing "app1"
				// entry if no "app1|tx" entry exists.
				if (connection == null)
				{
					connection = _factory.CreateConnection(_connectionString);
					DbIO._SetConnection(connectionLookup, connectionId, connection);
				}

				// Whenever the connection was not already open the command is discarded, since it
				// may be bound to a stale connection object.
				_ResetCommandCore();

                if (connection.State == ConnectionState.Closed || connection.State == ConnectionState.Broken)
                    connection.Open();
			}

			return connection;
		}

		private IDbConnection _GetConnection(Dictionary<string, IDbConnection> lookup, string connectionId)
		{
			IDbConnection connection = null;

			// Returns null for a missing lookup or a missing id; a null id throws
			// ArgumentNullException from TryGetValue.
			if (lookup != null && lookup.TryGetValue(connectionId, out connection) == false)
				connection = null;

			return connection;
		}

		private static void _SetConnection(Dictionary<string, IDbConnection> lookup, string connectionId, IDbConnection connection)
		{
			// connectionId is rewritten inside the loop, so the full id is kept here for storing
			// the new connection.
			string fullConnectionId = connectionId;

			if (lookup != null)
			{
				//remove the old connection if it exists.
				IDbConnection conn;

				//we need to iterate over two id patterns - one with the transaction information
				//and one without, as the connections could have been created in either/both contexts
				//for the same appid
				int loop = (connectionId.IndexOf('|') > -1 ? 2 : 1);

				// Pass 0 checks the id as given; pass 1, which runs only when the id contains '|',
				// checks the part before the first '|'. Example: "app1|tx" checks "app1|tx" and
				// then "app1".
				for (int i = 0; i < loop; i++)
				{
					if (i == 1)
						connectionId = connectionId.Split(new char[] { '|' })[0];

					// A matching connection is closed if open, disposed, and its key removed even
					// when the stored value is null.
					if (lookup.TryGetValue(connectionId, out conn))
					{
						if (conn != null)
						{
							if (conn.State == ConnectionState.Open)
							{
								conn.Close();
							}

							conn.Dispose();
						}

						//need to then remove the key/value pair
						lookup.Remove(connectionId);

						// Stops after the first match, so at most one entry is removed per call; a
						// transactional entry takes priority over the bare-key entry.
						break;
					}
				}
			}

			// Passing null removes without replacing; this is how all the disconnect paths release
			// connections.
			if (connection != null)
			{
				if (lookup == null)
				{
					//we are setting this for the first time
					lookup = new Dictionary<string, IDbConnection>();

					//register the collection in the context
					CallContext.SetData(_callContextKey, lookup);
				}

				// The new connection is stored under the id as passed in, including any
				// transaction part.
				lookup[fullConnectionId] = connection;
			}
		}

		/// <summary>
		/// Core command reset logic.
		/// </summary>
		private void _ResetCommandCore()
		{
			// Called when the connection changes; SetupCmd then builds a fresh command and
			// parameter type state on the next execute.
			if (_cmd != null)
			{
				_cmd.Dispose();
				_cmd = null;
			}
		}

		/// <summary>
		/// Commits a Microsoft distributed transaction.  Deprecated.
		/// </summary>
		/// <returns></returns>
		[Obsolete("ManualCommit and ManualRollback methods are no longer valid with the new context management system.", true)]
		public void ManualCommit()
		{
			// The Obsolete attribute has its error flag set, so calling code does not compile;
			// this throw is reached only through reflection.
			throw new Exception("Cannot manually commit when using Enterprise Services");
		}

		/// <summary>
		/// Rolls back the microsoft distributed transaction.  Deprecated.
		/// </summary>
		/// <returns></returns>
		[Obsolete("ManualCommit and ManualRollback methods are no longer valid with the new context management system.", true)]
		public void ManualRollback()
		{
			throw new Exception("Cannot manually rollback when using Enterprise Services");
		}

		/// <summary>
		/// Clears out the connection counter.  For unique scenarios.
		/// </summary>
		public static void ManualClearConnectionCache()
		{
			// Closes and disposes every pooled connection in this call context, including other
			// apps' and transactional ones, then empties the slot.
			Dictionary<string, IDbConnection> connectionLookup = CallContext.GetData(_callContextKey) as Dictionary<string, IDbConnection>;

			if (connectionLookup != null)
			{
				foreach (IDbConnection connection in connectionLookup.Values)
				{
					if (connection.State == ConnectionState.Open)
					{
						connection.Close();
						connection.Dispose();
					}
					else
						connection.Dispose();
				}

				connectionLookup.Clear();
				// Freeing the slot makes later opens start a new lookup instead of reusing the
				// emptied one.
				CallContext.FreeNamedDataSlot(_callContextKey);
			}
		}

		public static void ManualDisconnectByTransactionId(string transactionId)
		{
			// Releases every pooled connection whose key ends with the key suffix built for this
			// transaction, across all apps.
			Dictionary<string, IDbConnection> connectionLookup = CallContext.GetData(_callContextKey) as Dictionary<string, IDbConnection>;

			if (connectionLookup != null)
			{
				if (!string.IsNullOrEmpty(transactionId))
				{
					// GetKey with an empty connection key gives the transaction part that
					// OpenDbConnection appends to each app key.
					string suffix = MiscUtils.GetKey(string.Empty, transactionId);
					List<string> keysToRemove = new List<string>();

					// Keys are gathered first because removing entries while enumerating a
					// Dictionary throws InvalidOperationException.
					foreach (string key in connectionLookup.Keys)
					{
						if (key.EndsWith(suffix))
						{
							keysToRemove.Add(key);
						}
					}

					// Each collected key exists, so _SetConnection removes exactly that entry on
					// its first pass.
					foreach (string key in keysToRemove)
					{
						DbIO._SetConnection(connectionLookup, key, null);
					}
				}

				// The slot is freed whenever the lookup is empty, even when transactionId was
				// empty and nothing was removed.
				if (connectionLookup.Count == 0)
					CallContext.FreeNamedDataSlot(_callContextKey);
			}
		}

		public static void ManualDisconnectByAppId(string appId)
		{
			Dictionary<string, IDbConnection> connectionLookup = CallContext.GetData(_callContextKey) as Dictionary<string, IDbConnection>;
			
			if (connectionLookup != null)
			{
				// Targets this app's connection for the current transaction; if none exists,
				// _SetConnection falls back to the connection under the bare app id.
				string connectionId = DbIO._GetConnectionId(appId, _GetTransactionIdCore());

				if (!string.IsNullOrEmpty(connectionId) && connectionId.EndsWith("|"))
					connectionId = appId;

				// Removes at most one entry, so a bare-key connection and a transactional one for
				// the same app need separate calls.
				DbIO._SetConnection(connectionLookup, connectionId, null);

				if (connectionLookup.Count == 0)
					CallContext.FreeNamedDataSlot(_callContextKey);
			}
		}

        #endregion

		#region Auth Connection String Maintenance

		/// <summary>
		/// Tests the authentication connection configured for the application ID of this instance.
		/// </summary>
		/// <returns></returns>
		public string TestAuthConnection()
		{
			// Uses a separate connection built from the "database/authConnectString" setting; it
			// is opened and disposed here and never enters the shared pool.
			string retString = null;
			string errStr;

			try
			{
				string connString = "";

				// Manually pooled instances have no app id to look the setting up by; this
				// exception, like every other here, is wrapped by the outer catch.
				if (_isManual)
				{
					throw new Utilities.AppLogicException("This DbIO instance was created from an explicit provider/syntax/connection, and is not dependent on an AppId.  The authConnectionString could not be retrieved.");
				}
				else
				{
					try
					{
							connString = ConfigCache.GetUnknownParam(_appId, "database/authConnectString");
					}
					catch (Exception exc)
					{
						throw new Utilities.ConfigurationException(string.Format("authConnectString not found for AppId", exc));
					}
				}

				// The using block disposes the connection even when the query or Fill throws.
				using (IDbConnection conn = _factory.CreateConnection(connString))
				{
					conn.Open();

					string cmdStr = "";

					// Picks a provider-specific probe query; any other provider leaves the command
					// text empty.
					switch (_factory.DataProvider)
					{
						case "ORACLE":
							cmdStr = "SELECT USER FROM dual";
							break;
						case "SQLSERVER":
							cmdStr = "select SYSTEM_USER";
							break;
						case "SQLSERVERCE":
							cmdStr = "select getdate()";
							break;
					}

					IDbCommand cmd = _factory.CreateCommand(cmdStr, conn);
					IDbDataAdapter adapter = _factory.CreateDataAdapter(cmd);

					using (DataSet tempDataSet = new DataSet())
					{
						adapter.Fill(tempDataSet);
						// Returns the first column of the first row as text, such as the login
						// name for the ORACLE and SQLSERVER probes.
						retString = tempDataSet.Tables[0].Rows[0][0].ToString();
					}

					IDisposable disposable = adapter as IDisposable;

					if (disposable != null)
						disposable.Dispose();
				}
			}
			catch (Exception exc)
			{
				errStr = string.Format("Could not connect to database with authentication string");
				throw new Exception(errStr, exc);
			}

			return retString;
		}

		#endregion

		#region XML Access Methods

		/// <summary>
		/// Outputs a DataTable structure into XML using the XSD format.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="dr"></param>
		private void GetDataSetSchema(XmlTextWriter writer, IDataReader dr, List<StringPair[]> extendedProps, List<StringPair> tblExtProps)
		{
			// The reader is only used for column metadata here; no rows are read. When
			// extendedProps is given, it must hold one entry per column.
			IDataRecord dri = (IDataRecord)dr;

			if (extendedProps != null && dri.FieldCount != extendedProps.Count)
				throw new Exception(string.Format("Extended property count ({0}) does not match column count ({1})", extendedProps.Count, dri.FieldCount));

			// Writes an inline XSD in the layout DataSet.ReadXml understands: msdata marks the
			// DataSet element and msprop attributes carry extended properties.
			writer.WriteStartElement("xs", "schema", "http://www.w3.org/2001/XMLSchema");
			writer.WriteAttributeString("id", this.ClassOwner);
			writer.WriteAttributeString("xmlns", null, null);
			writer.WriteAttributeString("xmlns", "xs", null, "http://www.w3.org/2001/XMLSchema");
			writer.WriteAttributeString("xmlns", "msdata", null, "urn:schemas-microsoft-com:xml-msdata");
			writer.WriteAttributeString("xmlns", "msprop", null, "urn:schemas-microsoft-com:xml-msprop");
			writer.WriteStartElement("xs", "element", "http://www.w3.org/2001/XMLSchema");
			writer.WriteAttributeString("name", this.ClassOwner);		// note: this should be same as the name of the containing element
			// The element named after ClassOwner is flagged as the DataSet, and each row below it
			// is described by a repeating element named "Table".
			writer.WriteAttributeString("msdata:IsDataSet", "true");

			writer.WriteStartElement("xs", "complexType", "http://www.w3.org/2001/XMLSchema");

			writer.WriteStartElement("xs", "choice", "http://www.w3.org/2001/XMLSchema");
			writer.WriteAttributeString("maxOccurs", "unbounded");

			// this is the schema for the contents of the list returned.
			writer.WriteStartElement("xs", "element", "http://www.w3.org/2001/XMLSchema");
            // "Table" matches the row element name getXml writes, so the schema describes those
            // rows.
            writer.WriteAttributeString("name", "Table");

			// Table-level properties become msprop attributes on the Table element; keys are not
			// filtered, unlike column properties.
			if (tblExtProps != null)
				foreach (StringPair prop in tblExtProps)
				{
					writer.WriteAttributeString("msprop:" + prop.Key, prop.Value);
				}

			writer.WriteStartElement("xs", "complexType", "http://www.w3.org/2001/XMLSchema");

			// now write each column for the row:
			for (int i = 0; i < dri.FieldCount; i++)
			{
				// Columns are declared as XSD attributes, not child elements, because getXml
				// writes each column value as an attribute of its row.
				writer.WriteStartElement("xs", "attribute", "http://www.w3.org/2001/XMLSchema");

				writer.WriteAttributeString("name", dri.GetName(i));
				// The CLR field type name, such as Int32, is mapped to an XSD type by
				// XmlUtils.GetXSDType.
				writer.WriteAttributeString("type", "xs:" + XmlUtils.GetXSDType(dri.GetFieldType(i).Name));

				if (extendedProps != null)
					foreach (StringPair prop in extendedProps[i])
					{
						// Entries with an empty key are skipped, so a column with nothing to add
						// can be given a placeholder pair.
						if (prop.Key != "")
						{
							writer.WriteAttributeString("msprop:" + prop.Key, prop.Value);
						}
					}

				writer.WriteEndElement();	// close attribute

			}
			writer.WriteEndElement();	// close complexType
						
			writer.WriteEndElement();	// close element Table
			writer.WriteEndElement();	// close choice
			writer.WriteEndElement();	// close complexType
			writer.WriteEndElement();	// close element ClassOwner
			writer.WriteEndElement();	// close schema
		}

		/// <summary>
		/// Core logic for the exposed GetXml() functions.
		/// </summary>
		/// <param name="extendedProps"></param>
		/// <param name="tblExtProps"></param>
		/// <param name="dr"></param>
		private string getXml(List<StringPair[]> extendedProps, List<StringPair> tblExtProps, IDataReader dr)
		{
			// Set a numbering system agnostic culture:
			System.Globalization.CultureInfo tmp = ThreadUtil.CurrentCulture;
			// en-US is set so that ToString on numbers gives culture-independent text, such as
			// "1.5" rather than "1,5"; the previous culture is restored in finally.
			ThreadUtil.CurrentCulture = new System.Globalization.CultureInfo("en-US");

			try
			{
				IDataRecord dri = (IDataRecord)dr;
				System.IO.StringWriter writer = new System.IO.StringWriter();

				XmlTextWriter xmlText = new XmlTextWriter((System.IO.TextWriter)writer);

				xmlText.Formatting = Formatting.Indented;

				xmlText.WriteStartDocument();
				// Without ClassOwner no wrapper element is written, and the schema and rows are
				// written at the top level.
				if (this.ClassOwner != null)
				{
					xmlText.WriteStartElement(this.ClassOwner);
				}
				// The schema comes before the rows, so the whole document can be read back into a
				// DataSet with its types and properties.
				GetDataSetSchema(xmlText, dr, extendedProps, tblExtProps);

				Object val;

				// Consumes the whole reader; each row becomes one Table element with a column's
				// value as an attribute.
				while (dr.Read())
				{
                    // each row is written as: <Table hole_id="hole_id" interval_id="interval_id" ...
                    xmlText.WriteStartElement("Table");

					for(int i=0;i<dri.FieldCount; i++)
					{
						val = dri.GetValue(i);
						// DBNull columns produce no attribute, so a missing attribute stands for a
						// null value.
						if (!Convert.IsDBNull(val))
						{
							if (val.GetType().Name == "DateTime")
							{
								// DateTime in XML must follow the following format: "yyyy-MM-ddThh:mm:ss.ffffffzzzzzz"
								// ffffff is in units of 100 ns.
								DateTime d = dri.GetDateTime(i);

								// "s" gives yyyy-MM-ddTHH:mm:ss; the second format appends seven
								// fractional digits and the UTC offset, such as ".1234567+02:00".
								xmlText.WriteAttributeString(dri.GetName(i), d.ToString("s") + d.ToString(".fffffffzzz"));
							}
							else
							{
								xmlText.WriteAttributeString(dri.GetName(i), val.ToString());
							}
						}
					}

					xmlText.WriteEndElement();
				}
				// The reader is closed here, so the connection is free for the next command once
				// the XML is built.
				dr.Close();
                dr.Dispose();

				if (this.ClassOwner != null)
				{
					xmlText.WriteEndElement();
				}
				xmlText.WriteEndDocument();
				xmlText.Flush();
				xmlText.Close();

				// Closing the XmlTextWriter flushes and closes the StringWriter, but the buffered
				// text is still returned by ToString.
				return writer.ToString();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Runs on success and on failure, so the thread's culture never stays at en-US.
				ThreadUtil.CurrentCulture = tmp;
			}
		}

		/// <summary>
		/// Gets xml as string.
		/// </summary>
		public string GetXml(
			string commandText,
			params string[] commandParameters)
		{
			// All values are strings here, so the string[] ExecReader overload runs, including its
			// OFM_DATA_DCA_Case disconnect check.
			return getXml(null, null, ExecReader(commandText, commandParameters));
		}

		/// <summary>
		/// Gets xml as string.
		/// </summary>
		public string GetXml(
			string commandText,
			params object[] commandParameters)
		{
			// The object[] ExecReader overload has no disconnect check; which overload runs
			// depends on the compile-time argument types.
			return getXml(null, null, ExecReader(commandText, commandParameters));
		}

		/// <summary>
		/// Gets xml as string.
		/// </summary>
		public string GetXml(
			List<StringPair[]> extendedProps,
			string commandText,
			params string[] commandParameters)
		{
			// extendedProps must hold one StringPair[] per result column, or GetDataSetSchema
			// throws.
			return getXml(extendedProps, null, ExecReader(commandText, commandParameters));
		}

		/// <summary>
		/// Gets xml as string.
		/// </summary>
		public string GetXml(
			List<StringPair[]> extendedProps,
			string commandText,
			params object[] commandParameters)
		{
			return getXml(extendedProps, null, ExecReader(commandText, commandParameters));
		}

		/// <summary>
		/// Gets xml as string.
		/// </summary>
		/// <param name="extendedProps"></param>
		/// <param name="tblExtProps">Extended properties for the &lt;Table&gt; element</param>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <returns></returns>
		public string GetXml(
			List<StringPair[]> extendedProps,
			List<StringPair> tblExtProps,
			string commandText,
			params string[] commandParameters)
		{
			return getXml(extendedProps, tblExtProps, ExecReader(commandText, commandParameters));
		}

		/// <summary>
		/// Gets xml as string.
		/// </summary>
		/// <param name="extendedProps"></param>
		/// <param name="tblExtProps">Extended properties for the &lt;Table&gt; element</param>
		/// <param name="commandText"></param>
		/// <param name="commandParameters"></param>
		/// <returns></returns>
		public string GetXml(
			List<StringPair[]> extendedProps,
			List<StringPair> tblExtProps,
			string commandText,
			params object[] commandParameters)
		{
			return getXml(extendedProps, tblExtProps, ExecReader(commandText, commandParameters));
		}


		#endregion

		/// <summary>
		/// Gets or sets the command timeout; setting it enables the override for subsequently created commands
		/// (not applied for ORACLE).
		/// </summary>
		public int CommandTimeoutOverride
		{
			get
			{
				return this.commandTimeoutOverride;
			}
			set
			{
				// Takes effect only when a new command is created; a command already cached for
				// the same SQL keeps its old timeout.
				this.commandTimeoutOverride = value;
				// Once set, the override cannot be switched off through this property; ORACLE
				// commands are skipped in SetupCmd and ExecDMLNoParamsNoTranslate.
				this.doCommandTimeoutOverride = true;
			}
		}

		/// <summary>
		/// Configures the command to be run
		/// <param name="commandText">Command text</param>
		/// <param name="connection">Connection</param>
		/// </summary>
		private void SetupCmd(string commandText, IDbConnection connection)
		{
			CommandInfo ci = null;
			// The command is built only when none is cached or the SQL text changed; the same text
			// reuses the command with its bound parameters.
			if (_cmd == null)
			{
                // The cache compares untranslated text, so a string change that translates to the
                // same provider SQL still rebuilds the command.
                preTranslatedSql = commandText;
				// The factory rewrites the SQL for the provider's syntax and reports the declared
				// type of each positional parameter.
				ci = _factory.CmdTextToProviderCmdText(commandText);

                // New parameter specs reset type resolution so SetParameterValues adds parameters
                // from scratch for this command.
                paramTypeSpecs = ci.ParamTypeSpecs;
                paramTypeResolved=new bool[paramTypeSpecs.Length];
                for (int i = 0; i < paramTypeSpecs.Length; i++)
                {
                    paramTypeResolved[i] = false;
                }

                // The connection passed in is the one OpenDbConnection just opened or reused; the
                // command is bound to it for its lifetime.
                _cmd = _factory.CreateCommand(ci.Sql, connection);

				// The timeout override is applied to every provider except ORACLE.
				if (this.doCommandTimeoutOverride && _factory.DataProvider != "ORACLE")
				{
					this._cmd.CommandTimeout = this.commandTimeoutOverride;
				}
			}
            else if (preTranslatedSql != commandText)
            {
                // The old command is disposed before the replacement is built; its parameters are
                // not carried over.
                _cmd.Dispose();
                preTranslatedSql = commandText;
                ci = _factory.CmdTextToProviderCmdText(commandText);

                paramTypeSpecs = ci.ParamTypeSpecs;
                paramTypeResolved = new bool[paramTypeSpecs.Length];
                for (int i = 0; i < paramTypeSpecs.Length; i++)
                {
                    paramTypeResolved[i] = false;
                }

                _cmd = _factory.CreateCommand(ci.Sql, connection);

                if (this.doCommandTimeoutOverride && _factory.DataProvider != "ORACLE")
                {
                    this._cmd.CommandTimeout = this.commandTimeoutOverride;
                }
            }
		}


        #region ExecReader and related methods

        /// <summary>
        /// Executes a Reader based on a command text.
        /// </summary>
        /// <param name="commandText">The command text to execute.</param>
        /// <param name="strError">Receives the error message if the execution fails</param>
        /// <returns>A data reader, or null on failure</returns>
        public IDataReader ExecReaderNoParams(string commandText, ref string strError)
        {
            // Opening the connection and building the command happen outside the try, so those
            // failures throw instead of being reported in strError.
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            // Only execution errors are turned into an error string and a null return.
            try
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
                // The tracing callback receives the SQL rendered against the command, using the
                // untranslated text since no parameters are bound.
                if (OfmDataObject.DumpSqlCmdCB != null && DataConfig.Tracing)
                    OfmDataObject.DumpSqlCmdCB(DBFactory.GetExecSql(commandText, this._cmd, this._factory.SqlSyntax));

                // The command is disposed right after execution; the reader stays usable because
                // it depends on the pooled connection, which stays open.
                IDataReader result = _cmd.ExecuteReader(CommandBehavior.Default);
                _cmd.Dispose();
                _cmd = null;

                return result;
            }
            catch (Exception exc)
            {
                string theMsg = "Exception: ExecReaderNoParams() - " + commandText + " - " + exc.Message;

                Utils.WriteLogLine(theMsg);

                strError = theMsg;
            }

            // Reached only when execution failed; strError then holds the logged message with the
            // SQL text.
            return null;
        }


        /// <summary>
        /// Executes a Reader based on a command text.
        /// </summary>
        /// <param name="commandText">The command text to execute.</param>
        /// <param name="commandParameters">Parameters accompanying the command text</param>
        /// <returns>A data reader</returns>
        public IDataReader ExecReader(string commandText, params string[] commandParameters)
        {
			// SQL containing "OFM_DATA_DCA_Case" first releases this app's pooled connection, so
			// the query runs on a freshly opened one.
			if(commandText.IndexOf("OFM_DATA_DCA_Case") >= 0)
			{
				//make sure only one connection lives per data provider;
				//make the database connection live as short as possible
				this.ManualDisconnectByAppId();
			}

            // The string[] values are bound through SetParameterValues(object[]) by array
            // covariance, so each infers as VarChar unless the SQL declares a type.
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            // With parameters, SetParameterValues does the logging and tracing; without them only
            // the app id and SQL are logged.
            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            // The caller owns the reader and must close it; the command is dropped so the next
            // call builds a new one.
            IDataReader result = _cmd.ExecuteReader(CommandBehavior.Default);
            _cmd.Dispose();
            _cmd = null;

            return result;
        }
        /// <summary>
        /// Same as the string[] overload without the disconnect check; values of any supported type
        /// are bound and typed by DataTypeToSqlDbType.
        /// </summary>
        public IDataReader ExecReader(string commandText, params object[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            IDataReader result = _cmd.ExecuteReader(CommandBehavior.Default);
            _cmd.Dispose();
            _cmd = null;

            return result;
        }
        #endregion

        #region Dataset access methods

        /// <summary>
        /// Executes a query and outputs it to a dataset.
        /// </summary>
        /// <param name="commandText">The SQL command.</param>
        public DataSet ExecDatasetNoParams(string commandText)
        {
            // Unlike the reader calls, the command is kept after Fill, so repeating the same SQL
            // reuses it.
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            // The adapter runs the cached command; Fill opens and closes the connection only when
            // it is not already open, and here it is open.
            IDbDataAdapter adapter = _factory.CreateDataAdapter(_cmd);

            DataSet result = new DataSet();

            // With ClassOwner set, the DataSet is named after it, which affects the root element
            // of its XML.
            if (this.ClassOwner != null)
                result.DataSetName = this.ClassOwner;

            Utils.WriteLogLine(this._appId);
            Utils.WriteLogLine(commandText);

            // Fill adds one table per result set, named Table, Table1 and so on.
            adapter.Fill(result);

            ((IDisposable)adapter).Dispose();

            // Errors from Fill propagate; there is no error-string variant for DataSets.
            return result;

        }

        /// <summary>
        /// Executes a query and outputs it to a dataset.
        /// </summary>
        /// <param name="commandText">The SQL command.</param>
        /// <param name="commandParameters">Parameters accompanying the SQL command.</param>
        public DataSet ExecDataset(string commandText, params string[] commandParameters)
        {
            // Binds the parameters before the adapter is created, so Fill runs the command with
            // these values.
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            // A cached command for the same SQL already has parameters, so binding takes the
            // prepared path and only replaces values.
            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            IDbDataAdapter adapter = _factory.CreateDataAdapter(_cmd);

            DataSet result = new DataSet();

            if (this.ClassOwner != null)
                result.DataSetName = this.ClassOwner;

            adapter.Fill(result);

            ((IDisposable)adapter).Dispose();

            return result;
        }

        /// <summary>
        /// object[] variant; values keep their CLR types, which drive parameter typing when the SQL
        /// gives none.
        /// </summary>
        public DataSet ExecDataset(string commandText, params object[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            IDbDataAdapter adapter = _factory.CreateDataAdapter(_cmd);

            DataSet result = new DataSet();

            if (this.ClassOwner != null)
                result.DataSetName = this.ClassOwner;

            adapter.Fill(result);

            ((IDisposable)adapter).Dispose();

            return result;
        }

        #region Extended Props

        /// <summary>
        /// Column properties are applied after Fill, to the first table only.
        /// </summary>
        public DataSet ExecDatasetNoParams(List<StringPair[]> extendedProps, string commandText)
        {
            DataSet ds = ExecDatasetNoParams(commandText);

            return this.ApplyExtendedProps(ds, extendedProps);
        }

        public DataSet ExecDataset(List<StringPair[]> extendedProps, string commandText, params string[] commandParameters)
        {
            DataSet ds = this.ExecDataset(commandText, commandParameters);

            return this.ApplyExtendedProps(ds, extendedProps);
        }

        public DataSet ExecDataset(List<StringPair[]> extendedProps, string commandText, params object[] commandParameters)
        {
            DataSet ds = this.ExecDataset(commandText, commandParameters);

            return this.ApplyExtendedProps(ds, extendedProps);
        }

        private DataSet ApplyExtendedProps(DataSet ds, List<StringPair[]> extendedProps)
        {
            // Only Tables[0] receives properties, and a DataSet with no tables makes this index
            // throw.
            this.ApplyExtendedProps(ds.Tables[0], extendedProps);

            return ds;
        }

        private DataTable ApplyExtendedProps(DataTable dt, List<StringPair[]> extendedProps)
        {

            // A null list leaves the table unchanged.
            if (extendedProps != null)
            {
                // Properties are matched to columns by position, so the counts must be equal; for
                // example two columns need a list of two arrays.
                if (dt.Columns.Count != extendedProps.Count)
                    throw new Exception(string.Format("Extended property count ({0}) does not match column count ({1})",
                        extendedProps.Count, dt.Columns.Count));

                if (extendedProps != null)
                {
                    int i = 0;

                    foreach (StringPair[] extProps in extendedProps)
                    {
                        foreach (StringPair extProp in extProps)
                        {
							// Empty keys are placeholders; for example
							// [[("caption","Depth")],[("","")]] gives column 0 a caption and
							// column 1 nothing.
							if (extProp.Key != "")
							{
								// PropertyCollection.Add throws on a key that is already present,
								// so the same key may appear only once per column.
								dt.Columns[i].ExtendedProperties.Add(extProp.Key, extProp.Value);
							}
                        }

                        i++;
                    }
                }
            }

            return dt;
        }


        private DataTable ApplyTblExtendedProps(DataTable dt, List<StringPair> tblExtProps)
        {
            // tblExtProps must not be null, and every pair is added, including those with empty
            // keys.
            foreach (StringPair prop in tblExtProps)
            {
                dt.ExtendedProperties.Add(prop.Key, prop.Value);
            }

            return dt;
        }

        #endregion

        #endregion

        #region Datatable access methods

        /// <summary>
        /// FillDataTable belongs to the factory, so the way the table is loaded depends on the
        /// provider.
        /// </summary>
        public DataTable ExecDataTableNoParams(string commandText)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            IDbDataAdapter adapter = _factory.CreateDataAdapter(_cmd);

            DataTable result = new DataTable();

            if (this.ClassOwner != null)
                result.TableName = this.ClassOwner;

            Utils.WriteLogLine(this._appId);
            Utils.WriteLogLine(commandText);

            // The command stays cached after the fill, as with the DataSet methods.
            _factory.FillDataTable(result, adapter);

            ((IDisposable)adapter).Dispose();

            return result;
        }
        /// <summary>
        /// Same flow as ExecDataset, with the result loaded into one DataTable.
        /// </summary>
        public DataTable ExecDataTable(string commandText, params string[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            IDbDataAdapter adapter = _factory.CreateDataAdapter(_cmd);

            DataTable result = new DataTable();

            if (this.ClassOwner != null)
                result.TableName = this.ClassOwner;

            _factory.FillDataTable(result, adapter);

            ((IDisposable)adapter).Dispose();

            return result;
        }

        /// <summary>
        /// object[] variant with CLR types driving parameter types.
        /// </summary>
        public DataTable ExecDataTable(string commandText, params object[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            IDbDataAdapter adapter = _factory.CreateDataAdapter(_cmd);

            DataTable result = new DataTable();

            if (this.ClassOwner != null)
                result.TableName = this.ClassOwner;

            _factory.FillDataTable(result, adapter);

            ((IDisposable)adapter).Dispose();

            return result;
        }

        #region Extended Props

        /// <summary>
        /// Extended property counts must match the result's column count, or the call throws after
        /// the query has already run.
        /// </summary>
        public DataTable ExecDataTableNoParams(List<StringPair[]> extendedProps, string commandText)
        {
            DataTable result = ExecDataTableNoParams(commandText);
            return this.ApplyExtendedProps(result, extendedProps);
        }

        public DataTable ExecDataTable(List<StringPair[]> extendedProps, string commandText, params string[] commandParameters)
        {
            DataTable result = ExecDataTable(commandText, commandParameters);
            return this.ApplyExtendedProps(result, extendedProps);
        }

        public DataTable ExecDataTable(List<StringPair[]> extendedProps, string commandText, params object[] commandParameters)
        {
            DataTable result = ExecDataTable(commandText, commandParameters);
            return this.ApplyExtendedProps(result, extendedProps);
        }

        /// <summary>
        /// Column properties are applied first, then table properties; the table list must be
        /// non-null.
        /// </summary>
        public DataTable ExecDataTableNoParams(List<StringPair[]> extendedProps, List<StringPair> tblExtProps, string commandText)
        {
            DataTable result = ExecDataTableNoParams(commandText);
            result = this.ApplyExtendedProps(result, extendedProps);

            return this.ApplyTblExtendedProps(result, tblExtProps);
        }

        public DataTable ExecDataTable(List<StringPair[]> extendedProps, List<StringPair> tblExtProps, string commandText, params string[] commandParameters)
        {
            DataTable result = ExecDataTable(commandText, commandParameters);
            result = this.ApplyExtendedProps(result, extendedProps);

            return this.ApplyTblExtendedProps(result, tblExtProps);
        }

        public DataTable ExecDataTable(List<StringPair[]> extendedProps, List<StringPair> tblExtProps, string commandText, params object[] commandParameters)
        {
            DataTable result = ExecDataTable(commandText, commandParameters);
            result = this.ApplyExtendedProps(result, extendedProps);

            return this.ApplyTblExtendedProps(result, tblExtProps);
        }

        #endregion

        #endregion

        #region N tier DML/SPROC exec functions

        /// <summary>
        /// Returns the provider's affected-row count widened to long; the command is kept for reuse
        /// with the same SQL.
        /// </summary>
        public long ExecDML(string commandText, params string[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            // Exceptions propagate; the ref-error overload is the one that catches them.
            return _cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Binds the parameters but does not execute; it returns the SQL text rendered with those
        /// values for logging or display.
        /// </summary>
        public string GetExecDMLSql(string commandText, params string[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);

            // Rendered from the untranslated SQL, so the result shows the caller's syntax rather
            // than the provider-specific command text.
            return DBFactory.GetExecSql(this.preTranslatedSql, this._cmd, this._factory.SqlSyntax);
        }

        public string GetExecDMLSql(string commandText, params object[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);

            return DBFactory.GetExecSql(this.preTranslatedSql, this._cmd, this._factory.SqlSyntax);
        }

        /// <summary>
        /// Any failure, including opening the connection, is logged, copied into strError and
        /// reported as -1.
        /// </summary>
        public long ExecDML(string commandText, ref string strError, params object[] commandParameters)
        {
            try
            {
                IDbConnection con = OpenDbConnection();

                SetupCmd(commandText, con);

                if (commandParameters.Length > 0)
                    SetParameterValues(commandParameters);
                else
                {
                    Utils.WriteLogLine(this._appId);
                    Utils.WriteLogLine(commandText);
                }

                return _cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string theMsg = "Exception: ExecDML() - " + commandText + " - " + exc.Message;

                Utils.WriteLogLine(theMsg);

                strError = theMsg;
            }

            // Reached only from the catch block.
            return -1;
        }

        /// <summary>
        /// Sends the text as is without CmdTextToProviderCmdText, so there is no placeholder
        /// rewriting and no parameters.
        /// </summary>
        public long ExecDMLNoParamsNoTranslate(string commandText)
        {
            try
            {
                IDbConnection con = OpenDbConnection();
                // Shares the preTranslatedSql cache with SetupCmd, so a command that SetupCmd
                // cached for the same text is reused as is, with its translated SQL and bound
                // parameters.
                if (_cmd == null)
                {
                    preTranslatedSql = commandText;
                    _cmd = this._factory.CreateCommand();
                    _cmd.Connection = con;
                    _cmd.CommandText = commandText;

                    if (this.doCommandTimeoutOverride && _factory.DataProvider != "ORACLE")
                    {
                        this._cmd.CommandTimeout = this.commandTimeoutOverride;
                    }
                }
                else if (preTranslatedSql != commandText)
                {
                    // The replacement command gets the raw text and no parameter specs;
                    // paramTypeSpecs keeps the previous command's values.
                    _cmd.Dispose();
                    preTranslatedSql = commandText;
                    _cmd = this._factory.CreateCommand();
                    _cmd.Connection = con;
                    _cmd.CommandText = commandText;

                    if (this.doCommandTimeoutOverride && _factory.DataProvider != "ORACLE")
                    {
                        this._cmd.CommandTimeout = this.commandTimeoutOverride;
                    }
                }

                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);

                // The command is disposed after every run, so later calls with the same text build
                // a new one.
                long ret = _cmd.ExecuteNonQuery();

                // lets always dispose - it seems safe enough, and hopefully returns the connection to the pool.
                _cmd.Dispose();
                _cmd = null;

                return ret;
            }
            catch (Exception exc)
            {
                Utils.WriteLogLine("Exception: ExecDMLNoParamsNoTranslate() - " + commandText + " - " + exc.Message);
                // Logs with the SQL and rethrows, so callers still see the original exception.
                throw;
            }
        }

        public void ExecSP(string commandText, params object[] commandParameters)
        {
        }



        /// <summary>
        /// Applies a set of parameter values.
        /// </summary>
        /// <param name="values">The values to apply</param>
        private void SetParameterValues(object[] values)
        {
            // Values are bound by position; values beyond the parameter specs are ignored, and
            // specs beyond the values get no parameter.
            if (values.Length > 0)
            {
                // An empty parameter collection means a newly built command, so parameters are
                // added; otherwise they exist from an earlier call and only values change.
                if (_cmd.Parameters.Count == 0)
                {
                    // Parameters are named by the factory prefix plus the position; with a prefix
                    // of ':' they are ':0', ':1' and so on.
                    for (int i = 0; i < values.Length && i < this.paramTypeSpecs.Length; i++)
                    {
                        // An empty spec means the SQL declared no type, so the type comes from the
                        // value.
                        if (paramTypeSpecs[i] == "")
                        {
                            // DataTypeToSqlDbType("") inspects a string and gives VarChar; the
                            // position stays unresolved so a later non-null value can fix its
                            // type.
                            if (values[i] == null || (values[i] == DBNull.Value))
                            {
                                //put in a string param cause we don't know, and don't really care what data type a null value is supposed to be.
                                _factory.AddParameter(_cmd.Parameters, _factory.ParameterPrependStr + i,
                                    DataTypeToSqlDbType("")).Value = DBNull.Value;
                            }
                            else
                            {
                                // DataTypeToSqlDbType throws for CLR types it does not map, such
                                // as Boolean.
                                _factory.AddParameter(_cmd.Parameters, _factory.ParameterPrependStr + i,
                                    DataTypeToSqlDbType(values[i])).Value = values[i];
                            
                                paramTypeResolved[i] = true;
                            }
                        }
                        else
                        {
                            // A declared type is fixed regardless of the value, so null binds as
                            // DBNull with that type and the position counts as resolved.
                            if (values[i] == null || (values[i] == DBNull.Value))
                            {
                                // The spec must match a SqlDbType name exactly, since case is not
                                // ignored; any other name makes Enum.Parse throw
                                // ArgumentException.
                                _factory.AddParameter(_cmd.Parameters, _factory.ParameterPrependStr + i,
                                    (System.Data.SqlDbType)Enum.Parse(typeof(SqlDbType), this.paramTypeSpecs[i], false)
                                    ).Value = DBNull.Value;
                            }
                            else
                            {

                                _factory.AddParameter(_cmd.Parameters, _factory.ParameterPrependStr + i,
                                    (System.Data.SqlDbType)Enum.Parse(typeof(SqlDbType), this.paramTypeSpecs[i], false)
                                    ).Value = values[i];
                            }

                            paramTypeResolved[i] = true;
                        }

                        // Runs after the parameter is added, so the position-i parameter exists to
                        // overwrite.
                        if (values[i] != null && values[i] != DBNull.Value)
                        {
                            // Empty strings are stored as database NULL, so "" can't be written as
                            // an empty value.
                            if (values[i].GetType().Name == "String" && (string)values[i] == "")
                                ((IDbDataParameter)_cmd.Parameters[i]).Value = DBNull.Value;

                            // DateTime.MinValue is treated as "no date" and also stored as NULL.
                            if (values[i].GetType().Name == "DateTime" && (DateTime)values[i] == DateTime.MinValue)
                                ((IDbDataParameter)_cmd.Parameters[i]).Value = DBNull.Value;
                        }
                    }
                }
                else
                {
                    //prepared command scenario
                    for (int i = 0; i < values.Length && i < paramTypeSpecs.Length; i++)
                    {
                        // On a reused command, null clears the value but leaves the parameter's
                        // type as it was.
                        if (values[i] == null || (values[i] == DBNull.Value))
                            ((IDbDataParameter)_cmd.Parameters[i]).Value = DBNull.Value;
                        else
                        {
                            // Positions first bound with null take their type from the first
                            // non-null value seen later.
                            if (paramTypeResolved[i] == false)
                            {
                                // SetParameterType changes the type of the existing parameter at
                                // that position rather than adding a new one.
                                _factory.SetParameterType(_cmd.Parameters, i, DataTypeToSqlDbType(values[i]));

                                paramTypeResolved[i] = true;
                            }

                            ((IDbDataParameter)_cmd.Parameters[i]).Value = values[i];

                            if (values[i].GetType().Name == "String" && (string)values[i] == "")
                                ((IDbDataParameter)_cmd.Parameters[i]).Value = DBNull.Value;

                            if (values[i].GetType().Name == "DateTime" && (DateTime)values[i] == DateTime.MinValue)
                                ((IDbDataParameter)_cmd.Parameters[i]).Value = DBNull.Value;
                        }
                    }
                }
            }

            
            // The trace shows the untranslated SQL with the bound values substituted.
            if (OfmDataObject.DumpSqlCmdCB != null && DataConfig.Tracing)
                OfmDataObject.DumpSqlCmdCB(DBFactory.GetExecSql(this.preTranslatedSql, this._cmd, this._factory.SqlSyntax));

            Utils.WriteLogLine(this._appId);

            // Always called after binding, so every parameterised execution is passed to
            // DBFactory.cmdDumpOutputSql.
            DBFactory.cmdDumpOutputSql(this.preTranslatedSql, this._cmd, this._factory.SqlSyntax);
        }

        /// <summary>
        /// Converts CLR datatypes to SqlDbType values used when adding command parameters.
        /// <param name="obj"></param>
        /// <returns></returns>
        /// </summary>
        private SqlDbType DataTypeToSqlDbType(object obj)
        {
            //Note: this method doesn't implement all valid mappings; unknown types raise an exception.
            SqlDbType rVal = SqlDbType.VarChar;

            string msg;

            // Matches on the short CLR type name, so any type whose Name is "SqlString" or
            // "SqlDateTime" maps, whatever its namespace; a null argument throws
            // NullReferenceException.
            switch (obj.GetType().Name)
            {
                case "String":
                    rVal = SqlDbType.VarChar;
                    break;

                case "Decimal":
                    rVal = SqlDbType.Decimal;
                    break;

                case "DateTime":
                    rVal = SqlDbType.DateTime;
                    break;

                // Int16 and Int32 both map to Int; Int64 maps to BigInt.
                case "Int16":
                case "Int32":
                    rVal = SqlDbType.Int;
                    break;

                case "SqlString":
                    rVal = SqlDbType.VarChar;
                    break;

                case "SqlDateTime":
                    rVal = SqlDbType.DateTime;
                    break;

                case "Double":
                    rVal = SqlDbType.Float;
                    break;

                case "Single":
                    rVal = SqlDbType.Real;
                    break;

                case "Guid":
                    rVal = SqlDbType.UniqueIdentifier;
                    break;

                case "Char":
                    rVal = SqlDbType.VarChar;
                    break;

                case "Int64":
                    rVal = SqlDbType.BigInt;
                    break;

                // Byte arrays bind as Image, the legacy binary type.
                case "Byte[]":
                    rVal = SqlDbType.Image;
                    break;

                // Unmapped types, such as Boolean, Byte or TimeSpan, throw an exception that names
                // the type.
                default:
                    msg = string.Format("Unknown datatype : {0}", obj.GetType().Name);
                    throw new Exception(msg);
            }

            return rVal;
        }

        #endregion

        #region Data provider access members

        /// <summary>
        /// Both properties read the factory, so on an instance built without one they throw
        /// NullReferenceException until a connection has been opened.
        /// </summary>
        public string SQLSyntax
        {
            get
            {
                return _factory.SqlSyntax;
            }
        }

        public string DataProvider
        {
            get
            {
                return _factory.DataProvider;
            }
        }

        #endregion

        #region Static Helper Methods

        /// <summary>
        /// Returns the name of the function that replaces NULL with a default for the given syntax,
        /// for building SQL text; other syntaxes throw.
        /// </summary>
        public static string GetIsNullVerb(string sqlSyntax)
        {
            switch (sqlSyntax)
            {
                case "SQLSERVER":
                    return "isnull";

                case "ORACLESQL92":
                case "ORACLESQL86":
                    return "NVL";

                default:
                    throw new Exception(string.Format(@"Unknown Sql Syntax : {0}", sqlSyntax));
            }
        }
        /// <summary>
        /// Recognises duplicate-key errors from System.Data.OracleClient, Oracle.ManagedDataAccess
        /// and SqlClient, and also when wrapped as an inner exception.
        /// </summary>
        public static bool IsDuplicateKeyException(Exception ex)
        {
            return RecurseDuplicateKeyException(ex);
        }
        private static bool RecurseDuplicateKeyException(Exception ex)
        {
            bool ret = false;

            if (ex != null)
            {
                // Types are compared exactly, so exceptions derived from these provider types are
                // not recognised.
                if (ex.GetType() == typeof(System.Data.OracleClient.OracleException))
                {
                    if (((System.Data.OracleClient.OracleException)ex).Code == 1)
                    {
                        ret = true;
                    }
                }
                else if (ex.GetType() == typeof(Oracle.ManagedDataAccess.Client.OracleException))
                {
                    // ORA-00001: unique constraint violated
                    if (((Oracle.ManagedDataAccess.Client.OracleException)ex).Number == 1)
                    {
                        ret = true;
                    }
                }
                else if (ex.GetType() == typeof(System.Data.SqlClient.SqlException))
                {
                    System.Data.SqlClient.SqlException sqlEx = ((System.Data.SqlClient.SqlException)ex);

                    // A SqlException can carry several errors; any error with class 14 and one of
                    // the duplicate-key numbers is enough.
                    foreach (System.Data.SqlClient.SqlError error in sqlEx.Errors)
                    {
                        if (error.Class == 14)
                        {
                            // numbers for 'unique/primary key' violation errors
                            if (error.Number == 2601 || error.Number == 2627)
                            {
                                ret = true;

                                break;
                            }
                        }
                    }
                }
                else if (ex.InnerException != null)
                {
                    // The inner exception is checked only when the outer one is not one of the
                    // three provider types; a provider exception with a different code returns
                    // false without looking deeper.
                    ret = RecurseDuplicateKeyException(ex.InnerException);
                }
            }

            return ret;
        }

        #endregion

        #region Methods to be depracated

        /// <summary>
        /// Opening, command setup and execution failures are logged and turned into a null return.
        /// </summary>
        public object ExecuteScalarNoParams(string commandText)
        {
            try
            {
                IDbConnection con = OpenDbConnection();

                SetupCmd(commandText, con);

                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);

                // ExecuteScalar returns the first column of the first row, and null when the query
                // returns no rows.
                object result = _cmd.ExecuteScalar();

                // lets always dispose - it seems safe enough, and hopefully returns the connection to the pool.
                _cmd.Dispose();
                _cmd = null;

                return result;
            }
            catch (Exception exc)
            {
                Utils.WriteLogLine("Exception: ExecuteScalarNoParams() - " + commandText + " - " + exc.Message);
            }

            // A null result therefore means either a failure or an empty result.
            return null;
        }

        /// <summary>
        /// Errors propagate here, and the command stays cached for reuse with the same SQL.
        /// </summary>
        public object ExecuteScalar(string commandText, params object[] commandParameters)
        {
            IDbConnection con = OpenDbConnection();

            SetupCmd(commandText, con);

            if (commandParameters.Length > 0)
                SetParameterValues(commandParameters);
            else
            {
                Utils.WriteLogLine(this._appId);
                Utils.WriteLogLine(commandText);
            }

            // Returns DBNull.Value when the first cell is NULL, and null when there are no rows.
            return _cmd.ExecuteScalar();
        }
        #endregion
    }
}
