namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Collections.Immutable;
	using global::System.Collections.Specialized;
	using global::System.Configuration;
	using global::System.Data;
	using global::System.Data.Common;
	using global::System.Data.SqlClient;
	using global::System.Diagnostics;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Text;

	using Velroren.Production.Engineering.CommonInterfaces;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.ObjectFilter;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.Provider;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

	/// <summary>
	/// In-process accessor interface that provides most of the convenient raw functionalities for implementing the OdtCacheApi cached methods.
	/// </summary>
	[Serializable]
	internal class OdtDataAccessor : IStructuredDataAccessor, IDictionaryAccessor, IDisposable
	{
		// Data model type for distinguishing association objects.
		[NonSerialized]
		public static StringDataModelType AssocType = new StringDataModelType("Assoc_");

		/// <summary>
		/// Reference to the data source (repository) this Accessor works with.
		/// </summary>
		[NonSerialized]
		private OdtDataSource m_PuffinDataSource;

		/// <summary>
		/// A query factory for generating all sorts of queries to work with
		/// </summary>
		[NonSerialized]
		private StructuredQueryFactory m_QueryFactory;

		/// <summary>
		/// The connection to be used with this accessor.
		/// </summary>
		[NonSerialized]
		private AbstractDataSourceConnection m_PuffinConnection;

		/// <summary>
		/// Set by module; allows Accessor to do advanced cache handling in interaction with DataObjectDictionary
		/// </summary>
		[NonSerialized]
		private OdtCacheApi m_CacheApi;

		/// <summary>
		/// Set if this accessor uses performance counters. This variable will be initiated by performance counter setting.
		/// </summary>
		[NonSerialized]
		private static bool ms_EnablePerformanceCounter = false;

		/// <summary>
		/// Gets a value indicating whether this accessor uses performance counters.
		/// </summary>
		/// <value>True if this accessor uses performance counters, otherwise false.</value>
		internal static bool EnablePerformanceCounter
		{
			get
			{
				return ms_EnablePerformanceCounter;
			}
		}

		/// <summary>
		/// disable update optimistic locking
		/// </summary>
		[NonSerialized]
		private static bool ms_DisableConcurrencyCheck = false;

		/// <summary>
		/// The DisableConcurrencyCheck value
		/// </summary>
		internal static bool DisableConcurrencyCheck
		{
			get { return ms_DisableConcurrencyCheck; }
		}

		/// <summary>
		/// Set if batch delete is sorted. This variable will be initiated by sorting deletion setting.
		/// </summary>
		[NonSerialized]
		private static bool ms_EnableDeletionSorting = true;

		/// <summary>
		/// Gets a value indicating whether this accessor sorts deleted items.
		/// </summary>
		/// <value>True if this accessor sorts deleted items, otherwise false.</value>
		internal static bool EnableDeletionSorting
		{
			get
			{
				return ms_EnableDeletionSorting;
			}
		}

		/// <summary>
		/// Set if this accessor uses bulk array part.
		/// </summary>
		[NonSerialized]
		private static bool ms_EnableBulkArrayPart = false;

		/// <summary>
		/// Gets a value indicating whether this accessor uses bulk array part.
		/// </summary>
		/// <value>True if this accessor uses bulk array part, otherwise false.</value>
		internal static bool EnableBulkArrayPart
		{
			get
			{
				return ms_EnableBulkArrayPart;
			}
		}

		/// <summary>
		/// Set if SQL commands are traced.
		/// </summary>
		[NonSerialized]
		private static bool ms_EnableSqlCommandTracing = false;

		/// <summary>
		/// Gets a value indicating whether SQL commands are traced.
		/// </summary>
		internal static bool EnableSqlCommandTracing
		{
			get
			{
				return ms_EnableSqlCommandTracing;
			}
		}

		/// <summary>
		/// true if this accessor disposed, otherwise false.
		/// </summary>
		[NonSerialized]
		private bool m_Disposed = false;

		/// <summary>
		/// Data types of values that can be matched directly against a result set.
		/// </summary>
		private static readonly HashSet<QueryDataTypes> SimpleMatchDataTypes = new HashSet<QueryDataTypes>()
		{
			QueryDataTypes.INTEGER,
			QueryDataTypes.INTEGER_ARRAY,
			QueryDataTypes.VARCHAR,
			QueryDataTypes.CHAR,
			QueryDataTypes.NVARCHAR,
			QueryDataTypes.NCHAR,
			QueryDataTypes.STRING_ARRAY
		};

		/// <summary>
		/// Number of inserted items per type.
		/// </summary>
		private Dictionary<string, int> insertCount = new Dictionary<string, int>();

		/// <summary>
		/// Number of updated items per type.
		/// </summary>
		private Dictionary<string, int> updateCount = new Dictionary<string, int>();

		/// <summary>
		/// Number of deleted items per type.
		/// </summary>
		private Dictionary<string, int> deleteCount = new Dictionary<string, int>();

		#region Counters
		private const string performanceCounterCategory = @"ODT Data Accessor";

		/// <summary>
		/// Categories of performance counter
		/// </summary>
		internal enum PerformanceCounterInstance
		{
			/// <summary>
			/// Each value indexes both ms_PerformanceCounters and ms_CounterCreationData, so this
			/// order must match the creation data array.
			/// </summary>
			DynamicQueryCounter                 = 0,                                            // Number of dynamic queries performed
			SelectQueryCounter	                = DynamicQueryCounter + 1,	                    // Number of query performed
			InsertQueryCounter	                = SelectQueryCounter + 1,		                // Number of insert performed
			UpdateQueryCounter	                = InsertQueryCounter + 1,	                    // Number of update performed
			DeleteQueryCounter	                = UpdateQueryCounter + 1,	                    // Number of delete performed
			IDBlockLifetime		                = DeleteQueryCounter + 1,	                    // ID Block lifetime ratio
			IDBlockLifetimeBase	                = IDBlockLifetime + 1,		                    // ID Block lifetime in ticks
			OutstandingConnections	            = IDBlockLifetimeBase + 1,		                // Outstanding connections
			/// <summary>
			/// Max is the last counter, not one past it; the array is sized Max + 1, which gives 8
			/// slots for the 8 counters.
			/// </summary>
			Max	                                = OutstandingConnections                        // Max
		}

		/// <summary>
		/// performance counter instances
		/// </summary>
		private static PerformanceCounter[] ms_PerformanceCounters = 
			new PerformanceCounter[(int)PerformanceCounterInstance.Max + 1];

		/// <summary>
		/// counter metadatas
		/// </summary>
		private static CounterCreationData[] ms_CounterCreationData =
			new CounterCreationData[]
				{
					new CounterCreationData(
						"Dynamic Query Counter",
						ResourceHelper.Counter_DynamicQueryCounter,
						PerformanceCounterType.NumberOfItems32),
					new CounterCreationData(
						"Select Query Counter",
						ResourceHelper.Counter_SelectQueryCounter,
						PerformanceCounterType.NumberOfItems32),			
					new CounterCreationData(
						"Insert Query Counter",
						ResourceHelper.Counter_InsertQueryCounter,
						PerformanceCounterType.NumberOfItems32),						
					new CounterCreationData(
						"Update Query Counter",
						ResourceHelper.Counter_UpdateQueryCounter,
						PerformanceCounterType.NumberOfItems32),						
					new CounterCreationData(
						"Delete Query Counter",
						ResourceHelper.Counter_DeleteQueryCounter,
						PerformanceCounterType.NumberOfItems32),
					new CounterCreationData(
						"IDBlock Lifetime Ratio",
						"Ratio of ID block allocation time to lifetime",
						PerformanceCounterType.RawFraction),
					new CounterCreationData(
						"IDBlock Lifetime Base",
						"ID Block lifetime in ticks",
						PerformanceCounterType.RawBase),
					new CounterCreationData(
						"Outstanding Connection Count",
						ResourceHelper.Counter_OutstandingConnections,
						PerformanceCounterType.NumberOfItems32),
				};
		#endregion

		/// <summary>
		/// Flags indicating the extent to which cache population is opportunistic.
		/// </summary>
		[Flags]
		protected enum OpportunisticCacheFlags
		{
			None = 0,
			OtherAttributesOfEntity = 1,
			ForeignKeyColumns = 2,
			TimestampColumns = 4,
			Default = OtherAttributesOfEntity | ForeignKeyColumns | TimestampColumns
		}

		#region Settings
		/// <summary>
		/// Reads the configuration settings of the accessor.
		/// </summary>
		static OdtDataAccessor()
		{
			// These settings are read once per AppDomain. A malformed boolean, or missing rights
			// to create the counter category, makes every later use of this type throw
			// TypeInitializationException.
			EnableSqlCommandTracingSetting();
			DeletionSortingSetting();
			// The setting is read first; counters are created only when it is enabled.
			if (PerformanceCountersSetting())
			{
				InitializePerformanceCounters();
			}
			BulkArrayPartSetting();
			TransactionOptionSetting();
		}

		/// <summary>
		/// Reads the SQL command tracing setting.
		/// </summary>
		private static void EnableSqlCommandTracingSetting()
		{
			ms_EnableSqlCommandTracing = GetEnableSqlCommandTracing("OdtEnableSqlCommandTracing", ms_EnableSqlCommandTracing);
		}

		/// <summary>
		/// Reads a boolean setting from the application settings or from the configuration accessor.
		/// </summary>
		/// <param name="key">The setting key</param>
		/// <param name="defaultValue">Value returned if the setting is missing</param>
		/// <returns>The setting value</returns>
		private static bool GetEnableSqlCommandTracing(string key, bool defaultValue)
		{
			// The application's own appSettings take precedence over ConfigurationAccessor.
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			int index = Array.IndexOf(appSettings.AllKeys, key);
			if (index != -1)
			{
				// Convert.ToBoolean accepts "true" or "false" in any case and throws
				// FormatException for anything else.
				return Convert.ToBoolean(appSettings.Get(index));
			}
			AppSettingsSection section = ConfigurationAccessor.GetService().GetAppSettingsConfiguration();
			ConfigurationElement element = section.Settings[key];
			if (element != null)
			{
				return Convert.ToBoolean(element.ElementInformation.Properties["value"].Value);
			}
			return defaultValue;
		}

		/// <summary>
		/// Builds a trace string from the command text and its input parameter values.
		/// </summary>
		/// <param name="cmd">The command to trace</param>
		/// <returns>The trace string</returns>
		internal static string GetOdtSqlTraceString(IDbCommand cmd)
		{
			// A null command yields a null trace.
			if (cmd == null)
			{
				return null;
			}
			// Without parameters the command text is returned unchanged.
			if (cmd.Parameters.Count <= 0)
			{
				return cmd.CommandText;
			}
			StringBuilder trace = new StringBuilder();
			trace.Append(cmd.CommandText);
			foreach (DbParameter param in cmd.Parameters)
			{
				// Output and return value parameters are skipped.
				if (param.Direction == ParameterDirection.Output || param.Direction == ParameterDirection.ReturnValue)
				{
					continue;
				}
				string name = param.ParameterName;
				object value = param.Value;
				DbType dbType = param.DbType;
				Array arrayValue = value as Array;
				if (value == null || value is DBNull)
				{
					trace.AppendFormat(", {0}=NULL", name);
				}
				else if (dbType == DbType.Binary)
				{
					// Binary content is replaced by a marker.
					trace.AppendFormat(", {0}=<BIN>", name);
				}
				else if (arrayValue == null)
				{
					switch (dbType)
					{
						case DbType.Object:
							trace.AppendFormat(", {0}=<OBJ>", name);
							break;
						case DbType.AnsiString:
						case DbType.String:
						case DbType.AnsiStringFixedLength:
						case DbType.StringFixedLength:
						case DbType.Xml:
							string text = value.ToString();
							// Longer text is cut to 50 characters plus "...", so a 60-character
							// value shows its first 50.
							if (text.Length <= 50)
							{
								trace.AppendFormat(", {0}='{1}'", name, text);
							}
							else
							{
								trace.AppendFormat(", {0}='{1}...'", name, text.Substring(0, 50));
							}
							break;
						case DbType.Date:
						case DbType.DateTime:
						case DbType.Guid:
						case DbType.Time:
						case DbType.DateTime2:
						case DbType.DateTimeOffset:
							trace.AppendFormat(", {0}='{1}'", name, value);
							break;
						default:
							trace.AppendFormat(", {0}={1}", name, value);
							break;
					}
				}
				else
				{
					// Arrays show only their length and first element, so {5, 6, 7} gives ",
					// @p=(3)[0]5"; element 0 is read without checking length.
					int length = arrayValue.GetLength(0);
					object firstValue = arrayValue.GetValue(0);
					if (firstValue == null || firstValue is DBNull)
					{
						trace.AppendFormat(", {0}=({1})[0]NULL", name, length);
					}
					else
					{
						switch (dbType)
						{
							case DbType.Object:
								trace.AppendFormat(", {0}=({1})[0]<OBJ>", name, length);
								break;
							case DbType.AnsiString:
							case DbType.String:
							case DbType.AnsiStringFixedLength:
							case DbType.StringFixedLength:
							case DbType.Xml:
								string firstText = firstValue.ToString();
								if (firstText.Length <= 50)
								{
									trace.AppendFormat(", {0}=({1})[0]'{2}'", name, length, firstText);
								}
								else
								{
									trace.AppendFormat(", {0}=({1})[0]'{2}...'", name, length, firstText.Substring(0, 50));
								}
								break;
							case DbType.Date:
							case DbType.DateTime:
							case DbType.Guid:
							case DbType.Time:
							case DbType.DateTime2:
							case DbType.DateTimeOffset:
								trace.AppendFormat(", {0}=({1})[0]'{2}'", name, length, firstValue);
								break;
							default:
								trace.AppendFormat(", {0}=({1})[0]{2}", name, length, firstValue);
								break;
						}
					}
				}
			}
			return trace.ToString();
		}

		/// <summary>
		/// Reads the bulk array part setting.
		/// </summary>
		private static bool BulkArrayPartSetting()
		{
			// The flag is reset before reading, so it stays false when neither source has the key.
			ms_EnableBulkArrayPart = false;
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			if (appSettings != null && Array.Exists(appSettings.AllKeys, CheckBulkPartTag))
			{
				// In appSettings only the exact text "true" enables this, while the fallback
				// section goes through Convert.ToBoolean and also accepts "True".
				ms_EnableBulkArrayPart = appSettings.Get("EnableBulkArrayPart") == "true";
			}
			else
			{
				AppSettingsSection section = ConfigurationAccessor.GetService().GetAppSettingsConfiguration();
				if (section != null)
				{
					ConfigurationElement element = section.Settings["EnableBulkArrayPart"];
					if (element != null)
					{
						ms_EnableBulkArrayPart = Convert.ToBoolean(element.ElementInformation.Properties["value"].Value);
					}
				}
			}
			return ms_EnablePerformanceCounter;
		}

		/// <summary>
		/// Reads the concurrency check setting.
		/// </summary>
		private static void TransactionOptionSetting()
		{
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			if (appSettings != null && Array.Exists(appSettings.AllKeys, CheckSkipConcurrencyTag))
			{
				// In appSettings only the exact text "true" counts; otherwise the fallback section
				// is read.
				ms_DisableConcurrencyCheck = appSettings.Get("SkipConcurrencyCheck") == "true";
				return;
			}
			AppSettingsSection section = ConfigurationAccessor.GetService().GetAppSettingsConfiguration();
			if (section != null)
			{
				ConfigurationElement element = section.Settings["SkipConcurrencyCheck"];
				if (element != null)
				{
					ms_DisableConcurrencyCheck = Convert.ToBoolean(element.ElementInformation.Properties["value"].Value);
				}
			}
		}

		/// <summary>
		/// Reads the performance counter setting.
		/// </summary>
		/// <returns>True if performance counters are enabled</returns>
		private static bool PerformanceCountersSetting()
		{
			// Reset first, so a missing key leaves counters off.
			ms_EnablePerformanceCounter = false;
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			if (appSettings != null && Array.Exists(appSettings.AllKeys, CheckPerfCounter))
			{
				ms_EnablePerformanceCounter = appSettings.Get("UsePuffinPerformanceCounters") == "true";
			}
			else
			{
				AppSettingsSection section = ConfigurationAccessor.GetService().GetAppSettingsConfiguration();
				if (section != null)
				{
					ConfigurationElement element = section.Settings["UsePuffinPerformanceCounters"];
					if (element != null)
					{
						ms_EnablePerformanceCounter = Convert.ToBoolean(element.ElementInformation.Properties["value"].Value);
					}
				}
			}
			return ms_EnablePerformanceCounter;
		}

		/// <summary>
		/// Key names are matched exactly, including case.
		/// </summary>
		private static bool CheckBulkPartTag(string s)
		{
			return s == "EnableBulkArrayPart";
		}

		private static bool CheckSkipConcurrencyTag(string s)
		{
			return s == "SkipConcurrencyCheck";
		}

		private static bool CheckPerfCounter(string s)
		{
			return s == "UsePuffinPerformanceCounters";
		}

		/// <summary>
		/// Reads the deletion sorting setting.
		/// </summary>
		/// <returns>True if deleted items are sorted</returns>
		private static bool DeletionSortingSetting()
		{
			// Without the key in either source, the field keeps its initializer value, true.
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			bool found = false;
			if (Array.IndexOf(appSettings.AllKeys, "PuffinEnableDeletionSorting") != -1)
			{
				found = true;
				ms_EnableDeletionSorting = appSettings.Get("PuffinEnableDeletionSorting") == "true";
			}
			if (!found)
			{
				AppSettingsSection section = ConfigurationAccessor.GetService().GetAppSettingsConfiguration();
				ConfigurationElement element = section.Settings["PuffinEnableDeletionSorting"];
				if (element != null)
				{
					ms_EnableDeletionSorting = Convert.ToBoolean(element.ElementInformation.Properties["value"].Value);
				}
			}
			return ms_EnableDeletionSorting;
		}
		#endregion

		/// <summary>
		/// Implementation of
		/// <seealso cref="IDictionaryAccessor.CreateInTransaction"/>
		/// </summary>
		/// <param name="cacheApi"></param>
		/// <param name="dataModelType"></param>
		/// <param name="dataSource"></param>
		/// <param name="init"></param>
		public IDictionaryObject CreateInTransaction(CacheApi cacheApi, IDataModelType dataModelType,
			INuDataSource dataSource, ref IDictionary<string, object> init)
		{
			// A null dictionary is replaced, and the ref parameter hands it back, so the caller
			// sees any generated keys.
			if (init == null)
			{
				init = new Dictionary<string, object>();
			}
			if (dataSource == null)
			{
				throw new ArgumentNullException("dataSource");
			}

			if (dataModelType == null)
			{
				throw new ArgumentNullException("dataModelType");
			}


			// DataObject needs an OdtCacheApi, so any other cache API is rejected.
			if (!(cacheApi is OdtCacheApi))
			{
				throw new ArgumentException(ResourceHelper.Exception_InvalidCacheApi(cacheApi.GetType().Name));
			}
			else
			{
				IEntityDefinition unrefInfo = this.StarfishMetaModel.GetEntity(dataModelType.ToString());
				IEntityKey unrefKeys = unrefInfo.PrimaryKey;
				IAttributeDefinition[] keyAttrs = unrefKeys.Attributes;
				IEntityDefinition entityDef = this.StarfishMetaModel.GetEntity(dataModelType.ToString());
				// Pairs alternate name and value in key order; a generated Id of 42 gives {"Id",
				// "42"}.
				string[] objIdPairs = new string[keyAttrs.Length * 2];

				for (int i = 0; i < keyAttrs.Length; i++)
				{
					string att = keyAttrs[i].Name;
					objIdPairs[i * 2] = att;
					if (att == "Id")
					{
						if (init.ContainsKey("Id"))
						{
							objIdPairs[i * 2 + 1] = init["Id"].ToString();
						}
						else
						{
							// A missing Id is drawn from the entity's id source and stored in init
							// as an int.
							int id = this.GetUniqueId(entityDef);
							objIdPairs[i * 2 + 1] = id.ToString();
							init.Add(keyAttrs[i].Name, id);
						}
					}
					else if (att == "Code")
					{
						if (init.ContainsKey("Code"))
						{
							objIdPairs[i * 2 + 1] = init["Code"].ToString();
						}
						else
						{
							// A missing Code uses the same id source but is stored in init as
							// text.
							int id = this.GetUniqueId(entityDef);
							objIdPairs[i * 2 + 1] = id.ToString();
							init.Add(keyAttrs[i].Name, id.ToString());
						}
					}
					else if (init.ContainsKey(att))
					{
						objIdPairs[i * 2 + 1] = init[att].ToString();
					}

					// Key attributes other than Id and Code must be supplied in init.
					if (objIdPairs[i * 2 + 1] == null)
					{
						throw new ArgumentException(ResourceHelper.CannotInitPrimaryKey(att));
					}
				}

				foreach (IAttributeDefinition attMemta in entityDef.Attributes)
				{
					// Only INTEGER defaults are copied into init; a DefaultValue that is not an
					// integer makes int.Parse throw FormatException.
					object defaultValue = attMemta.Properties["DefaultValue"];
					if (null != defaultValue && !init.ContainsKey(attMemta.Name) 
						&& attMemta.DataType == QueryDataTypes.INTEGER)
					{
						init[attMemta.Name] = int.Parse(defaultValue.ToString());
					}
				}

				IDataCache cache = m_CacheApi.GetTransactionCache();

				ObjectId objId = new ObjectId(dataModelType.ToString(), objIdPairs);
				DurableId durableId = new DurableId(dataSource.Id, objId.ToString());

				IDictionaryObjectEx obj;
				// Re-creating an object already in this transaction clears its pending delete,
				// turns it into an update and overwrites its values.
				if (cache.TryGetValue(durableId, out obj))
				{
					((DataObject)obj).SetState((obj.State & ~DataObjectStates.DeletePending) | DataObjectStates.UpdatePending);
					foreach (KeyValuePair<string, object> v in init)
					{
						obj.Set(v.Key, v.Value);
					}
				}
				else
				{
					// New objects go only into the transaction cache.
					obj = new DataObject((OdtCacheApi)cacheApi, dataModelType, durableId, init, true);
					cache[obj.DurableId] = obj;
				}
				return obj;
			}
		}

		#region Performance Counter
		/// <summary>
		/// Get the specified performance counter instance.
		/// </summary>
		/// <param name="instance">instance to get</param>
		/// <returns>the performance countr instance</returns>
		internal static PerformanceCounter GetPerformanceCounter( PerformanceCounterInstance instance)
		{
			// Slots stay null unless the counters were initialized, so call this only when
			// EnablePerformanceCounter is true.
			return ms_PerformanceCounters[(int)instance];

		}

		/// <summary>
		/// Initializes the static performance counter instance ms_PerformanceCounters( and save them in ms_PerformanceCounters).
		/// Each counter needs to be initialized and saved together.
		/// </summary>
		private static void InitializePerformanceCounters()
		{
			bool isDirtyCategory = false;
			string instanceName = AppDomain.CurrentDomain.FriendlyName;

			// The unit test host prefix is removed to keep the instance name short and stable.
			if (instanceName.StartsWith("UnitTestAdapterDomain_For"))
			{
				instanceName = instanceName.Substring("UnitTestAdapterDomain_For".Length);
			}
			// When the domain name is an existing file path, only its name without extension is
			// used.
			if (File.Exists(instanceName))
			{
				instanceName = Path.GetFileNameWithoutExtension(instanceName);
			}

			// Performance counter instance names are limited to 127 characters.
			if (instanceName.Length > 127)
			{
				instanceName = instanceName.Substring(0, 127);
			}

			if (PerformanceCounterCategory.Exists(OdtDataAccessor.performanceCounterCategory))
			{

				PerformanceCounterCategory cat = Array.Find(PerformanceCounterCategory.GetCategories(),
					delegate(PerformanceCounterCategory cat1) { return cat1.CategoryName == OdtDataAccessor.performanceCounterCategory; });

				// A category missing any counter is treated as outdated.
				foreach (CounterCreationData ccd in OdtDataAccessor.ms_CounterCreationData)
				{
					if (!cat.CounterExists(ccd.CounterName))
					{
						isDirtyCategory = true;
						break;
					}
				}
				if (!isDirtyCategory)
				{
					// A category holding a counter not in ms_CounterCreationData is outdated as
					// well.
					InstanceDataCollectionCollection idcc = cat.ReadCategory();
					foreach (DictionaryEntry s in idcc)
					{
						InstanceDataCollection idc = (InstanceDataCollection)s.Value;
						if (!Array.Exists(OdtDataAccessor.ms_CounterCreationData,
							delegate(CounterCreationData ccd) { return ccd.CounterName == idc.CounterName; }))
						{
							isDirtyCategory = true;
							break;
						}
					}
				}
				if (isDirtyCategory)
				{
					// The category is machine-wide, so deleting it also removes the counters seen
					// by other processes.
					PerformanceCounterCategory.Delete(OdtDataAccessor.performanceCounterCategory);
				}
			}
			else
			{
				isDirtyCategory = true;
			}

			if (isDirtyCategory)
			{
				CounterCreationDataCollection col = new CounterCreationDataCollection();
				col.AddRange(OdtDataAccessor.ms_CounterCreationData);

				// The category is multi-instance, with one instance per AppDomain name.
				PerformanceCounterCategory.Create(
					OdtDataAccessor.performanceCounterCategory,
					ResourceHelper.Counter_Category,
					PerformanceCounterCategoryType.MultiInstance,
					col);
			}

			for (int i = 0; i < OdtDataAccessor.ms_PerformanceCounters.Length; i++)
			{
				// Counters are opened writable, so values can be set.
				OdtDataAccessor.ms_PerformanceCounters[i] =
					new PerformanceCounter(
					OdtDataAccessor.performanceCounterCategory,
					OdtDataAccessor.ms_CounterCreationData[i].CounterName,
					instanceName,
					false);

				// RawBase counters start at 1, so the matching RawFraction has a nonzero base
				// before the first sample.
				OdtDataAccessor.ms_PerformanceCounters[i].RawValue = (long) ((OdtDataAccessor.ms_CounterCreationData[i].CounterType
					== PerformanceCounterType.RawBase) ? 1 : 0 );
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a new <see cref="OdtDataAccessor"/> to work with the specified data source and cache.
		/// </summary>
		/// <param name="puffinDataSource">Data source</param>
		/// <param name="cacheApi">cache</param>
        /// <param name="connection">Connection</param>
        public OdtDataAccessor(OdtDataSource puffinDataSource, OdtCacheApi cacheApi, AbstractDataSourceConnection connection)
		{
			this.m_PuffinDataSource = puffinDataSource;
			this.m_CacheApi = cacheApi;
			DoSort(puffinDataSource);
			this.m_PuffinConnection = connection;
		}
		#endregion

		#region Destructor
        /// <summary>
        /// Cleans up the resource when this accessor is 
        /// garbage collected.
        /// </summary>
        ~OdtDataAccessor()
        {
            // The finalizer passes false, so the connection is left to its own finalization.
            Dispose(false);
        }
		#endregion

		#region Dispose and Dispose(bool)
		public void Dispose()
        {
            // True == disposing i.e. not finalize
            Dispose(true);

            // Do not allow this object to be finalized.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposed the resource used by this object being currently referenced.
        /// </summary>
        /// <param name="disposing">Specifies whether this method is called by explicit call or by finalizer.</param>
        protected virtual void Dispose( Boolean disposing)
        {
            // not thread safe
            if (!m_Disposed)
            {
                // If disposing equals true, dispose all managed  
                // and unmanaged resources. 
                if (disposing)
                {
                    // Dispose managed resources.
					if (this.m_PuffinConnection != null)
					{
						this.m_PuffinConnection.Dispose();
					}
                }

                // Note disposing has been done.
                m_Disposed = true;
            }
        }
		#endregion

        #region SetConnection
        /// <summary>
        /// Set current connection
        /// </summary>
        /// <param name="connection">The connection</param>
        protected void SetConnection(AbstractDataSourceConnection connection)
        {
            // The previous connection is not disposed here.
            m_PuffinConnection = connection;
        }
        #endregion

        /// <summary>
		/// Orders the meta data.
		/// </summary>
		/// <param name="dataSource">The data source.</param>	
		private void DoSort(OdtDataSource dataSource)
		{
		}

		#region Properties

		#region DataSource
		/// <summary>
		/// Provides the data source where this Accessor is extracting and updating data
		/// </summary>
		IStructuredDataSource IStructuredDataAccessor.DataSource
		{
			get
			{
				return this.DataSource;

			}

		}

		/// <summary>
		/// Gets the OCD data source.
		/// </summary>
		/// <value>The OCD data source.</value>
		internal OdtDataSource DataSource
		{
			get
			{
				return this.m_PuffinDataSource;
			}
		}
		#endregion

        #region Connection
        /// <summary>
        /// Provides the connection for this Accessor
        /// </summary>
        public AbstractDataSourceConnection Connection
        {
            get
            {
                return this.m_PuffinConnection;
            }
        }
        #endregion

        /// <summary>
        /// Provides the Starfish Meta model.
        /// </summary>
	    protected IModel StarfishMetaModel
	    {
		    get
		    {
			    return this.DataSource.StarfishMetaModel;
		    }
	    }

        /// <summary>
        /// Provides simple query factory to construct all kinds of queries
        /// </summary>
        protected IStructuredQueryFactory QueryFactory
        {
            get
            {
                // The factory is not serialized, so it is rebuilt here on first use, including
                // after deserialization.
                if (null == this.m_QueryFactory)
                {
                    this.m_QueryFactory = new StructuredQueryFactory();
                }
                return this.m_QueryFactory;
            }
        }

		/// <summary>
		/// Gets a unique id for the specified table.
		/// </summary>
		/// <param name="entity">the table to get an unique id</param>
		/// <returns></returns>
		protected int GetUniqueId(IEntityDefinition entity)
		{
            return this.DataSource.GetUniqueId(entity);
		}
		#endregion

		#region GetConditional
        /// <summary>
        /// Gets a where clause
        /// </summary>
        /// <param name="entName">Data type and id</param>
        /// <param name="droid">Durable id</param>
        /// <param name="purpose">Purpose of structured query to be generated and executed (i.e. if you intended to 
        /// execute generated query as SELECT, DELETE or UPDATE statement.</param>
        /// <param name="transaction">Data access transaction</param>
        /// <param name="pmVals">Parameter values to be passed to query formation code</param>
        /// <returns>A condition clause of a SQL where</returns>
        protected virtual IConditional GetConditional(StringDataModelType entName, DurableId droid,
            StructuredQueryType purpose, IStructuredDataAccessTransaction transaction, out IValueOperand[] pmVals)
        {
            IConditional cond = null;
            IEntityDefinition entity = this.StarfishMetaModel.GetEntity(entName.Type);
            ObjectId objId = new ObjectId(droid.Instance);

            string[] pairs = objId.GetPairs();
            List<IValueOperand> pmValsList = new List<IValueOperand>(pairs.Length / 2);
            // The array has one slot fewer than the number of pairs, so the instance string is
            // expected to carry exactly one Type pair.
            IBinaryPredicate[] preds = new IBinaryPredicate[pairs.Length / 2 - 1];

            int j;
            int i;
            for (j = 0, i = 0; j < pairs.Length; j += 2)
            {
                // The Type pair adds no predicate, but it must name the same entity as entName.
                if (pairs[j].Equals("Type"))    // make provision for the virtual Type attribute 
                    {
                    if (!pairs[j + 1].Equals(entName.Type))
                    {
                        throw new ArgumentException(ResourceHelper.ArgumentInconsistent);
                    }
                }
                else
                {
                    IAttributeDefinition attribute = entity.GetAttribute(pairs[j]);
                    IAttributeOperand attOp = this.QueryFactory.CreateAttributeOperand(entity, attribute);
                    QueryDataTypes dataType = attribute.DataType;
                    // Key values stay text here; CreateDataValue converts them by the attribute's
                    // data type.
                    object value = pairs[j + 1];
                    // The parameter position equals the count so far, so positions 0..n-1 line up
                    // with pmVals.
                    IParameterOperand parOp = this.QueryFactory.CreateParameterOperand(pmValsList.Count, dataType, attribute.DataTypeName);
                    IDataValue dataValue = this.QueryFactory.CreateDataValue(value, dataType, attribute.DataTypeName);
                    IValueOperand valOp = this.QueryFactory.CreateValueOperand(dataValue);
                    preds[i++] = this.QueryFactory.CreateBinaryPredicate(attOp, PredicateOperator.EQUAL_TO, parOp);
                    pmValsList.Add(valOp);
                }
            }

            // AND together equality predicates on individual key value parts.
            if (i > 0)
            {
                cond = preds[0];
            }
            // The predicates form a left-leaning AND chain, ((p0 AND p1) AND p2). With no
            // predicates the condition is null.
            for (j = 0; j < i - 1; ++j)
            {
                cond = this.QueryFactory.CreateBinaryConditional(cond, LogicalOperator.AND, preds[j + 1]);
            }
            pmVals = pmValsList.ToArray();
            return cond;
        }

        /// <summary>
        /// Gets a where clause matching the keys of the given transaction items.
        /// </summary>
        /// <param name="entName">Data type name</param>
        /// <param name="transItems">Transaction items whose keys are matched</param>
        /// <param name="purpose">Purpose of structured query to be generated and executed</param>
        /// <param name="transaction">Data access transaction</param>
        /// <param name="pmAttrDefs">Receives the key attributes in the order they were first met</param>
        /// <param name="pmVals">Receives the key values per key attribute</param>
        /// <returns>A condition clause of a SQL where</returns>
        protected virtual IConditional GetConditional(string entName, ICollection<OdtTransactionItem> transItems,
            StructuredQueryType purpose, IStructuredDataAccessTransaction transaction,
            IList<IAttributeDefinition> pmAttrDefs, IDictionary<IAttributeDefinition, List<object>> pmVals)
        {
            IConditional cond = null;
            IEntityDefinition entity = this.StarfishMetaModel.GetEntity(entName);
            foreach (OdtTransactionItem item in transItems)
            {
                ObjectId objId = new ObjectId(item.Obj.DurableId.Instance);
                string[] pairs = objId.GetPairs();
                for (int j = 0; j < pairs.Length; j += 2)
                {
                    if (pairs[j].Equals("Type"))
                    {
                        if (!pairs[j + 1].Equals(entName))
                        {
                            throw new ArgumentException(ResourceHelper.ArgumentInconsistent);
                        }
                    }
                    else
                    {
                        IAttributeDefinition attribute = entity.GetAttribute(pairs[j]);
                        List<object> values;
                        // The first occurrence of a key attribute creates its value list and fixes
                        // its place in pmAttrDefs.
                        if (!pmVals.TryGetValue(attribute, out values))
                        {
                            values = new List<object>(transItems.Count);
                            pmVals.Add(attribute, values);
                            pmAttrDefs.Add(attribute);
                        }
                        // Values are gathered per column: items with Id 1, 2 and 3 give pmVals[Id]
                        // = {"1", "2", "3"}.
                        values.Add(pairs[j + 1]);
                    }
                }
            }

            int k = 0;
            foreach (KeyValuePair<IAttributeDefinition, List<object>> kvp in pmVals)
            {
                IAttributeOperand attOp = this.QueryFactory.CreateAttributeOperand(entity, kvp.Key);
                // There is one parameter per key attribute, bound later to that attribute's whole
                // value list.
                IParameterOperand parOp = this.QueryFactory.CreateParameterOperand(k, kvp.Key.DataType, kvp.Key.DataTypeName);
                if (k == 0)
                {
                    cond = this.QueryFactory.CreateBinaryPredicate(attOp, PredicateOperator.EQUAL_TO, parOp);
                }
                else
                {
                    cond = this.QueryFactory.CreateBinaryConditional(cond, LogicalOperator.AND,
                        this.QueryFactory.CreateBinaryPredicate(attOp, PredicateOperator.EQUAL_TO, parOp));
                }
                k++;
            }
            return cond;
        }
		#endregion

		/// <summary>
		/// The dictionary cache hands the initial values over as a plain dictionary; they are copied
		/// into a typed one and the values the create adds (generated keys) are copied back.
		/// </summary>
		IDictionaryObject IDictionaryAccessor.CreateInTransaction(CacheApi cacheApi, IDataModelType dataModelType,
			INuDataSource dataSource, ref IDictionary init)
		{
			IDictionary<string, object> values = new Dictionary<string, object>();
			if (init != null)
			{
				foreach (DictionaryEntry entry in init)
				{
					values[(string)entry.Key] = entry.Value;
				}
			}

			IDictionaryObject result = this.CreateInTransaction(cacheApi, dataModelType, dataSource, ref values);
			if (init != null)
			{
				foreach (KeyValuePair<string, object> value in values)
				{
					init[value.Key] = value.Value;
				}
			}

			return result;
		}

		/// <summary>
		/// ODT objects are committed through the <see cref="OdtCacheApi"/> transaction state
		/// (<see cref="DoTransaction(OdtTransactionState, IList{OdtTransactionItem})"/>), not through the
		/// plain dictionary cache.
		/// </summary>
		void IDictionaryAccessor.DoTransaction(TransactionItem[] trans)
		{
			throw new NotSupportedException(ResourceHelper.Exception_InvalidCacheApi(typeof(CacheApi).Name));
		}

		#region Fetch
		/// <summary>
		/// Implementation of <see cref="IDictionaryAccessor.Fetch"/>
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="fields"></param>
		public virtual void Fetch(IDictionaryObject obj, string[] fields)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			// An empty field list is rejected the same way as a null one.
			if (fields == null || fields.Length == 0)
			{
				throw new ArgumentNullException("fields");
			}

			string type = obj.Type.ToString();
			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(type);
			// The default flags also pull foreign key columns and other local attributes into the
			// cache.
			IAttributeExpression attExpr = this.BuildAttributeExpressionForFetch(entity, fields, OpportunisticCacheFlags.Default);
			IOperand[] selOperands = attExpr.SelectedOperands;
			ISimpleTableReference tableRef = this.QueryFactory.CreateSimpleTableReference(entity);
			IValueOperand[] pmVals;
			IConditional cond = this.GetConditional((StringDataModelType)obj.Type, obj.DurableId,
				StructuredQueryType.SELECT, null, out pmVals);
			ISelectQuery readQuery = this.QueryFactory.CreateSelectQuery(
				attExpr, tableRef, cond, new IOrderSpecification[] { });
			using (QueryWrapper qws = QueryBuilder.FormStructuredQuery(readQuery, this.Connection, pmVals))
			{
				IDbCommand command = qws.Command;

				// Counters are incremented before execution, so failed reads are counted too.
				if (EnablePerformanceCounter)
				{
					GetPerformanceCounter(PerformanceCounterInstance.DynamicQueryCounter).Increment();
					GetPerformanceCounter(PerformanceCounterInstance.SelectQueryCounter).Increment();
				}

				using (this.Connection.GetConnection(command))
				{
					try
					{
						using (new DurationLogger())
						{
							using (IDataReader dr = command.ExecuteReader())
							{
								DataRecordDIVL divl = new DataRecordDIVL(dr, selOperands, 
									this.Connection.DataSourceServiceProvider);
								// The key condition matches at most one row; every row read
								// refreshes obj.
								while (dr.Read())
								{
									this.UpdateDataObject(obj, selOperands, divl, tableRef);
								}
							}
						}
					}
					catch (DbException e)
					{
						throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(null, readQuery, 
							pmVals, command, e.Message, e);
					}
				}
			}
		}
		/// <summary>
		/// Build the attribute expression to select from object's cache. This may also enrich the attribute expression
		/// and opportunistically retrieve other attributes too.
		/// </summary>
		/// <param name="entity">Entity to retrieve from</param>
		/// <param name="fields">The requested fields</param>
		/// <param name="flags">Flags indicating the extend to which cache population is opportunistic.
		/// For example a modification state may seek to opportunistically populate foreign key columns or timestamp columns,
		/// whereas a THE normal SELECT nominally seeks to populate only the <paramref name="fields"/> requested.</param>
		/// <returns>Structured query tree for use with retrieving <paramref name="entity"/> and required attributes</returns>
		private IAttributeExpression BuildAttributeExpressionForFetch(IEntityDefinition entity, string[] fields,
			OpportunisticCacheFlags flags)
		{
            // Retrieve some keys and/or enrich query with other requested or opportunistic attributes
            IDictionary<string, IAttributeOperand> attOps = this.AddAttributesToRetrieve(entity, fields, flags);
            // Filter special attributes
            this.DataSource.FilterSelectAttributes(entity, attOps);
            // Filtering can remove entries, so the array is sized only after it.
            IAttributeOperand[] attOpArray = new IAttributeOperand[attOps.Count];
            attOps.Values.CopyTo(attOpArray, 0);
			return this.QueryFactory.CreateAttributeExpression(false, false, attOpArray);
		}
		/// <summary>
		/// Retrieve a set of attributes and pairs of table reference-attribute operand from the requested field names.
		/// Different requested fields may reference the same plugged attribute.
		/// </summary>
		/// <param name="entity">Entity to retrieve attributes from</param>
		/// <param name="fields">The requested fields. Case insensitive</param>
		/// <param name="flags">Flags indicating the extend to which cache population is opportunistic.
		/// For example a modification state may seek to opportunistically populate foreign key columns or timestamp columns,
		/// whereas a THE normal SELECT nominally seeks to populate only the <paramref name="fields"/> requested.</param>
		/// <returns>Set of attribute meta information equivalent to the requested or cacheable fields.
		/// The key is the name of each attribute being returned.
		/// The field can be another set of attributes to retrieve.
		/// </returns>
		/// <remarks>If a field does not correspond to an attribute, the field name itself is used as the attribute.
		/// This method is virtual and this implementation is only responsible for the retrieving of the attributes.
		/// The mapping filtering described above should be performed by the caller.</remarks>
		protected IDictionary<string, IAttributeOperand> GetOtherAttributesToFetch(
			IEntityDefinition entity, string[] fields, OpportunisticCacheFlags flags)
		{
			IDictionary<string, IAttributeOperand> attsToFetch =
				new Dictionary<string, IAttributeOperand>(entity.Attributes.Length);
			List<IAttributeDefinition> attsRetrieved = new List<IAttributeDefinition>(entity.Attributes.Length);
			for (int i = 0; i < fields.Length; ++i)
			{

				// Requested fields are added first, keyed by the name as given.
				if (!attsToFetch.ContainsKey(fields[i]))
				{
					
                            IAttributeDefinition att = entity.GetAttribute(fields[i]);
							attsToFetch.Add(fields[i],	this.QueryFactory.CreateAttributeOperand(entity, att));
				}
			}

			if ((flags & OpportunisticCacheFlags.OtherAttributesOfEntity) == OpportunisticCacheFlags.OtherAttributesOfEntity)
			{
				// Populate attsToFetch list with other local (i.e. non-related) attributes
				for (int i = 0; i < fields.Length; ++i)
				{
					// In the opportunistic pass, a field that is not an attribute of the entity
					// throws NotSupportedException.
					IAttributeDefinition att = entity.GetAttribute(fields[i]);
					if(Object.Equals(att,null))
						throw new NotSupportedException(string.Format(ResourceStrings.Invalid_Field_Definition, fields[i],entity.Name));
					IEntityDefinition attEntity = att.Entity;
					// The local attributes come from the entity that owns the field, which can be
					// an ancestor of entity.
					foreach (string attName in attEntity.LocalAttributeNames)
					{
						// Check if this attribute fits the criteria
						if (!attsToFetch.ContainsKey(attName))
						{
							// Did this attribute have a static and non-null default value?
							IAttributeDefinition attForName = entity.GetAttribute(attName);
							// An attribute is skipped only when it has both a DefaultValue and a
							// Changeable property equal to 0. Every other non-bulk local attribute
							// is fetched.
							if ((!(attForName.Properties.Contains("DefaultValue")))
								|| !(attForName.Properties.Contains("Changeable"))
								|| (ChangeableType)attForName.Properties["Changeable"] != 0)
							{
								// Bulk attributes are never fetched opportunistically.
								if (!attForName.IsBulk)
								{
									// Check done, the attribute fits the criteria.
									attsToFetch.Add(attName, this.QueryFactory.CreateAttributeOperand(entity, entity.GetAttribute(attName)));
								}
							}

						}
					}
				}
			}
			return attsToFetch;
		}
		#endregion

        #region Create
		/// <summary>
		/// Create the given dictionary object of the 
		/// </summary>
		/// <param name="state">Transaction state</param>
		/// <param name="obj">Reference to the dictionary object for which a dictionary object will be created</param>
		/// <param name="fieldVals">Field values of the given dictionary object properties will be used while the 
		/// object is being created (inserted into the data source).</param>
		/// <param name="item"></param>
		private void Create(OdtTransactionState state, IDictionaryObjectEx obj, 
			IDictionary<string, object> fieldVals, OdtTransactionItem item)
		{
            int idx = 0;
            string type = obj.Type.ToString();
            IEntityDefinition entity = this.StarfishMetaModel.GetEntity(type);

            // Filtering runs first, so the mandatory check and the INSERT both see the filtered
            // values.
            this.DataSource.FilterCreateAttributes(entity, fieldVals);

            // missing attributes check
            //
            foreach(IAttributeDefinition att in entity.Attributes)
            {
                // A missing, null or DBNull mandatory value without a default is recorded as an
                // error and does not stop the INSERT. The collected errors make DoTransaction roll
                // back.
                if (att.Optionality==Optionality.MANDATORY && !att.Properties.Contains("DefaultValue"))
                {
                    object missingValue=null;
                    if (!fieldVals.TryGetValue(att.Name, out missingValue) 
                        || null==missingValue || missingValue is DBNull)
                    {
                        OdtTransactionError error = state.GetError(obj);
                        error.AddMissingAttribute(att.Name);
                    }
                }
            }

			IAttributeDefinition[] atts = new IAttributeDefinition[fieldVals.Count];
			IValueTypeOperand[] pmOps = new IValueTypeOperand[fieldVals.Count];
			IValueOperand[] pmVals = new IValueOperand[fieldVals.Count];
			IInsertQuery insQuery = null;
			IDbCommand command = null;
			foreach (KeyValuePair<string, object> kvp in fieldVals)
			{
				string attName = kvp.Key;
				atts[idx] = entity.GetAttribute(attName);
				// An undefined attribute is recorded and skipped. idx does not advance, so the
				// parameter positions stay contiguous.
				if (atts[idx] == null)
				{
					OdtTransactionError error = state.GetError(obj);
					error.AddOtherError(ResourceHelper.Exception_UndefinedAttribute(entity.Model.Name, 
						entity.Name, attName), TransactionErrorTypes.UndefinedAttribute);
					continue;
				}

				QueryDataTypes qdt = atts[idx].DataType;
				// Every attribute written must carry an int MaximumSize property, which sizes the
				// parameter.
				pmOps[idx] = this.QueryFactory.CreateParameterOperand(idx, qdt, atts[idx].DataTypeName, (int)atts[idx].Properties["MaximumSize"]);
				pmVals[idx] = this.QueryFactory.CreateValueOperand(this.QueryFactory.CreateDataValue(kvp.Value, qdt, atts[idx].DataTypeName));
				idx++;
			}
	
			try
			{
				insQuery = this.QueryFactory.CreateInsertQuery(
                    entity, atts, pmOps);
				using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(insQuery, 
                    this.Connection, pmVals))
				{
					command = wrapper.Command;
					using (this.Connection.GetConnection(command))
					{
						using (new DurationLogger())
						{
							command.ExecuteNonQuery();
						}
						if (EnablePerformanceCounter)
						{
							GetPerformanceCounter(PerformanceCounterInstance.DynamicQueryCounter).Increment();
							GetPerformanceCounter(PerformanceCounterInstance.InsertQueryCounter).Increment();
						}
					}
				}
			}
			catch (DbException e)
			{
				throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(
					new OdtTransactionItem[] { item },insQuery,pmVals,command, e.Message, e);
			}
 
			// The object is cached in the transaction cache only after the INSERT succeeded, and
			// only once.
			IDataCache adoNetCache = this.m_CacheApi.GetTransactionCache();
			if (!adoNetCache.ContainsKey(obj.DurableId))
			{
				adoNetCache.Add(obj.DurableId, obj);
			}
		}
		/// <summary>
		/// Batch create the given dictionary objects (all of the same type).
		/// </summary>
		/// <param name="entName">The data type name of the dictionary objects</param>
		/// <param name="creationItems">Reference to the dictionary objects for which the database has to have 
		/// a corresponding entry</param>
		/// <param name="transactionState">The transaction state</param>
		private void Create(string entName, ICollection<OdtTransactionItem> creationItems, OdtTransactionState transactionState)
		{
			// SQL Server uses SqlBulkCopy, and SQL CE uses a table-direct updatable result set.
			if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is 
				SqlDataSourceServiceProvider)
			{
				this.BatchCreateUsingSqlBulkCopy(entName, creationItems, transactionState);
			}
			else if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is SqlCeDataSourceServiceProvider)
			{
				this.BatchCreateUsingResultSet(entName, creationItems, transactionState);
			}
		}
		/// <summary>
		/// Insert the given dictionary objects (all of the same type) into the database using SqlBulkCopy.
		/// </summary>
		/// <param name="entName">The data type name of the dictionary objects</param>
		/// <param name="creationItems">Reference to the dictionary objects for which the database has to have 
		/// a corresponding entry</param>
		/// <param name="transactionState">The transaction state</param>
		private void BatchCreateUsingSqlBulkCopy(string entName, ICollection<OdtTransactionItem> creationItems, OdtTransactionState transactionState)
		{
			Set<string> fieldNames = new Set<string>(10);
			foreach (OdtTransactionItem item in creationItems)
			{
				fieldNames.AddRange(item.Fields.Keys);
			}

			IEntityDefinition entity = this.m_PuffinDataSource.StarfishMetaModel.GetEntity(entName);
			Dictionary<string, IAttributeDefinition> fieldLookup = new Dictionary<string, IAttributeDefinition>(fieldNames.Count);
			foreach (IAttributeDefinition att in entity.Attributes)
			{
				// Entities whose parent is Assoc_ skip the Entity_Type column.
				if (entity.Parent.Name == "Assoc_" && att.Name == "Entity_Type")
				{
					continue;
				}
				// Only field names that are attributes of the entity become columns.
				if (fieldNames.Contains(att.Name))
				{
					fieldNames.Remove(att.Name);
					fieldLookup.Add(att.Name, att);
				}
			}

			DataTable dt = new DataTable(entName);
			dt.BeginInit();
			foreach (KeyValuePair<string, IAttributeDefinition> kvp in fieldLookup)
			{
				IAttributeDefinition att = kvp.Value;
				DataColumn dc = new DataColumn(kvp.Key);
		        // Fields an item does not set get the column default. Because of KeepNulls, DBNull
		        // is then written as NULL instead of letting the server default apply.
		        if (att.Properties.Contains("DefaultValue"))
                {
                    dc.DefaultValue = Toolkit.Query.QueryDataTypes.ConvertValueToOriginalDataType(att.Properties["DefaultValue"],att.DataType);
                }
				else
				{
					dc.DefaultValue = DBNull.Value;
				}


				// Type names not listed keep DataColumn's default type, which is String.
				switch (att.DataTypeName)
				{
					case "INTEGER":
						dc.DataType = typeof(Int32);
						break;
					case "DOUBLE":
						dc.DataType = typeof(Double);
						break;
					case "FLOAT":
						dc.DataType = typeof(Single);
						break;
					case "BIGINT":
						dc.DataType = typeof(Int64);
						break;
					case "DATE":
					case "TIME":
					case "TIMESTAMP":
						dc.DataType = typeof(DateTime);
						break;
					case "SMALLINT":
						dc.DataType = typeof(Int16);
						break;
					case "TINYINT":
						dc.DataType = typeof(SByte);
						break;
					case "BOOLEAN":
						dc.DataType = typeof(Boolean);
						break;
					case "VARCHAR":
					case "NVARCHAR":
						dc.DataType = typeof(String);
						break;
				}
				dt.Columns.Add(dc);
			}
			// Every primary key attribute must be supplied by at least one item; otherwise its
			// column is missing, and setting the DataTable key fails.
			DataColumn[] pk = new DataColumn[entity.PrimaryKey.Attributes.Length];
			for (int i = 0; i < pk.Length; i++)
			{
				pk[i] = dt.Columns[entity.PrimaryKey.Attributes[i].Name];
			}
			dt.PrimaryKey = pk;
			dt.EndInit();

			// BeginLoadData suspends constraint checks, so duplicate keys within the batch surface
			// as a ConstraintException at EndLoadData.
			dt.BeginLoadData();
			foreach (OdtTransactionItem item in creationItems)
			{
				var row = dt.NewRow();
				row.BeginEdit();
				foreach (KeyValuePair<string, object> kvp in item.Fields)
				{
					// Fields that are not columns of the entity are dropped.
					if (fieldLookup.ContainsKey(kvp.Key))
					{
						row[kvp.Key] = kvp.Value;
					}
				}
				row.EndEdit();
				dt.Rows.Add(row);
			}
			dt.EndLoadData();

			using (ConnectionWrapper connWrap = this.m_PuffinConnection.GetConnection())
			{
				// KeepIdentity keeps the supplied ids. CheckConstraints and FireTriggers make the
				// bulk load enforce constraints and run triggers as inserts would, and TableLock
				// locks the table for the load.
				SqlBulkCopyOptions opts = SqlBulkCopyOptions.KeepIdentity |
					SqlBulkCopyOptions.CheckConstraints | SqlBulkCopyOptions.TableLock |
					SqlBulkCopyOptions.KeepNulls | SqlBulkCopyOptions.FireTriggers;
				// The bulk copy joins the connection's current transaction, so its rows commit or
				// roll back with the other writes.
				using (SqlBulkCopy blc = new SqlBulkCopy((SqlConnection)connWrap.Connection, opts, (SqlTransaction)connWrap.Transaction))
				{
					// The timeout is in seconds, and rows go to the server in batches of 500.
					blc.BulkCopyTimeout = 120;
					blc.BatchSize = 500;
					blc.DestinationTableName = entName;
					foreach (KeyValuePair<string, IAttributeDefinition> kvp in fieldLookup)
					{
						// Columns are mapped by name because the DataTable column order follows
						// the dictionary, not the table.
						blc.ColumnMappings.Add(kvp.Key, kvp.Key);
					}

					blc.WriteToServer(dt);

					if (EnablePerformanceCounter)
					{
						// This estimates the number of round trips; 1200 items count as 1200 / 500
						// + 1 = 3.
						int batchess = creationItems.Count / blc.BatchSize + 1;
						GetPerformanceCounter(PerformanceCounterInstance.InsertQueryCounter).IncrementBy(batchess);
					}
				}
			}
		}
		/// <summary>
		/// Insert the given dictionary objects (all of the same type) into the database using ResultSetForUpdate.
		/// </summary>
		/// <param name="entName">The data type name of the dictionary objects</param>
		/// <param name="creationItems">Reference to the dictionary objects for which the database has to have 
		/// a corresponding entry</param>
		/// <param name="transactionState">The transaction state</param>
		private void BatchCreateUsingResultSet(string entName, ICollection<OdtTransactionItem> creationItems, OdtTransactionState transactionState)
		{
			Set<string> fieldNames = new Set<string>(10);
			foreach (OdtTransactionItem item in creationItems)
			{
				fieldNames.AddRange(item.Fields.Keys);
			}

			IEntityDefinition entity = this.m_PuffinDataSource.StarfishMetaModel.GetEntity(entName);
			Dictionary<string, IAttributeDefinition> fieldLookup = new Dictionary<string, IAttributeDefinition>(fieldNames.Count);
			foreach (IAttributeDefinition att in entity.Attributes)
			{
				if (fieldNames.Contains(att.Name))
				{
					fieldNames.Remove(att.Name);
					fieldLookup.Add(att.Name, att);
				}
			}

			IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();
			using (ConnectionWrapper connWrap = this.m_PuffinConnection.GetConnection())
			{
				using (DbCommand cmd = connWrap.CreateCommand(entity.TableName))
				{
					dbService.SetCommandType(cmd, CommandType.TableDirect);
					using (IResultSet resultSet = dbService.ExecuteResultSet(cmd, ResultSetTypes.ForUpdate))
					{
						Dictionary<string, int> fieldIndex = new Dictionary<string, int>();
						foreach (string name in fieldLookup.Keys)
						{
							fieldIndex.Add(name, resultSet.GetOrdinal(name));
						}
						// One record is reused for all items.
						IUpdatableRecord record = resultSet.CreateRecord();

						int fieldCount = resultSet.FieldCount;
						foreach (OdtTransactionItem item in creationItems)
						{
							foreach (KeyValuePair<string, object> kvp in item.Fields)
							{
								int idx;
								if (fieldIndex.TryGetValue(kvp.Key, out idx))
								{
									record.SetValue(idx, kvp.Value);
								}
							}
							resultSet.Insert(record);
							// Every field is reset to DBNull after each insert, so the next item
							// does not inherit values it does not set.
							for (int i = 0; i < fieldCount; i++)
							{
								record.SetValue(i, DBNull.Value);
							}
						}
					}
				}
			}
		}
        #endregion

		public IDictionaryObject Create(IInsertQuery insQuery)
		{
			if (insQuery == null)
			{
				throw new ArgumentNullException("insQuery");
			}

			using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(insQuery, this.Connection))
			{
				IDbCommand command = wrapper.Command;
				using (this.Connection.GetConnection(command))
				{
					using (new DurationLogger())
					{
						command.ExecuteNonQuery();
					}
					
					if (EnablePerformanceCounter)
					{
						GetPerformanceCounter(PerformanceCounterInstance.InsertQueryCounter).Increment();
					}
				}
			}

			// The key columns must be among the inserted attributes, or building the object id
			// throws DictionaryAccessorException.
			ObjectId objId = ExtractObjectId(insQuery.EntityDefinition, insQuery.AttributeDefinitions,
				new ValueTypeOperandArrayDIVL(insQuery.Values));
			DataObject dataObject = new DataObject(this.m_CacheApi,
				new StringDataModelType(insQuery.EntityDefinition.Name),
				new DurableId(m_PuffinDataSource.Id, objId.ToString()));
			this.UpdateDataObject(dataObject, insQuery.AttributeDefinitions,
				new ValueTypeOperandArrayDIVL(insQuery.Values), insQuery.EntityDefinition);

			IDataCache cache = this.DataSource.Cache.GetRootCache();
			// The object is cached and marked Created only when no object with that id is already
			// in the root cache.
			if (!cache.ContainsKey(dataObject.DurableId))
			{
				cache.Add(dataObject.DurableId, dataObject);
				dataObject.SetState(DataObjectStates.Created);
			}
			return dataObject;
		}

		#region Delete
        /// <summary>
        /// Deletes the given dictionary object.
        /// </summary>
        /// <param name="state">The current transaction state</param>
        /// <param name="obj">The dictionary object to update. The state argument indicates the transaction that was used</param>
        /// <param name="item">The transaction item</param>
        private void Delete(OdtTransactionState state, IDictionaryObject obj, OdtTransactionItem item)
		{
			string type = obj.Type.ToString();
			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(type);
			IValueOperand[] pmVals;
			IConditional cond = this.GetConditional((StringDataModelType)obj.Type, obj.DurableId,
				StructuredQueryType.DELETE, state.Transaction as IStructuredDataAccessTransaction, 
				out pmVals);
			IDeleteQuery delQuery = null;
			IDbCommand command = null;
			try
			{
				delQuery = this.QueryFactory.CreateDeleteQuery(entity, cond);
				using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(delQuery, this.Connection, pmVals))
				{
					command = wrapper.Command;
					using (this.Connection.GetConnection(command))
					{
						using (new DurationLogger())
						{
							command.ExecuteNonQuery();
						}

						if (EnablePerformanceCounter)
						{
							GetPerformanceCounter(PerformanceCounterInstance.DeleteQueryCounter).Increment();
						}
					}
				}
			}
			catch (DbException e)
			{
				throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(
					new OdtTransactionItem[] { item }, delQuery, pmVals, command, e.Message, e);
			}
			// The object leaves the transaction cache only after the DELETE succeeded.
			this.DeleteDataObject(obj);
		}

		private void BatchDeleteForNonODPNET(string entName, IList<OdtTransactionItem> deleteItems, OdtTransactionState transactionState)
		{
			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(entName);
			IAttributeDefinition[] attrs = entity.PrimaryKey.Attributes;
			// Only a single INTEGER key can be deleted with one IN list. Composite or non-integer
			// keys fall back to one DELETE per item.
			if (attrs.Length > 1 || attrs[0].DataType != QueryDataTypes.INTEGER)
			{
				// default if anything other than a single integer keys
				foreach (OdtTransactionItem item in deleteItems)
				{
                    this.Delete(transactionState, item.Obj, item);
				}
				return;
			}

			IAttributeDefinition attr = attrs[0];
			IDeleteQuery query = this.QueryFactory.CreateDeleteQuery(entity,
				this.QueryFactory.CreateBinaryPredicate(this.QueryFactory.CreateAttributeOperand(entity, attr),
				PredicateOperator.IN,
				this.QueryFactory.CreateParameterOperand(0, attr.DataType, attr.DataTypeName)));
			IValueOperand[] pmVals = new IValueOperand[1];
			IDbCommand command = null;
			try
			{ 
				List<int> idRange = new List<int>(500);
				string key = attr.Name;
				// Ids are sent in chunks of at most 500, so 1203 items give three commands with
				// 500, 500 and 203 ids.
				for (int inc = 0; inc < deleteItems.Count; inc += 500)
				{
					idRange.Clear();
					for (int i = 0; i < 500 && (inc + i) < deleteItems.Count; i++)
					{
						idRange.Add(Convert.ToInt32((deleteItems[inc + i].Obj).RawGetNoFetch(key)));
					}
					pmVals[0] = this.QueryFactory.CreateValueOperand(this.QueryFactory.CreateDataValue((idRange.ToArray())));
					using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(query, this.Connection,
						deleteItems.Count, pmVals))
					{
						command = wrapper.Command;
						using (this.Connection.GetConnection(command))
						{
							using (new DurationLogger())
							{
								command.ExecuteNonQuery();
							}

							if (EnablePerformanceCounter)
							{
								GetPerformanceCounter(PerformanceCounterInstance.DeleteQueryCounter).Increment();
							}
						}
					}
				}
			}
			catch (DbException e)
			{
				throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(deleteItems, query, pmVals, command, 
                    e.Message, e);
			}
			// Done with external modification; clean up.
			foreach (OdtTransactionItem item in deleteItems)
			{
				// The cache is cleaned only after every chunk succeeded. A failure leaves all
				// items with their previous state in the cache.
				DataObject dataObject = item.Obj as DataObject;
				dataObject.SetState((dataObject.State | DataObjectStates.DataStoreDeleted) & ~DataObjectStates.DeletePending);
				this.DeleteDataObject(dataObject);
			}
		}

		private void BatchDeleteUsingResultSet(string entName, IList<OdtTransactionItem> deleteItems, OdtTransactionState transactionState)
		{
			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(entName);
			IAttributeDefinition[] keyAttrs = entity.PrimaryKey.Attributes;

			IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();
			
			using (ConnectionWrapper connWrap = this.m_PuffinConnection.GetConnection())
			{
				using (DbCommand cmd = connWrap.CreateCommand(entity.TableName))
				{
					dbService.SetCommandType(cmd, CommandType.TableDirect);
                    // The primary key index is "<TableName>_PK", except for Assoc_, which uses
                    // "Assoc_PK" rather than "Assoc__PK".
                    string indexName = (entity.TableName.Equals("Assoc_") ? "Assoc_PK" : entity.TableName + "_PK");
                    dbService.SetIndexName(cmd, indexName);
                    // One seek buffer is reused for every item; it is refilled in key order before
                    // each seek.
                    object[] seekValues = new object[keyAttrs.Length];
					using (IResultSet resultSet = dbService.ExecuteResultSet(cmd, ResultSetTypes.ForKeyNavigation))
					{
						foreach (OdtTransactionItem item in deleteItems)
						{
							Dictionary<string, object> seekvaluesSFF = new Dictionary<string, object>();
							for (int i = 0; i < keyAttrs.Length; i++)
							{
								seekValues[i] = item.Obj.RawGetNoFetch(keyAttrs[i].Name);
								seekvaluesSFF[keyAttrs[i].Name] = seekValues[i];
							}
							// On SQLite, the seek takes a list of name-to-value maps, and its
							// result is not checked before reading and deleting.
							if (dbService.IsSqLiteDatabase)
							{
								List<Dictionary<string, object>> seekValueSet = new List<Dictionary<string, object>>() { seekvaluesSFF };
								resultSet.Seek(DbSeekTypes.EQ, seekValueSet);
								resultSet.Read();
								resultSet.Delete();
							}
							else if (resultSet.Seek(DbSeekTypes.EQ, seekValues))
							{
								resultSet.Read();
								resultSet.Delete();
							}
							else
							{
								// A missing row aborts the batch with a plain Exception. Rows
								// already deleted stay deleted in the open transaction, and the
								// cache cleanup below is skipped.
								throw new Exception("Seek error while deleting " + item.Obj.DurableId?.ToString());
							}
						}
					}
				}
			}
			// Done with external modification; clean up.
			foreach (OdtTransactionItem item in deleteItems)
			{
				DataObject dataObject = item.Obj as DataObject;
				dataObject.SetState((dataObject.State | DataObjectStates.DataStoreDeleted)
					& ~DataObjectStates.DeletePending);
				this.DeleteDataObject(dataObject);
			}
		}
		/// <summary>
		/// Deletes the given dictionary objects (deletedItems).
		/// </summary>
		/// <param name="entName">The data type name of the dictionary objects</param>
		/// <param name="deleteItems">Dictionary objects to delete. The state argument indicates the transaction that was used</param>
		/// <param name="transactionState">The transaction state</param>
		private void Delete(string entName, IList<OdtTransactionItem> deleteItems, OdtTransactionState transactionState)
		{
			// SQL Server deletes by IN lists and SQL CE by index seeks. Other providers take the
			// generic conditional path below.
			if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is 
				SqlDataSourceServiceProvider)
			{
				this.BatchDeleteForNonODPNET(entName, deleteItems, transactionState);
				return;
			}
			else if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is SqlCeDataSourceServiceProvider)
			{
				this.BatchDeleteUsingResultSet(entName, deleteItems, transactionState);
				return;
			}

			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(entName);
			IDictionary<IAttributeDefinition, List<object>> pmMap = new Dictionary<IAttributeDefinition, List<object>>(2);
			IList<IAttributeDefinition> pmAttrs = new List<IAttributeDefinition>(2);
			IConditional cond = this.GetConditional(entName, deleteItems,
				StructuredQueryType.DELETE, transactionState.Transaction as IStructuredDataAccessTransaction, pmAttrs, pmMap);
			// The single IN parameter carries the values of the first key attribute collected by
			// GetConditional.
			IValueOperand pmVal = this.QueryFactory.CreateValueOperand(this.QueryFactory.CreateDataValue(
				pmMap[pmAttrs[0]].ToArray(), pmAttrs[0].DataType, pmAttrs[0].DataTypeName));
			IDeleteQuery delQuery = null;
			IDbCommand command = null;
			try
			{ 
				delQuery = this.QueryFactory.CreateDeleteQuery(entity, cond);
				using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(delQuery, this.Connection, 
                    deleteItems.Count, pmVal))
				{
					command = wrapper.Command;

					// CommandTimeout is in seconds, so 60000 allows about 16.7 hours.
					command.CommandTimeout = 60000;

					using (this.Connection.GetConnection(command))
					{
						using (new DurationLogger())
						{
							command.ExecuteNonQuery();
						}

						if (EnablePerformanceCounter)
						{
							GetPerformanceCounter(PerformanceCounterInstance.DeleteQueryCounter).Increment();
						}
					}
				}
			}
			catch (DbException e)
			{
				throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(deleteItems, delQuery, 
                    new IValueOperand[] { pmVal }, command, 
					e.Message, e);
			}
			// Done with external modification; clean up.
			foreach (OdtTransactionItem item in deleteItems)
			{
				DataObject dataObject = item.Obj as DataObject;
				dataObject.SetState((dataObject.State | DataObjectStates.DataStoreDeleted)
					& ~DataObjectStates.DeletePending);
				this.DeleteDataObject(dataObject);
			}
		}
		/// <summary>
		/// Calculates the value of a key attribute given a binary comparison predicate and values array.
		/// </summary>
		/// <param name="conditional">The condition to search</param>
		/// <param name="keyAttr">The key attribute</param>
		/// <param name="pmVals">Parameter values of the condition</param>
		/// <returns>The key value, or null if it cannot be determined</returns>
		private IValueOperand GetKeyValue(IConditional conditional, IAttributeDefinition keyAttr,
										  IOperand[] pmVals)
		{
			if (conditional is IBinaryPredicate)
			{
				IBinaryPredicate pred = (IBinaryPredicate)conditional;
				if (pred.Operand is IAttributeOperand)
				{
					if (((IAttributeOperand)pred.Operand).AttributeDefinition == keyAttr)
					{
						if (pred.Operator == PredicateOperator.EQUAL_TO)
						{
							if (pred.SecondOperand is IValueOperand)
							{
								return (IValueOperand)pred.SecondOperand;
							}
							else if (pred.SecondOperand is IParameterOperand)
							{
								// A parameter operand is resolved through its position in pmVals.
								// A non-value entry there means the key value cannot be
								// determined.
								IOperand op = pmVals[((IParameterOperand)pred.SecondOperand).Position];
								if (op is IValueOperand)
								{
									return (IValueOperand)op;
								}
								else
								{
									return null;
								}
							}
							else
							{
								return null;
							}
						}
						else
						{
							return null;
						}
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			else if (conditional is IBinaryConditional)
			{
				// Both sides of any logical conditional are searched, left first, and the first
				// equality value found for the key wins.
				IValueOperand ret1 = GetKeyValue(((IBinaryConditional)conditional).Conditional, keyAttr, pmVals);
				if (ret1 == null)
				{
					IValueOperand ret2 = GetKeyValue(((IBinaryConditional)conditional).SecondConditional, keyAttr, pmVals);
					if (ret2 == null)
					{
						return null;
					}
					else
					{
						return ret2;
					}
				}
				else
				{
					return ret1;
				}
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Gets a list of objects from a conditional.
        /// </summary>
        /// <param name="entity">Entity definition for the condition</param>
        /// <param name="conditional">Conditional</param>
        /// <param name="pmVals">Parm values</param>
        /// <returns>The list of objects</returns>
        private IList<IDictionaryObject> ObjectsFromConditional(IEntityDefinition entity,
													IConditional conditional,
													IValueOperand[] pmVals)
		{
			// Figure out what entity is being deleted form its whereclause.
			IAttributeDefinition[] keyAttrs = entity.PrimaryKey.Attributes;
			IValueOperand[] keyVals = new IValueOperand[keyAttrs.Length];
			// All primary key attributes need an equality value in the condition, or null is
			// returned.
			for (int i = 0; i < keyAttrs.Length; ++i)
			{
				IAttributeDefinition keyAttr = keyAttrs[i];
				IValueOperand val = this.GetKeyValue(conditional, keyAttr, pmVals);
				if (val != null)
				{
					keyVals[i] = val;
				}
				else
				{
					return null;
				}
			}
			ObjectId objId = this.ExtractObjectId(entity, keyAttrs, new ValueTypeOperandArrayDIVL(keyVals));
			DurableId droid = new DurableId(this.m_PuffinDataSource.Id, objId.ToString());
			IDictionaryObjectEx obj;
			// Null is also returned when the object is not in the transaction cache. The caller
			// then falls back to a key SELECT.
			if (this.m_CacheApi.GetTransactionCache().TryGetValue(droid, out obj))
			{
				return new IDictionaryObject[] { obj };
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Can execute all delete queries on the generated type graph. This method does not check for data integrity.
		/// For example, when a cascade delete relationship is between multiple entities, the deletor must ensure
		/// those multiple entities and any members of the cascade. If deletion of the member is not required, a member has 
		/// to be null.
		/// </summary>
		/// <param name="delQuery">the uniquely identify the dictionary object to be deleted among all data model objects</param>
		/// <param name="pmVals">Parameter values to be passed to the delete queries</param>
		public void Delete(IDeleteQuery delQuery, IValueOperand[] pmVals)
		{
			if (delQuery == null)
			{
				throw new ArgumentNullException("delQuery");
			}
			
			IDbCommand command = null;
			using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(delQuery, this.Connection, pmVals))
			{
				command = wrapper.Command;
				
				// Cached objects are evicted before the DELETE runs, while the rows can still be
				// found by the condition.
				IList<IDictionaryObject> objs = this.ObjectsFromConditional(delQuery.EntityDefinition,
															delQuery.Conditional,
															pmVals);
				if (objs != null)
				{
					foreach (IDictionaryObject obj in objs)
					{
						this.DeleteDataObject(obj);
					}
				}
				else
				{
                    ISimpleTableReference tableReference = this.QueryFactory.CreateSimpleTableReference(delQuery.EntityDefinition);
					IOperand[] attrOps = Array.ConvertAll<IAttributeDefinition, IAttributeOperand>(
						delQuery.EntityDefinition.PrimaryKey.Attributes,
						delegate(IAttributeDefinition attr)
						{
							return this.QueryFactory.CreateAttributeOperand(attr, tableReference);
						});
					ISelectQuery selQuery = this.QueryFactory.CreateSelectQuery(
						this.QueryFactory.CreateAttributeExpression( false,false,attrOps), tableReference,
						delQuery.Conditional, null);
					// When the objects cannot be identified from the condition alone, the keys are
					// selected with the same condition and purpose DELETE. CacheUpdateObject then
					// evicts each matching cached object. This must happen before the DELETE
					// removes the rows.
					this.CacheUpdateObject(selQuery, pmVals, StructuredQueryType.DELETE);
					if (EnablePerformanceCounter)
					{
						GetPerformanceCounter(PerformanceCounterInstance.SelectQueryCounter).Increment();
                        GetPerformanceCounter(PerformanceCounterInstance.DynamicQueryCounter).Increment();
					}
				}
				
				using (this.Connection.GetConnection(command))
				{
					using (new DurationLogger())
					{
						command.ExecuteNonQuery();
					}

					if (EnablePerformanceCounter)
					{
						GetPerformanceCounter(PerformanceCounterInstance.DeleteQueryCounter).Increment();
					}
				}
				
			}
		}
		#endregion

        #region Update
		/// <summary>
		/// Updates the given dictionary object.
		/// </summary>
		/// <param name="state">The current transaction state</param>
		/// <param name="obj">The dictionary object to update. The state argument indicates the transaction that was used</param>
		/// <param name="fieldVals">Proposed new values to apply to the dictionary object</param>
		/// <param name="item"></param>
		/// <returns>The number of rows that were touched.</returns>
		/// <exception cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionException">Thrown if transaction cannot be committed (because of some other error, verify error code and message</exception>
		protected virtual int Update(OdtTransactionState state, IDictionaryObject obj, 
			IDictionary<string, object> fieldVals, OdtTransactionItem item)
		{
			string type = null;
			IEntityDefinition entity = null;
			IConditional cond = null;
			IUpdateQuery updateQuery = null;
			IDbCommand command = null;

			IValueOperand[] pmVals = null;
			// With no field values, no SQL is run and 0 is returned.
			if (fieldVals == null || fieldVals.Count == 0)
			{
				return 0;
			}
			try
			{
				type = obj.Type.ToString();
				entity = this.StarfishMetaModel.GetEntity(type);
				IValueOperand[] condPmVals;
				// Make where clause which will eventually go into SQL where clause.
				cond = this.GetConditional((StringDataModelType)obj.Type, obj.DurableId,
					StructuredQueryType.UPDATE, state.Transaction as IStructuredDataAccessTransaction, out condPmVals);
				IAttributeDefinition[] atts = new IAttributeDefinition[fieldVals.Count];
				// Condition parameters come first and SET values after them. With key Id and two
				// fields, pmVals is {Id, f1, f2}, and the SET parameters use positions 1 and 2.
				pmVals = new IValueOperand[fieldVals.Count + condPmVals.Length];
				condPmVals.CopyTo(pmVals, 0);
				IValueTypeOperand[] pmOps = new IValueTypeOperand[fieldVals.Count];
				int idx = 0;
				foreach (KeyValuePair<string, object> kvp in fieldVals)
				{
					string attributeName = kvp.Key;
					atts[idx] = entity.GetAttribute(attributeName);
					if (atts[idx] == null)
					{
						OdtTransactionError error = state.GetError(obj);
						error.AddOtherError(ResourceHelper.Exception_UndefinedAttribute(entity.Model.Name, 
							entity.Name, attributeName), TransactionErrorTypes.UndefinedAttribute);
						continue;
					}

					QueryDataTypes qdt = atts[idx].DataType;
					// The SET parameter positions are offset by the number of condition parameters
					// to match that layout.
					pmOps[idx] = this.QueryFactory.CreateParameterOperand(idx+condPmVals.Length, qdt, atts[idx].DataTypeName, (int)atts[idx].Properties["MaximumSize"]);
					pmVals[idx+condPmVals.Length] = this.QueryFactory.CreateValueOperand(this.QueryFactory.CreateDataValue(kvp.Value, qdt, atts[idx].DataTypeName));
					idx++;
				}
				
				updateQuery = this.QueryFactory.CreateUpdateQuery(entity, atts, pmOps, cond);
				using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(updateQuery, this.Connection, pmVals))
				{
					command = wrapper.Command;

					using (this.Connection.GetConnection(command))
					{
						int rowsTouched;
						using (new DurationLogger())
						{
							rowsTouched = command.ExecuteNonQuery();
						}
						// Zero rows touched is passed to the HandleUpdateFailure hook, which does
						// nothing in this class.
						if (rowsTouched == 0)
						{
							this.HandleUpdateFailure(state, obj, fieldVals, command);
						}
						if (EnablePerformanceCounter)
						{
							GetPerformanceCounter(PerformanceCounterInstance.DynamicQueryCounter).Increment();
							GetPerformanceCounter(PerformanceCounterInstance.UpdateQueryCounter).Increment();
						}
						return rowsTouched;
					}
				}
			}
			catch (DbException e)
			{
				throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(
					new OdtTransactionItem[] { item }, updateQuery, pmVals, command, e.Message, e);
			}
		}

		/// <summary>
		/// Updates the given dictionary objects (updatedItems).
		/// </summary>
		/// <param name="entName">The data type name of the dictionary objects</param>
		/// <param name="updateItems">Dictionary objects to update. The state argument indicates the transaction that was used</param>
		/// <param name="transactionState">The transaction state</param>
		protected void Update(string entName, IList<OdtTransactionItem> updateItems, 
			OdtTransactionState transactionState)
		{
			if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is 
				SqlDataSourceServiceProvider ||
				this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is
				SqlCeDataSourceServiceProvider)
			{
				// Both providers update one row per item; the group only fixes the type.
				foreach (OdtTransactionItem item in updateItems)
				{
					this.Update(transactionState, item.Obj, item.Fields, item);
				}
			}
		}

		/// <summary>
		/// Handles a transaction update failure. The default implementation does nothing.
		/// </summary>
		/// <param name="state">State of the transaction where the update failure occurred.</param>
		/// <param name="obj">The object that failed to be updated</param>
		/// <param name="fieldVals">Proposed new field values sent in with the update</param>
		/// <param name="command">Database command that was used to perform the update</param>
		protected virtual void HandleUpdateFailure(OdtTransactionState state, IDictionaryObject obj, IDictionary<string,object> fieldVals, IDbCommand command)
		{
		}

		/// <summary>
		/// With the current implementation, this function handles every kind of generic update query.
		/// </summary>
		/// <param name="updateQuery">valid UpdateQuery structure</param>
		/// <param name="pmVals">Parameter values to be passed to the update queries</param>
		public void Update(IUpdateQuery updateQuery, IValueOperand[] pmVals)
		{
			if (updateQuery == null)
			{
				throw new ArgumentNullException("updateQuery");
			}

			IDbCommand command = null;
			using (QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(updateQuery, this.Connection, pmVals))
			{
				command = wrapper.Command;
			
				using (this.Connection.GetConnection(command))
				{
					using (new DurationLogger())
					{
						command.ExecuteNonQuery();
					}
					
					if (EnablePerformanceCounter)
					{
						GetPerformanceCounter(PerformanceCounterInstance.UpdateQueryCounter).Increment();
					}
				}
			}

			// After the UPDATE, the keys matching the update's condition are selected to refresh
			// cached objects. This SELECT runs against the already updated rows.
			ISimpleTableReference tableReference = this.QueryFactory.CreateSimpleTableReference(updateQuery.EntityDefinition);
			IOperand[] attrOps = Array.ConvertAll<IAttributeDefinition, IAttributeOperand>(
				updateQuery.EntityDefinition.PrimaryKey.Attributes,
				delegate(IAttributeDefinition attr)
				{
					return QueryFactory.CreateAttributeOperand(attr, tableReference);
				});
			
			ISelectQuery selQuery = this.QueryFactory.CreateSelectQuery(
				this.QueryFactory.CreateAttributeExpression(false,false,attrOps),
				tableReference, updateQuery.Conditional, null);
			this.CacheUpdateObject(selQuery, pmVals, StructuredQueryType.UPDATE);
		}
		#endregion

		#region Read
		/// <summary>
		/// Makes a select query from the given parameters
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="dataSource"></param>
		/// <param name="fields"></param>
		/// <param name="whereCriteria">Object filtering criteria to be interpreted in one of the implementing types</param>
		/// <returns>A SelectQuery</returns>
		protected ISelectQuery MakeSelectQuery(StringDataModelType dataModelType, INuDataSource dataSource,
											string[] fields, params object[] whereCriteria)
		{
			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(dataModelType.Type);
			IConditional queryCondition = null;
			IAttributeExpression attExpr = null;

			if (whereCriteria != null)
			{
				queryCondition = this.MakeConditionalFromWhereCriteria(entity, whereCriteria);
			}
            // List of attributes to retrieve as filtered by query and plugins
            IDictionary<string, IAttributeOperand> attOps = this.AddAttributesToRetrieve(entity, fields,
                OpportunisticCacheFlags.Default);
            // Filter special attributes
            this.DataSource.FilterSelectAttributes(entity, attOps);
            IAttributeOperand[] attOpArray = new IAttributeOperand[attOps.Count];
            attOps.Values.CopyTo(attOpArray, 0);
            attExpr = this.QueryFactory.CreateAttributeExpression(false,
				false, attOpArray);
			ISelectQuery selQuery = this.QueryFactory.CreateSelectQuery(attExpr,new IEntityDefinition[] { entity }, null, queryCondition, null);
			return selQuery;
		}

		/// <summary>
		/// Retrieve a set of attributes and pairs of table reference-attribute operand for the specified 
		/// attribute names.
		/// </summary>
		/// <param name="entity">Entity to retrieve attributes from</param>
		/// <param name="fields">The requested fields. Case insensitive</param>
		/// <param name="flags">Flags indicating the extend to which cache population is opportunistic.
		/// For example a modification state may seek to opportunistically populate foreign key columns or timestamp columns,
		/// whereas a THE normal SELECT nominally seeks to populate only the <paramref name="fields"/> requested.</param>
		/// <returns>Set of attribute meta information equivalent to the requested or cacheable fields.
		/// The key is the name of each attribute being returned.
		/// </returns>
		/// <remarks>If a field does not correspond to an attribute, the field name itself is used as the attribute.</remarks>
		protected virtual IDictionary<string, IAttributeOperand> AddAttributesToRetrieve(
			IEntityDefinition entity, string[] fields, OpportunisticCacheFlags flags)
		{
            // The key comparison ignores case, so fields differing only in case collapse onto one
            // entry.
            Dictionary <string, IAttributeOperand> attsToFetch =
				new Dictionary<string, IAttributeOperand>(entity.PrimaryKey.Attributes.Length + entity.ForeignKeys.Length, StringComparer.OrdinalIgnoreCase);

            // Populate attsToFetch list with the primary key attributes
			foreach (IAttributeDefinition att in entity.PrimaryKey.Attributes)
			{
				// Primary key columns are always selected, because object ids are built from them.
				attsToFetch.Add(att.Name, this.QueryFactory.CreateAttributeOperand(entity, att)); 
			}
			// Foreign key columns are selected so that UpdateDataObject can register the related
			// objects.
			if ((flags & OpportunisticCacheFlags.ForeignKeyColumns) == OpportunisticCacheFlags.ForeignKeyColumns)
			{
                foreach (IEntityKey fkey in entity.ForeignKeys)
                {
                    foreach (IAttributeDefinition att in fkey.Attributes)
                    {
                        if (!attsToFetch.ContainsKey(att.Name))
                        {
                        	attsToFetch.Add(att.Name,this.QueryFactory.CreateAttributeOperand(entity, att));
                        }
                    }
                }

			}
            if (fields != null)
            {
                IDictionary<string, IAttributeOperand> onDemand = this.GetOtherAttributesToFetch(entity, fields, flags);
                foreach (KeyValuePair<string, IAttributeOperand> kvp in onDemand)
                {
                    if (!attsToFetch.ContainsKey(kvp.Key))
                    {
                        attsToFetch.Add(kvp.Key, kvp.Value);
                    }
                }
            }
			return attsToFetch;
		}
		
		/// <summary>
		/// MakeConditionalFromWhereCriteria makes a SQL where clause for the given object.
		/// See <see cref="MakeSelectQuery"/> for definition and a list of possible whereCriteria.
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="whereCriteria"></param>
		/// <returns></returns>
		private IConditional MakeConditionalFromWhereCriteria(IEntityDefinition entity, object[] whereCriteria)
		{
			IConditional queryCondition = null;

			IList<IConditional> preds = new List<IConditional>(whereCriteria.Length / 3);

			// Criteria come in triples of name, operator and value. {"Name", Equal, "A", "Id",
			// NotEqual, 5} gives Name = 'A' AND Id <> 5, and a length that is not a multiple of 3
			// throws.
			for (int i = 0; i < whereCriteria.Length; i += 3)
			{
				string argName = (string)whereCriteria[i];
				FilterOperator argFilter = (FilterOperator)whereCriteria[i + 1];
				object argValue = whereCriteria[i + 2];

				IOperand attrOp = this.QueryFactory.CreateAttributeOperand(entity, entity.GetAttribute(argName));
				if (argValue == null || argValue == DBNull.Value)
				{
					switch (argFilter)
					{
						case FilterOperator.Equal:
							preds.Add(this.QueryFactory.CreatePredicate(attrOp, PredicateOperator.IS_NULL));
							break;
						case FilterOperator.NotEqual:
							preds.Add(this.QueryFactory.CreatePredicate(attrOp, PredicateOperator.IS_NOT_NULL));
							break;
					}
				}
				else
				{
					Array arrayValue = argValue as Array;
					if (arrayValue != null)
					{
						// An array value becomes IN or NOT IN over the matching array data type.
						QueryDataTypes arrayDataType = this.GetArrayDataType(attrOp.DataType);

						IOperand valOp = this.QueryFactory.CreateValueOperand(
							this.QueryFactory.CreateDataValue(argValue, arrayDataType, arrayDataType.ToString()));
						IBinaryPredicate pred;
						switch (argFilter)
						{
							case FilterOperator.Equal:
								pred = this.QueryFactory.CreateBinaryPredicate(attrOp, PredicateOperator.IN, valOp);
								break;
							case FilterOperator.NotEqual:
								pred = this.QueryFactory.CreateBinaryPredicate(attrOp, PredicateOperator.NOT_IN, valOp);
								break;
							default:
								throw new ArgumentException(ResourceHelper.UnsupportedPredicateOperator(argFilter.ToString()));
						}
						preds.Add(pred);
					}
					else
					{
						IOperand valOp = this.QueryFactory.CreateValueOperand(
							this.QueryFactory.CreateDataValue(argValue, attrOp.DataType, attrOp.DataTypeName));
						IBinaryPredicate pred;
						switch (argFilter)
						{
							case FilterOperator.Equal:
								pred = this.QueryFactory.CreateBinaryPredicate(attrOp, PredicateOperator.EQUAL_TO, valOp);
								break;
							case FilterOperator.NotEqual:
								pred = this.QueryFactory.CreateBinaryPredicate(attrOp, PredicateOperator.NOT_EQUAL_TO, valOp);
								break;
							default:
								throw new ArgumentException(ResourceHelper.UnsupportedPredicateOperator(argFilter.ToString()));
						}
						preds.Add(pred);
					}
				}
			}

			// Several predicates are ANDed into a left-leaning chain.
			if (preds.Count != 0)
			{
				if (preds.Count == 1)
				{
					queryCondition = preds[0];
				}
				else
				{
					queryCondition = preds[0];
					for (int n = 1; n < preds.Count; n++)
					{
						queryCondition = this.QueryFactory.CreateBinaryConditional(queryCondition, LogicalOperator.AND,
							preds[n]);
					}
				}
			}
			return queryCondition;
		}
		/// <summary>
		/// Get the data type for array stored database element.
		/// </summary>
		/// <param name="scalarType">the specified data value type.</param>
		/// <returns>the database element type</returns>
		private QueryDataTypes GetArrayDataType(QueryDataTypes scalarType)
		{
			// Only integer, string and coordinate element types have an array form; any other type
			// throws.
			if (scalarType == QueryDataTypes.INTEGER) //integer[]--primary key of a given  array type object.
			{
				return QueryDataTypes.INTEGER_ARRAY;
			}
			else if (scalarType == QueryDataTypes.VARCHAR
				|| scalarType == QueryDataTypes.NVARCHAR) //string[]--primary key of a given  array type object.
			{
				return QueryDataTypes.STRING_ARRAY;
			}
			else if (scalarType == QueryDataTypes.COORDINATE)
			{
				return QueryDataTypes.COORDINATE_SERIES;
			}
			else if (scalarType == QueryDataTypes.COORDINATE2D)
			{
				return QueryDataTypes.COORDINATE2D_SERIES;
			}
			else
			{
				throw new ArgumentException(ResourceHelper.Exception_UnsupportedArrayElement(scalarType.ToString()));
			}
		}
		/// <summary>
		/// Reads dictionary objects given a data type
		/// </summary>
		/// <param name="dataModelType">The target type of the query</param>
		/// <param name="dataSource">The dictionary object assigned name space, not used in the database implemententation, 
		/// Source string can differentiate the dictionary objects by name spaces, that is, it is possible to have two dictionary objects with 
		/// identical property values and type but in different data sources. All operations are confined to a single data source.</param>
		/// <param name="fields">Property names of the result set</param>
		/// <param name="whereCriteria">The criteria for the result set</param>
		/// <exception cref="DictionaryAccessorException">Thrown if the read query fails for some reason</exception>
		/// <returns>Array of dictionary objects satisfying the query</returns>
		public virtual IDictionaryObject[] Read(IDataModelType dataModelType, INuDataSource dataSource,
									string[] fields, params object[] whereCriteria)
		{
			if (dataSource == null)
			{
				throw new ArgumentNullException( "dataSource");
			}
	
			Dictionary<DurableId, IDictionaryObjectEx> ids = new Dictionary<DurableId, IDictionaryObjectEx>();

			if (this.m_CacheApi != null && (this.m_CacheApi.GetTransactionCache( ) != null))
			{
				IDataTable cachedScalars = this.m_CacheApi.GetTransactionCache( ).GetDataTable(dataModelType);

				foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kvp in cachedScalars)
				{
					bool match = true;
					IDictionaryObjectEx ido = kvp.Value;

					if (whereCriteria != null)
					{
						for (int j = 0; j < whereCriteria.Length; j += 3)
						{
							bool jmatch = false;
							FilterOperator fop = (FilterOperator)whereCriteria[j + 1];
							if (fop == FilterOperator.Equal)
							{
								// Cached values are compared with Equals on boxed values, so the
								// types must match exactly; an int 5 does not equal a long 5. A
								// null criterion value is compared as DBNull, as the cache holds it;
								// a field a stored object has not loaded is left to the database.
								jmatch = (whereCriteria[j + 2] ?? DBNull.Value).Equals(ido.RawGetNoFetch((string)whereCriteria[j]))
									&& (ido.IsNew || ((DataObject)ido).HasCachedField((string)whereCriteria[j]));
							}
							else if (fop == FilterOperator.NotEqual)
							{
								jmatch = !(whereCriteria[j + 2] ?? DBNull.Value).Equals(ido.RawGetNoFetch((string)whereCriteria[j]));
							}
							// Operators other than Equal and NotEqual leave jmatch false, so such
							// criteria exclude every cached object.
							if (!jmatch)
							{
								match = false;
								break;
							}
						}
					}
					if (match)
					{
						ids.Add(ido.DurableId, ido);
					}
				}
			}
			
			ISelectQuery selQuery = this.MakeSelectQuery(
				(StringDataModelType)dataModelType, dataSource, fields, whereCriteria );
			IList<IDictionaryObjectEx> objsFromDb = this.ReadViaSimpleTableQuery(selQuery, new IValueOperand[0]);
			IDictionaryObjectEx[] allResults;
			// For an id found both in the transaction cache and in the database, the cached object
			// wins.
			if (ids.Count > 0)
			{
				foreach (DataObject dObject in objsFromDb)
				{
					if (!ids.ContainsKey(dObject.DurableId))
					{
						ids.Add(dObject.DurableId, dObject);
					}
				}
				allResults = new IDictionaryObjectEx[ids.Count];
				ids.Values.CopyTo(allResults, 0);
			}
			else
			{
				allResults = new IDictionaryObjectEx[objsFromDb.Count];
				objsFromDb.CopyTo(allResults, 0);
			}
			return allResults;
		}

		/// <summary>
		/// Validate if the data object exists in the  database (i.e. performing an exact read).
		/// </summary>
		/// <param name="dataObject">to validate</param>
		/// <returns>True if object does exist, otherwise false.</returns>
		internal bool ValidateDataObject(DataObject dataObject)
		{
			IEntityDefinition entity = this.StarfishMetaModel.GetEntity(dataObject.Type.ToString());
			IValueOperand[] pmVals = new IValueOperand[entity.PrimaryKey.Attributes.Length];
			int i = 0;
			IConditional cond = null;
			foreach (IAttributeDefinition keyAtt in entity.PrimaryKey.Attributes)
			{
				pmVals[i] = this.QueryFactory.CreateValueOperand(
					this.QueryFactory.CreateDataValue(dataObject.RawGetNoFetch(keyAtt.Name),
						keyAtt.DataType, keyAtt.DataTypeName));
				IConditional pred = this.QueryFactory.CreateBinaryPredicate(
					this.QueryFactory.CreateAttributeOperand(entity, keyAtt),
					PredicateOperator.EQUAL_TO, 
					this.QueryFactory.CreateParameterOperand(i, keyAtt.DataType, keyAtt.DataTypeName));
				++i;
				if (cond == null)
				{
					cond = pred;
				}
				else
				{
					cond = this.QueryFactory.CreateBinaryConditional(cond, LogicalOperator.AND, pred);
				}
			}
			ISimpleTableReference boundTable = this.QueryFactory.CreateSimpleTableReference(entity);
			// With no fields and without the ForeignKeyColumns flag, this class's
			// AddAttributesToRetrieve contributes only the primary key columns.
			IAttributeExpression attExpr = this.BuildAttributeExpressionForFetch(
				entity, new string[] {}, OpportunisticCacheFlags.TimestampColumns);
			ISelectQuery selQuery = this.QueryFactory.CreateSelectQuery(attExpr, boundTable, 
				cond, null);
			return CacheUpdateSingleObject(dataObject, selQuery, pmVals);
		}

		/// <summary>
		/// Reads dictionary objects given a structured query tree and a set of parameter values.
		/// </summary>
		/// <param name="selQuery">a structured query tree</param>
		/// <param name="pmVals">the parameter values</param>
		/// <returns>List of dictionary objects satisfying the query</returns>
		public virtual IList<IDictionaryObjectEx> Read(ISelectQuery selQuery, IValueOperand[] pmVals)
		{
			if (selQuery == null)
			{
				throw new ArgumentNullException("selQuery");
			}
			if (selQuery.TableReference == null)
			{
				// Without a table reference, exactly one entity definition is required.
				if (selQuery.EntityDefinitions != null && selQuery.EntityDefinitions.Length == 1)
				{
					return this.ReadViaSimpleTableQuery(selQuery, pmVals);
				}
				throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
			}
			if (selQuery.TableReference is ISimpleTableReference)
			{
				return this.ReadViaSimpleTableQuery(selQuery, pmVals);
			}
			return this.ReadViaJoinQuery(selQuery, pmVals);
		}

		/// <summary>
		/// Refreshes the given <paramref name="dataObject"/> from the database using the given query.
		/// </summary>
		/// <param name="dataObject">A dictionary object corresponding to the data model type to read from</param>
		/// <param name="selQuery">Structured query to use for reading the required attributes</param>
		/// <param name="pmVals">Parameters to be plugged into the given structured parameter query tree</param>
		/// <returns>True if exactly one row was read for the passed object, otherwise false</returns>
		/// <exception cref="System.ArgumentException">Thrown if the query is not supported</exception>
		/// <exception cref="System.ArgumentNullException">Thrown if the query is null</exception>
		private bool CacheUpdateSingleObject(DataObject dataObject, ISelectQuery selQuery, IValueOperand[] pmVals)
		{
			if (selQuery == null)
			{
				throw new ArgumentNullException("selQuery");
			}
			if (selQuery.TableReference == null)
			{
				if (selQuery.EntityDefinitions == null || selQuery.EntityDefinitions.Length != 1)
				{
					throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
				}
			}
			if (selQuery.AttributeExpression.AllAttributes)
			{
				// Until we get a metamodel with metadata containing the entity itself,
				// we will need the entity for the table reference.
				selQuery = this.RewriteSelectAllQuery(selQuery, pmVals);
			}
			using (QueryWrapper wrapper = this.GetCommand(selQuery, pmVals))
			{
				IDbCommand command = wrapper.Command;
				using (this.Connection.GetConnection(command))
				{
					int resultCount = 0;
					try
					{
						using (new DurationLogger())
						{
							using (IDataReader dr = command.ExecuteReader())
							{
								IList<ISimpleTableReference> simpleTableRefs = GetSimpleTableReferences(selQuery);
								IOperand[] attributes = selQuery.AttributeExpression.SelectedOperands;
								DataRecordDIVL divl = new DataRecordDIVL(dr, attributes, 
                                    this.Connection.DataSourceServiceProvider);
								while (dr.Read())
								{
									this.UpdateDataObject(dataObject, attributes, divl,
										simpleTableRefs[0]);
									++resultCount;
								}
								// Only exactly one row counts as success. With two rows the object
								// is still updated from both, but false is returned.
								return resultCount == 1;
							}
						}
					}
					catch (DbException e)
					{
						throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException( 
							null, selQuery, pmVals, command, e.Message, e);
					}
				}
			}
		}

		/// <summary>
		/// Reads dictionary objects given a structured query tree and a set of key values.
		/// </summary>
		/// <param name="selQuery">a structured query tree</param>
		/// <param name="pmVals">the key values</param>
		/// <returns>Array of dictionary objects satisfying the query</returns>
		/// <exception cref="DictionaryAccessorException">Thrown if the read query fails for some reason</exception>
		protected IList<IDictionaryObjectEx> ReadViaJoinQuery(ISelectQuery selQuery, IValueOperand[] pmVals)
		{
			return CacheUpdateObject(selQuery, pmVals, StructuredQueryType.SELECT);
		}

		/// <summary>
		/// Reads dictionary objects given a structured query tree and a set of key values.
		/// </summary>
		/// <param name="selQuery">a structured query tree</param>
		/// <param name="pmVals">the key values</param>
		/// <returns>Array of dictionary objects satisfying the query</returns>
		/// <exception cref="DictionaryAccessorException">Thrown if the read query fails for some reason</exception>
		protected IList<IDictionaryObjectEx> ReadViaSimpleTableQuery(ISelectQuery selQuery, IValueOperand[] pmVals)
		{
			return CacheUpdateObject(selQuery, pmVals, StructuredQueryType.SELECT);
		}
		
		/// <summary>
		/// Implementation of <see cref="IDictionaryAccessor.Read"/>
		/// </summary>
		/// <param name="dataModelType"></param>
		/// <param name="droid"></param>
		/// <returns></returns>
		public virtual IDictionaryObject Read(IDataModelType dataModelType, DurableId droid)
		{
			IDictionaryObjectEx ret;
			// An object pending in this transaction is returned without touching the database.
			if (this.m_CacheApi.GetTransactionCache().TryGetValue(droid, out ret))
			{
				return ret;
			}
			else
			{
				IValueOperand[] pmVals;
				IConditional cond = this.GetConditional((StringDataModelType)dataModelType, droid, StructuredQueryType.SELECT, null, out pmVals);
				IEntityDefinition entDef = this.StarfishMetaModel.GetEntity(dataModelType.ToString());
				
				IList<IOperand> selQueryExprs = new List<IOperand>();
				IEnumerable<IAttributeDefinition> filteredAttrDef = this.DataSource.FilterSelectAttributes(entDef, entDef.Attributes);
				foreach (IAttributeDefinition attributeDef in filteredAttrDef)
				{
					selQueryExprs.Add(this.QueryFactory.CreateAttributeOperand(entDef, attributeDef));
				}

				IAttributeExpression selQueryExpr
					= this.QueryFactory.CreateAttributeExpression(false, false, selQueryExprs.ToArray());
				ISelectQuery selQuery = this.QueryFactory.CreateSelectQuery(selQueryExpr, new IEntityDefinition[] { entDef }, new IJoin[] { }, cond, new IOrderSpecification[] { });
				IList<IDictionaryObjectEx> retObjs = this.CacheUpdateObject(selQuery, pmVals, StructuredQueryType.SELECT);
				if (retObjs == null)
				{
					return null;
				}
				else
				{
					// Null is returned when no row matched.
					return retObjs.FirstOrDefault();
				}

			}
		}
		#endregion

		#region Transaction
		/// <summary>
		/// Writes the given transaction items to the data source.
		/// </summary>
		/// <param name="transactionState">The transaction state</param>
		/// <param name="trans">The transaction items</param>
		public void DoTransaction(OdtTransactionState transactionState, IList<OdtTransactionItem> trans)
		{
			ICollection<OdtTransactionItem> createdItems = new List<OdtTransactionItem>(trans.Count);
			ICollection<OdtTransactionItem> updatedItems = new List<OdtTransactionItem>(trans.Count);
			ICollection<OdtTransactionItem> deletedItems = new List<OdtTransactionItem>(trans.Count);
			foreach (OdtTransactionItem item in trans)
			{
				// Item types other than Create, Update and Delete are ignored.
				switch (item.Type)
				{
					case TransactionItem.ItemType.Create:
						createdItems.Add(item);
						break;
					case TransactionItem.ItemType.Update:
						updatedItems.Add(item);
						break;
					case TransactionItem.ItemType.Delete:
						deletedItems.Add(item);
						break;
				}
			}
			// The single-list form keeps no stream updates and commits when no errors were
			// collected.
			this.DoTransaction(transactionState, createdItems, updatedItems, deletedItems, null, false, true);
		}

		/// <summary>
		/// Writes the given created, updated and deleted items and stream updates to the data source,
		/// then commits or rolls back the transaction.
		/// </summary>
		/// <param name="transactionState">The transaction state</param>
		/// <param name="createdItems">Items to create</param>
		/// <param name="updatedItems">Items to update</param>
		/// <param name="deletedItems">Items to delete</param>
		/// <param name="streamUpdates">Bulk stream values to write per object and field</param>
		/// <param name="shouldBatch">Whether the items should be batched</param>
		/// <param name="shouldCommitTransaction">Whether the transaction is committed when no error occurred</param>
		public virtual void DoTransaction(OdtTransactionState transactionState, ICollection<OdtTransactionItem> createdItems,
			ICollection<OdtTransactionItem> updatedItems, ICollection<OdtTransactionItem> deletedItems,
			IDictionary<IDictionaryObjectEx, IDictionary<string, Stream>> streamUpdates, bool shouldBatch, bool shouldCommitTransaction)
		{
			try
			{
				// History and row writes happen only when there are items. Stream updates and the
				// commit or rollback still run for an empty set.
				if (createdItems.Count + updatedItems.Count + deletedItems.Count > 0)
				{
					TransactionRecord record = TransactionHistoryService.GetCurrentTransactionRecord();
					if (record != null)
					{
						foreach (OdtTransactionItem item in createdItems)
						{
							IEntityDefinition entity = this.StarfishMetaModel.GetEntity(item.Obj.Type.ToString());
							record.AddEntityCreate(item.Obj.DurableId, entity);
						}
						foreach (OdtTransactionItem item in updatedItems)
						{
							IEntityDefinition entity = this.StarfishMetaModel.GetEntity(item.Obj.Type.ToString());
							TransactionEntityChange change = record.GetOrAddEntityChange(item.Obj.DurableId, entity);
							foreach (KeyValuePair<string, object> field in item.Fields)
							{
								IAttributeDefinition attribute = entity.GetAttribute(field.Key);
								object oldValue = null;
								IDictionaryObjectEx cachedObj;
								// The old value in the history record comes from the root cache,
								// which is the value before this transaction's changes. It is null
								// when the object is not cached there.
								if (this.m_CacheApi.GetRootCache().TryGetValue(item.Obj.DurableId, out cachedObj))
								{
									oldValue = cachedObj.RawGet(field.Key);
								}
								change.AddOrUpdatePropertyChange(attribute, attribute.Name, oldValue, field.Value);
							}
						}
						foreach (OdtTransactionItem item in deletedItems)
						{
							IEntityDefinition entity = this.StarfishMetaModel.GetEntity(item.Obj.Type.ToString());
							record.AddEntityDelete(item.Obj.DurableId, entity);
						}
					}

					// With batch support, items are grouped and ordered per type and written type
					// by type. Otherwise each instance is ordered and written on its own.
					if (this.m_PuffinConnection.DataSourceServiceProvider.AllowBatchActualize)
					{
						ICollection<GroupedItems<string, OdtTransactionItem>> sortedCreated = null;
						ICollection<GroupedItems<string, OdtTransactionItem>> sortedUpdated = null;
						ICollection<GroupedItems<string, OdtTransactionItem>> sortedDeleted = null;
						// A false result with a null created or deleted collection means the
						// dependency graph had a cycle. The exception is caught below, and the
						// transaction is rolled back.
						if (!GraphBasedSortingAlgorithmForTypes.Sort(transactionState, this.StarfishMetaModel,
							this.Connection.DataSourceServiceProvider.SupportCascadeDelete, createdItems, updatedItems, deletedItems,
							out sortedCreated, out sortedUpdated, out sortedDeleted))
						{
							if (sortedCreated == null)
							{
								throw new Exception("Sorting created item fails. Cycle(s) detected.");
							}
							if (sortedDeleted == null)
							{
								throw new Exception("Sorting deleted item fails. Cycle(s) detected.");
							}
						}

						List<OdtTransactionItem> pendingItems = null;
						// Creates run first, then updates, then deletes, each in the order the
						// graph sort produced, so referenced rows exist before dependants are
						// inserted.
						if (sortedCreated != null && sortedCreated.Count > 0)
						{
							foreach (GroupedItems<string, OdtTransactionItem> group in sortedCreated)
							{
								this.Create(group.Type, group.Items, transactionState);
								if (!this.insertCount.ContainsKey(group.Type))
								{
									this.insertCount.Add(group.Type, 0);
								}
								this.insertCount[group.Type] = this.insertCount[group.Type] + group.Items.Count;
							}
						}
						if (sortedUpdated != null && sortedUpdated.Count > 0)
						{
							if (pendingItems == null)
							{
								pendingItems = new List<OdtTransactionItem>();
							}
							foreach (GroupedItems<string, OdtTransactionItem> group in sortedUpdated)
							{
								foreach (OdtTransactionItem item in group.Items)
								{
									// Objects already marked DataStoreDeleted, for example by an
									// earlier cascade in this transaction, are not updated or
									// deleted again.
									if ((item.Obj.State & DataObjectStates.DataStoreDeleted) != DataObjectStates.DataStoreDeleted)
									{
										pendingItems.Add(item);
									}
								}
								if (pendingItems.Count > 0)
								{
									this.Update(group.Type, pendingItems, transactionState);
									if (!this.updateCount.ContainsKey(group.Type))
									{
										this.updateCount.Add(group.Type, 0);
									}
									this.updateCount[group.Type] = this.updateCount[group.Type] + pendingItems.Count;
									// The pending list is reused for every group and cleared after
									// each one.
									pendingItems.Clear();
								}
							}
						}
						if (sortedDeleted != null && sortedDeleted.Count > 0)
						{
							if (pendingItems == null)
							{
								pendingItems = new List<OdtTransactionItem>();
							}
							foreach (GroupedItems<string, OdtTransactionItem> group in sortedDeleted)
							{
								foreach (OdtTransactionItem item in group.Items)
								{
									if ((item.Obj.State & DataObjectStates.DataStoreDeleted) != DataObjectStates.DataStoreDeleted)
									{
										pendingItems.Add(item);
									}
								}
								if (pendingItems.Count > 0)
								{
									this.Delete(group.Type, pendingItems, transactionState);
									// For SQL CE, association rows that reference the deleted
									// objects are removed from the table and the caches right
									// after each group.
									if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is SqlCeDataSourceServiceProvider)
									{
										this.DeleteAssocEntries(pendingItems);
									}
									if (!this.deleteCount.ContainsKey(group.Type))
									{
										this.deleteCount.Add(group.Type, 0);
									}
									this.deleteCount[group.Type] = this.deleteCount[group.Type] + pendingItems.Count;
									pendingItems.Clear();
								}
							}
						}
					}
					else
					{
						ICollection<OdtTransactionItem> sortedCreated = null;
						ICollection<OdtTransactionItem> sortedUpdated = null;
						ICollection<OdtTransactionItem> sortedDeleted = null;
						if (!GraphBasedSortingAlgorithmForInstances.Sort(transactionState, this.StarfishMetaModel,
							this.Connection.DataSourceServiceProvider.SupportCascadeDelete, createdItems, updatedItems, deletedItems,
							out sortedCreated, out sortedUpdated, out sortedDeleted))
						{
							if (sortedCreated == null)
							{
								throw new Exception("Sorting created item fails. Cycle(s) detected.");
							}
							if (sortedDeleted == null)
							{
								throw new Exception("Sorting deleted item fails. Cycle(s) detected.");
							}
						}
						if (sortedCreated != null && sortedCreated.Count > 0)
						{
							foreach (OdtTransactionItem item in sortedCreated)
							{
								DataObject dataObject = (DataObject)item.Obj;
								// Create throws on failure, so the state bits change only after
								// the row was written.
								this.Create(transactionState, dataObject, item.Fields, item);
								dataObject.SetState((dataObject.State | DataObjectStates.Created) & ~DataObjectStates.InitialCreatePending);
							}
						}
						if (sortedUpdated != null && sortedUpdated.Count > 0)
						{
							foreach (OdtTransactionItem item in sortedUpdated)
							{
								DataObject dataObject = (DataObject)item.Obj;
								if ((dataObject.State & DataObjectStates.DataStoreDeleted) != DataObjectStates.DataStoreDeleted)
								{
									this.Update(transactionState, dataObject, item.Fields, item);
									dataObject.SetState(dataObject.State & ~DataObjectStates.UpdatePending);
								}
							}
						}
						if (sortedDeleted != null && sortedDeleted.Count > 0)
						{
							List<OdtTransactionItem> deletedList = new List<OdtTransactionItem>();
							foreach (OdtTransactionItem item in sortedDeleted)
							{
								DataObject dataObject = (DataObject)item.Obj;
								if ((dataObject.State & DataObjectStates.DataStoreDeleted) != DataObjectStates.DataStoreDeleted)
								{
									deletedList.Add(item);
									this.Delete(transactionState, dataObject, item);
									// The object is marked DataStoreDeleted at once, so later
									// items and the stream loop skip it.
									dataObject.SetState((dataObject.State | DataObjectStates.DataStoreDeleted) & ~DataObjectStates.DeletePending);
								}
							}
							if (this.m_PuffinDataSource.DataAccessor.Connection.DataSourceServiceProvider is SqlCeDataSourceServiceProvider)
							{
								this.DeleteAssocEntries(deletedList);
							}
						}
					}
				}

				// Stream values are written after all row writes, and never for objects deleted in
				// this transaction.
				if (streamUpdates != null && streamUpdates.Count > 0)
				{
					foreach (KeyValuePair<IDictionaryObjectEx, IDictionary<string, Stream>> streamUpdate in streamUpdates)
					{
						DataObject dataObject = streamUpdate.Key as DataObject;
						if (dataObject != null && (dataObject.State & DataObjectStates.DataStoreDeleted) != DataObjectStates.DataStoreDeleted)
						{
							foreach (KeyValuePair<string, Stream> fieldStream in streamUpdate.Value)
							{
								// Each supplied stream is disposed here whether or not it is
								// written, so callers must not reuse it.
								using (fieldStream.Value)
								{
									if (fieldStream.Value != null)
									{
										using (AbstractBulkStream bulkStream = this.Connection.DataSourceServiceProvider.GetBulkStream(
											dataObject.DurableId, fieldStream.Key, ApplicationBulkDataType.BINARY, ApplicationBulkDataType.BINARY))
										{
											// The stream is rewound before copying, so it must be
											// seekable; it is copied in 10240-byte chunks.
											fieldStream.Value.Seek(0, SeekOrigin.Begin);
											byte[] buffer = new byte[10240];
											int read = fieldStream.Value.Read(buffer, 0, buffer.Length);
											while (read > 0)
											{
												bulkStream.Write(buffer, 0, read);
												read = fieldStream.Value.Read(buffer, 0, buffer.Length);
											}
										}
									}
								}
							}
						}
					}
				}

				// Errors collected during the writes, such as missing mandatory attributes, cause
				// a rollback; the base RollbackTransaction then throws OdtTransactionException.
				if (transactionState.Errors.Count > 0)
				{
					this.RollbackTransaction(transactionState);
				}
				else if (shouldCommitTransaction)
				{
					this.CommitTransaction(transactionState);
				}
			}
			catch (Exception)
			{
				// Any exception rolls the connection back and is rethrown with its original stack.
				this.m_PuffinConnection.Rollback(transactionState.Transaction.Context);
				throw;
			}
		}

		/// <summary>
		/// Removes the association entries referencing the deleted items from the database and the caches.
		/// </summary>
		/// <param name="sortedDeletedItems">The deleted items</param>
		private void DeleteAssocEntries(ICollection<OdtTransactionItem> sortedDeletedItems)
		{
			IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();
			HashSet<int> deletedIds = new HashSet<int>();
			foreach (OdtTransactionItem item in sortedDeletedItems)
			{
				// Only non-association objects contribute ids; deleting an Assoc_ object removes
				// no further association rows.
				if (!item.Obj.Type.Equals(AssocType))
				{
					int id;
					// GetInt returning int.MinValue is treated as "no Id".
					if ((id = item.Obj.GetInt("Id")) != int.MinValue)
					{
						deletedIds.Add(id);
					}
				}
			}
			if (deletedIds.Count > 0)
			{
				IEntityDefinition assocEntity = this.StarfishMetaModel.GetEntity("Assoc_");
				using (ConnectionWrapper connWrap = this.m_PuffinConnection.GetConnection())
				{
					using (DbCommand cmd = connWrap.CreateCommand(assocEntity.TableName))
					{
						dbService.SetCommandType(cmd, CommandType.TableDirect);
						dbService.SetIndexName(cmd, "Assoc_PK");
						// Only the first key value is filled in later; the remaining seek values
						// stay DBNull.
						object[] seekValues = new object[assocEntity.PrimaryKey.Attributes.Length];
						for (int i = 0; i < seekValues.Length; i++)
						{
							seekValues[i] = DBNull.Value;
						}
						using (IResultSet resultSet = dbService.ExecuteResultSet(cmd, ResultSetTypes.ForKeyNavigation))
						{
							// DeleteRows is tried first. When it returns false, rows are removed
							// one by one through index seeks.
							if (!resultSet.DeleteRows(deletedIds, "Entity_Id"))
							{
								int ordinal = resultSet.GetOrdinal("Entity_Id");
								foreach (int id in deletedIds)
								{
									seekValues[0] = id;
									// The seek goes past (id, NULL, ...) on Assoc_PK and reads
									// forward while Entity_Id equals id. This relies on all rows
									// of one Entity_Id being adjacent in that index.
									if (resultSet.Seek(DbSeekTypes.GT, seekValues))
									{
										while (resultSet.Read() && resultSet.GetInt32(ordinal) == id)
										{
											resultSet.Delete();
										}
									}
								}
							}
						}
					}
				}

				using (ConnectionWrapper connWrap = this.m_PuffinConnection.GetConnection())
				{
					using (DbCommand cmd = connWrap.CreateCommand(assocEntity.TableName))
					{
						dbService.SetCommandType(cmd, CommandType.TableDirect);
						// The second pass removes rows whose Property_Id references a deleted id,
						// using the Assoc_IX index with an exact seek.
						dbService.SetIndexName(cmd, "Assoc_IX");
						object[] seekValues = new object[1];
						using (IResultSet resultSet = dbService.ExecuteResultSet(cmd, ResultSetTypes.ForKeyNavigation))
						{
							if (!resultSet.DeleteRows(deletedIds, "Property_Id"))
							{
								int ordinal = resultSet.GetOrdinal("Property_Id");
								foreach (int id in deletedIds)
								{
									seekValues[0] = id;
									if (resultSet.Seek(DbSeekTypes.EQ, seekValues))
									{
										while (resultSet.Read() && resultSet.GetInt32(ordinal) == id)
										{
											resultSet.Delete();
										}
									}
								}
							}
						}
					}
				}

				IDataModelType assocType = new StringDataModelType("Assoc_");
				IDataCache cache = this.m_CacheApi.GetTransactionCache();
				// Every cache from the transaction cache up through its parents is cleaned, so no
				// layer keeps an association to a deleted object.
				while (cache != null)
				{
					List<DurableId> removedIds = new List<DurableId>();
					IDataTable table = cache.GetDataTable(assocType);
					if (table != null)
					{
						foreach (IDictionaryObjectEx assocObj in table.Values)
						{
							if (assocObj.IsGood)
							{
								int entityId = assocObj.GetInt("Entity_Id");
								int propertyId = assocObj.GetInt("Property_Id");
								if (deletedIds.Contains(entityId) || deletedIds.Contains(propertyId))
								{
									removedIds.Add(assocObj.DurableId);
								}
							}
						}
						// Removal is deferred until after the enumeration, so the table is not
						// changed while its values are being read.
						removedIds.ForEach(delegate(DurableId id) { cache.Remove(id); });
					}
					cache = cache.ParentCache;
				}
			}
		}

		/// <summary>
		/// Rolls back the transaction and reports its errors.
		/// </summary>
		/// <param name="transactionState">The transaction state</param>
		protected virtual void RollbackTransaction(OdtTransactionState transactionState)
		{
			// This implementation always throws after rolling back, carrying the collected errors.
			this.m_PuffinConnection.Rollback(transactionState.Transaction.Context);
			throw new OdtTransactionException(ResourceHelper.Exception_TransactionCommitError, transactionState.Errors);
		}

		/// <summary>
		/// Commits the transaction.
		/// </summary>
		/// <param name="transactionState">The transaction state</param>
		protected virtual void CommitTransaction(OdtTransactionState transactionState)
		{
			this.m_PuffinConnection.Commit(transactionState.Transaction.Context);
		}
		#endregion

		#region CacheUpdateObject
		/// <summary>
		/// Forms the command for the given select query and applies the command timeout.
		/// </summary>
		/// <param name="selQuery">The select query</param>
		/// <param name="pmVals">Parameter values of the query</param>
		/// <returns>The wrapped command</returns>
		private QueryWrapper GetCommand(ISelectQuery selQuery, params IValueOperand[] pmVals)
		{
			QueryWrapper wrapper = QueryBuilder.FormStructuredQuery(selQuery, this.Connection, pmVals);
			IDbCommand command = wrapper.Command;
			// The connection's command timeout is applied to every SELECT built here.
			if (command != null && this.Connection != null)
			{
				this.Connection.SetCommandObjectTimeout(command);
			}
			return wrapper;
		}

		/// <summary>
		/// Gets the simple table references used by the given query.
		/// </summary>
		/// <param name="query">The select query</param>
		/// <returns>The simple table references</returns>
		private IList<ISimpleTableReference> GetSimpleTableReferences(ISelectQuery query)
		{
			if (query.TableReference == null)
			{
				// Each entity becomes one simple reference, in declaration order.
				return Array.ConvertAll<IEntityDefinition, ISimpleTableReference>(query.EntityDefinitions,
					delegate(IEntityDefinition ed) { return this.QueryFactory.CreateSimpleTableReference(ed); });
			}
			return this.GetSimpleTableReferences(query.TableReference, new List<ISimpleTableReference>());
		}

		/// <summary>
		/// Collects the simple table references of the given table reference.
		/// </summary>
		/// <param name="tableReference">The table reference</param>
		/// <param name="simpleTableReferences">The list receiving the simple table references</param>
		/// <returns>The filled list</returns>
		private IList<ISimpleTableReference> GetSimpleTableReferences(ITableReference tableReference,
			List<ISimpleTableReference> simpleTableReferences)
		{
			if (tableReference == null)
			{
				return simpleTableReferences;
			}
			if (tableReference is ISimpleTableReference)
			{
				simpleTableReferences.Add((ISimpleTableReference)tableReference);
				return simpleTableReferences;
			}
			if (tableReference is IConstrainedTableReference)
			{
				simpleTableReferences.Add(((IConstrainedTableReference)tableReference).TableReference);
				return simpleTableReferences;
			}
			if (tableReference is IChildTableReference)
			{
				simpleTableReferences.Add((tableReference as IChildTableReference).MainTableReference);
				return simpleTableReferences;
			}
			// Any other reference kind must be a joined one, or this cast throws.
			IJoinedTableReference joinedTable = (IJoinedTableReference)tableReference;
			if (joinedTable.Left == null && joinedTable.Right == null)
			{
				foreach (ISimpleTableReference simpleTable in joinedTable.SimpleTableReferences)
				{
					simpleTableReferences.Add(simpleTable);
				}
			}
			else
			{
				// Left references come before right ones, so the first entry is the leftmost
				// table.
				IList<ISimpleTableReference> left = this.GetSimpleTableReferences(joinedTable.Left, new List<ISimpleTableReference>());
				IList<ISimpleTableReference> right = this.GetSimpleTableReferences(joinedTable.Right, new List<ISimpleTableReference>());
				simpleTableReferences.AddRange(left);
				simpleTableReferences.AddRange(right);
			}
			return simpleTableReferences;
		}

		/// <summary>
		/// Executes the given select query and updates the cached dictionary objects from its rows.
		/// </summary>
		/// <param name="selQuery">The select query</param>
		/// <param name="pmVals">Parameter values of the query</param>
		/// <param name="originalQueryPurpose">The purpose of the query the select query was built for</param>
		/// <returns>The dictionary objects read</returns>
		private IList<IDictionaryObjectEx> CacheUpdateObject(ISelectQuery selQuery, IValueOperand[] pmVals,
			StructuredQueryType originalQueryPurpose)
		{
			// Select-all queries are rewritten to an explicit column list first, because object
			// ids and field updates are matched by attribute operand.
			if (selQuery.AttributeExpression.AllAttributes)
			{
				selQuery = this.RewriteSelectAllQuery(selQuery, pmVals);
			}
			IList<ISimpleTableReference> simpleTableRefs = this.GetSimpleTableReferences(selQuery);
			// Without a table reference, the query must name exactly one entity; entity lists are
			// not joined here.
			if (selQuery.TableReference == null && simpleTableRefs.Count != 1)
			{
				throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
			}
			using (QueryWrapper wrapper = this.GetCommand(selQuery, pmVals))
			{
				IDbCommand command = wrapper.Command;
				// The select counter is incremented before the direct path is tried, so reads
				// answered from the table directly are counted too.
				if (EnablePerformanceCounter)
				{
					GetPerformanceCounter(PerformanceCounterInstance.SelectQueryCounter).Increment();
				}
				IList<IDictionaryObjectEx> directResult;
				// The direct table read is tried first, and the SQL reader below runs only when it
				// declines. It declines for anything other than a SELECT on one table whose
				// condition is a conjunction of simple matches.
				if (this.TryCacheUpdateObjectDirect(command, selQuery, pmVals, originalQueryPurpose, simpleTableRefs, out directResult))
				{
					return directResult;
				}
				using (this.Connection.GetConnection(command))
				{
					using (new DurationLogger())
					{
						try
						{
							using (IDataReader dr = command.ExecuteReader())
							{
								List<IDictionaryObjectEx> retObjs = new List<IDictionaryObjectEx>();
								IOperand[] operands = selQuery.AttributeExpression.SelectedOperands;
								DataRecordDIVL divl = new DataRecordDIVL(dr, operands, this.Connection.DataSourceServiceProvider);
								IDataCache rootCache = this.m_CacheApi.GetRootCache();
								while (dr.Read())
								{
									List<DurableId> droids = new List<DurableId>(simpleTableRefs.Count);
									Dictionary<ISimpleTableReference, IDictionaryObjectEx> rowObjs =
										new Dictionary<ISimpleTableReference, IDictionaryObjectEx>(droids.Count);
									foreach (ISimpleTableReference tableRef in simpleTableRefs)
									{
										// A null object id means the key column is missing from
										// the selection or is NULL, as for the empty side of an
										// outer join. No object is produced for that table in that
										// row.
										ObjectId objId = this.ExtractObjectId(tableRef, operands, divl);
										if (null != objId)
										{
											droids.Add(new DurableId(this.m_PuffinDataSource.Id, objId.ToString()));
										}
										else
										{
											droids.Add(null);
										}
									}
									for (int i = 0; i < simpleTableRefs.Count; i++)
									{
										ISimpleTableReference tableReference = simpleTableRefs[i];
										DurableId droid = droids[i];
										if (null != droid)
										{
											// Creation and refresh of cached objects of one type
											// are serialised on the root cache table of that type.
											lock (rootCache.GetDataTable(new StringDataModelType(ObjectId.TypeNameOf(droid))).SyncRoot)
											{
												IDictionaryObjectEx obj = null;
												if (this.m_CacheApi.GetRootCache().TryGetValue(droid, out obj))
												{
													// For a DELETE purpose, matching cached objects are
													// evicted from the transaction cache instead of
													// being refreshed.
													if (originalQueryPurpose == StructuredQueryType.DELETE)
													{
														this.DeleteDataObject(obj);
													}
													else
													{
														this.UpdateDataObject(obj, operands, divl, tableReference);
													}
												}
												else if (originalQueryPurpose != StructuredQueryType.DELETE
													&& !this.m_CacheApi.GetTransactionCache().ContainsKey(droid))
												{
													// A new root object is created only when the id is
													// in neither cache. If it is only in the transaction
													// cache, obj stays null and the pending
													// in-transaction state is kept.
													obj = this.m_CacheApi.GetRootCache().GetOrAdd(droid, delegate()
													{
														DataObject dataObject = new DataObject(this.m_CacheApi,
															new StringDataModelType(tableReference.QueryEntity.Name), droid);
														this.UpdateDataObject(dataObject, operands, divl, tableReference);
														return dataObject;
													});
												}
												rowObjs.Add(tableReference, obj);
											}
										}
									}
									// Join queries return one wrapper per row holding the object
									// of each table. Other queries return the object of the single
									// table.
									if (selQuery.TableReference != null && selQuery.TableReference is IJoinedTableReference)
									{
										JoinedDictionaryObject joinedObj = new JoinedDictionaryObject(
											new TableReferenceDataModelType(selQuery.TableReference), rowObjs);
										retObjs.Add(joinedObj);
									}
									else
									{
										retObjs.Add(rowObjs[simpleTableRefs[0]]);
									}
								}
								return retObjs;
							}
						}
						catch (DbException e)
						{
							throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(
								null, selQuery, pmVals, command, e.Message, e);
						}
					}
				}
			}
		}

        /// <summary>
        /// Update dictionary object given a structured query tree (which is well pre-determined set of data)
        /// by reading the table directly through a result set.
        /// </summary>
        /// <param name="cmd">Command object for the query.</param>
        /// <param name="selQuery">Query tree to get dictionary objects (usually the structured query returned by 
        /// <see cref="Toolkit.Query.QueryFormation.QueryBuilder.FormStructuredQuery"/>)</param>
        /// <param name="pmVals">An array of values to plug into the structured query tree</param>
        /// <param name="originalQueryPurpose">A flag used to inform cache updater what the purpose of the query that the structured query
        /// tree was built for (i.e. that was going to be used to get command and to get executed)</param>
        /// <param name="simpleTableReferences">A list of tables identified but the query (this list only contains tables
        /// specified in the query and does not contain the cascade deleted tables)</param>
        /// <param name="cacheUpdateObject"></param>
        /// <returns>Whether the method was able to perform direct update of cache or not.</returns>
        private bool TryCacheUpdateObjectDirect(IDbCommand cmd, ISelectQuery selQuery, IValueOperand[] pmVals,
                                    StructuredQueryType originalQueryPurpose,
                                    IList<ISimpleTableReference> simpleTableReferences,
                                    out IList<IDictionaryObjectEx> cacheUpdateObject)
        {
			cacheUpdateObject = null;

            // Only plain SELECT purposes qualify. UPDATE and DELETE purposes need
            // CacheUpdateObject's per-row refresh or eviction, which this path does not do.
            if (!originalQueryPurpose.Equals(StructuredQueryType.SELECT))
            {
                return false;
            }

            if (simpleTableReferences.Count != 1)
            {
                return false;
            }

            ISimpleTableReference fromTableReference = simpleTableReferences[0];
            IEntityDefinition entityDef = fromTableReference.QueryEntity;
            Dictionary<IAttributeDefinition, IDataValue> matchPairs = new Dictionary<IAttributeDefinition, IDataValue>();
            IDataValue primaryKeyValues;
            // The condition must be empty or an AND-tree of EQUAL_TO/IN predicates on simple data
            // types. Anything else, such as an OR, returns false, and the query then goes through
            // SQL.
            if (!ExtractPrimaryKeyMatch(selQuery.Conditional, pmVals, entityDef, matchPairs, out primaryKeyValues))
            {
                return false;
            }

            IDataCache rootCache = m_CacheApi.GetRootCache();
            // When the where clause gave a value for the single-column primary key, rows are found
            // by seeking on the key index. Otherwise the whole result set is scanned and filtered
            // in memory.
            bool useScroll = (primaryKeyValues != null);
            IDatabaseService dbService = ServiceDirectory.GetService<IDatabaseService>();

            List <IDictionaryObjectEx> retObjs = new List<IDictionaryObjectEx>();
            using (ConnectionWrapper connWrap = this.Connection.GetConnection())
            {
                using (DbCommand cmdDirect = connWrap.CreateCommand(entityDef.TableName))
                {
                    DbCommand cachedCmd = cmdDirect;
                    if (cachedCmd == null)
                    {
                        return false;
                    }

                    // Without a key value, the result set is opened for scrolling with the
                    // original command text. With a key value, it is opened for seeking on the
                    // table itself.
                    IResultSet GetResultSet()
                    {
                        if (!useScroll)
                        {
                            return dbService.ExecuteResultSetForScroll(cachedCmd, 
                                ResultSetTypes.ReadOnly, cmd.CommandText);
                        }
                        return dbService.ExecuteResultSetForSeek(cachedCmd, 
                            ResultSetTypes.ReadOnly, entityDef.TableName);
                    }

                    if (useScroll)
                    {
                        cachedCmd.CommandText = cmd.CommandText;
                    }
                    dbService.CopyParameters(cmd, cachedCmd);
                    dbService.SetCommandType(cachedCmd, CommandType.TableDirect);
                    if (primaryKeyValues != null)
                    {
                        // The key index is looked up by the naming rule "<TableName>_PK"; for a
                        // table named T this is "T_PK".
                        dbService.SetIndexName(cachedCmd, entityDef.TableName + "_PK");
                    }

                    using (IResultSet resultSet = GetResultSet())
                    {
                        // The union adds the filter columns and the key columns to the selected
                        // ones without duplicates. The in-memory match and the object id can then
                        // always be computed from what was read.
                        IAttributeDefinition[] allAttributeDefinitions = selQuery.AttributeExpression.SelectedOperands.OfType<IAttributeOperand>()
                                                                                                            .Select(x => x.AttributeDefinition)
                                                                                                            .Union(matchPairs.Keys)
                                                                                                            .Union(entityDef.PrimaryKey.Attributes).ToArray();
                        int[] attrOrdinals = new int[allAttributeDefinitions.Length];
                        object[] attrValues = new object[allAttributeDefinitions.Length];
                        int[] keyIndices = new int[entityDef.PrimaryKey.Attributes.Length];
                        Dictionary<int, IDataValue> simpleMatchValues = new Dictionary<int, IDataValue>();
                        for (int i = 0; i < allAttributeDefinitions.Length; i++)
                        {
                            attrOrdinals[i] = resultSet.GetOrdinal(allAttributeDefinitions[i].Name);
                            
                            IDataValue val;
                            if (matchPairs.TryGetValue(allAttributeDefinitions[i], out val))
                            {
                                simpleMatchValues.Add(attrOrdinals[i], val);
                            }
                        }
                        for (int i = 0; i < entityDef.PrimaryKey.Attributes.Length; i++)
                        {
                            // keyIndices holds the position of each key attribute inside
                            // allAttributeDefinitions, in primary key order. For example,
                            // selecting (Name, Id) with key Id gives keyIndices = {1}.
                            keyIndices[i] = Array.IndexOf(allAttributeDefinitions, entityDef.PrimaryKey.Attributes[i]);
                        }

                        IDataCache cache = m_CacheApi.GetTransactionCache();
                        StringDataModelType dataModelType
                            = new StringDataModelType(simpleTableReferences[0].QueryEntity.Name);
                        // This is the same per-type lock on the root cache table that
                        // CacheUpdateObject takes, so both paths serialise creating cached objects
                        // of one type.
                        lock (rootCache.GetDataTable(dataModelType).SyncRoot)
                        {

                            // seek with primary keys of (IN condition value parameter)
                            if (primaryKeyValues != null)
                            {
                                IEnumerable<int> keys;
                                // A single key value is read as an int, and an IN list as an int
                                // array. For example, Id IN (3, 5) gives two seeks, each followed
                                // by the non-key filters.
                                if (primaryKeyValues.Datatype() != QueryDataTypes.INTEGER_ARRAY)
                                {
                                    keys = Enumerable.Repeat<int>(primaryKeyValues.Int, 1);
                                }
                                else
                                {
                                    int[] objArrayPK = (int[])primaryKeyValues.Object;
                                    keys = objArrayPK;
                                }
                                foreach ( int objKey in keys )
                                {
                                    // Seek positions on the key, and Read moves onto that row. The
                                    // remaining simple matches must still agree before the row is
                                    // cached.
                                    if (resultSet.Seek(DbSeekTypes.EQ, new object[] { objKey }) &&
                                        resultSet.Read() &&
                                        ApplySimpleMatch(resultSet, simpleMatchValues))
                                    {
                                        CacheUpdateObject(
                                            resultSet, rootCache, cache, dataModelType, entityDef,
                                            allAttributeDefinitions, attrOrdinals, keyIndices, 
                                            attrValues, retObjs);
                                    }
                                }
                            }
                                
                            // normal scan
                            else
                            {
                                // ReadFirst positions on and consumes the first row, so that row
                                // is handled before the loop reads the rest.
                                if (resultSet.ReadFirst())
                                {
                                   if (ApplySimpleMatch(resultSet, simpleMatchValues))
                                   {
                                        CacheUpdateObject(
                                            resultSet, rootCache, cache, dataModelType, entityDef,
                                            allAttributeDefinitions, attrOrdinals, keyIndices, 
                                            attrValues, retObjs);
                                   }

                                    while (resultSet.Read())
                                    {
                                        if (ApplySimpleMatch(resultSet, simpleMatchValues))
                                        {
                                            CacheUpdateObject(
                                                resultSet, rootCache, cache, dataModelType, entityDef,
                                                allAttributeDefinitions, attrOrdinals, keyIndices, 
                                                attrValues, retObjs);
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // This returns true even when no row matched. The caller then receives an empty list
            // and does not fall back to SQL.
            cacheUpdateObject = retObjs;
            return true;
        }

        private static bool ExtractPrimaryKeyMatch(IConditional cond, IValueOperand[] pmVals, IEntityDefinition entityDef,
            Dictionary<IAttributeDefinition, IDataValue> matchPairs, out IDataValue primaryKeyValues)
        {
            // A null condition counts as a match with no filters, so the whole table is scanned.
            primaryKeyValues = null;

            if (cond != null)
            {
                IBinaryPredicate binPred = cond as IBinaryPredicate;
                if (binPred != null)
                {
                    if (IsSimpleMatchConditional(binPred, pmVals))
                    {
                        // A predicate on the single primary key column is kept as the seek value
                        // rather than as a match pair. Multi-column keys always go to matchPairs.
                        if (IsPrimaryKeyMatchConditional(binPred, entityDef))
                        {
                            primaryKeyValues = ExtractDataValue(binPred, pmVals);
                        }
                        else
                        {
                            IAttributeDefinition att = ((IAttributeOperand)binPred.Operand).AttributeDefinition;
                            matchPairs[att] = ExtractDataValue(binPred, pmVals);
                        }
                        return true;
                    }
                }
                else
                {
                    IBinaryConditional binCond = cond as IBinaryConditional;
                    IDataValue primaryKeyMatch;
                    IDataValue primaryKeyMatch2;
                    // Only AND can be split into independent matches. Any other logical operator
                    // makes the whole condition unsuitable for the direct path.
                    if (binCond != null
                        && binCond.LogicalOperator == LogicalOperator.AND
                        && ExtractPrimaryKeyMatch(binCond.Conditional, pmVals, entityDef, matchPairs, out primaryKeyMatch)
                        && ExtractPrimaryKeyMatch(binCond.SecondConditional, pmVals, entityDef, matchPairs, out primaryKeyMatch2))
                    {
                        // If both sides carry a primary key value, the left one is used for
                        // seeking. The right one is not kept as a filter.
                        if (primaryKeyMatch != null)
                        {
                            primaryKeyValues = primaryKeyMatch;
                        }
                        else if (primaryKeyMatch2 != null)
                        {
                            primaryKeyValues = primaryKeyMatch2;
                        }
                        return true;
                    }
                }
                return false;
            }

            return true;
        }

        private static bool IsPrimaryKeyMatchConditional(IBinaryPredicate cond, IEntityDefinition entityDef)
        {
            return (entityDef.PrimaryKey.Attributes.Length == 1
                    && cond != null
                    && cond.Operand is IAttributeOperand
                    && ((IAttributeOperand)cond.Operand).AttributeDefinition.Name.Equals(entityDef.PrimaryKey.Attributes[0].Name));
        }
        private static bool IsSimpleMatchConditional(IBinaryPredicate cond, IValueOperand[] pmVals)
        {
            // Only equality or IN against a parameter or literal whose type is in
            // SimpleMatchDataTypes can be checked by CompareDataValue.
            if (cond != null
                && (cond.Operator == PredicateOperator.EQUAL_TO || cond.Operator == PredicateOperator.IN))
            {
                IDataValue dataValue = ExtractDataValue(cond, pmVals);
                if (dataValue != null && SimpleMatchDataTypes.Contains(dataValue.Datatype()))
                {
                    return true;
                }
            }
            return false;
        }

        private static IDataValue ExtractDataValue(IBinaryPredicate primaryKeyCond, IValueOperand[] pmVals)
        {
            IDataValue primaryKeyValues = null;
            // The second operand is either a parameter looked up by position in pmVals or a
            // literal. Any other operand kind yields null, and the predicate is then not a simple
            // match.
            if (primaryKeyCond.SecondOperand is IParameterOperand)
            {
                primaryKeyValues = pmVals[((IParameterOperand)primaryKeyCond.SecondOperand).Position].Value;
            }
            else if (primaryKeyCond.SecondOperand is IValueOperand)
            {
                primaryKeyValues = ((IValueOperand)primaryKeyCond.SecondOperand).Value;
            }

            return primaryKeyValues;
        }

        private static bool ApplySimpleMatch(IResultSet resultSet, Dictionary<int, IDataValue> matchPairs)
        {
            // The row is accepted only when every match value agrees. An empty match set accepts
            // every row.
            bool skipRow = true;
            foreach (KeyValuePair<int, IDataValue> kvp in matchPairs)
            {
                if (!CompareDataValue(resultSet, kvp.Key, kvp.Value))
                {
                    skipRow = false;
                }
            }

            return skipRow;
        }

        private static bool CompareDataValue(IResultSet resultSet, int ordinal, IDataValue targetValue)
        {
            // A NULL column never matches, not even against a NULL-free IN list.
            if (!resultSet.IsDBNull(ordinal))
            {
                QueryDataTypes type = targetValue.Datatype();
                if (type == QueryDataTypes.INTEGER)
                {
                    return resultSet.GetInt32(ordinal) == targetValue.Int;
                }
                else if (type == QueryDataTypes.INTEGER_ARRAY)
                {
                    return Array.IndexOf((int[])targetValue.Object, resultSet.GetInt32(ordinal)) >= 0;
                }
                else if (type == QueryDataTypes.STRING_ARRAY)
                {
                    return Array.IndexOf((string[])targetValue.Object, resultSet.GetString(ordinal)) >= 0;
                }
                else
                {
                    // Other simple types are compared as strings with string.Equals, which is
                    // ordinal and case-sensitive.
                    return resultSet.GetString(ordinal).Equals(targetValue.String);
                }
            }
            else
            {
                return false;
            }
        }

        private void CacheUpdateObject(IResultSet resultSet, IDataCache rootCache, IDataCache transactionCache,
            StringDataModelType dataModelType, IEntityDefinition entityDef, IAttributeDefinition[] attrDefs,
            int[] attrOrdinals, int[] keyIndices, object[]attrValues, List <IDictionaryObjectEx> updatedObjs)
        {
            // attrValues is a buffer shared across rows; it is refilled for each row before any
            // value is used.
            for (int i = 0; i < attrOrdinals.Length; i++)
            {
                attrValues[i] = resultSet.GetValue(attrOrdinals[i]);
            }

            string[] pairs = new string[keyIndices.Length * 2];
            for (int j = 0; j < keyIndices.Length; j++)
            {
                int kpIdx = j * 2;
                pairs[kpIdx] = entityDef.PrimaryKey.Attributes[j].Name;
                // Key values become text for the object id; an Id of 7 gives the pairs {"Id",
                // "7"}.
                pairs[kpIdx + 1] = (attrValues[keyIndices[j]].ToString());
            }

            DurableId droid =
                new DurableId(m_PuffinDataSource.Id, new ObjectId(entityDef.Name, pairs).ToString());
            IDictionaryObjectEx retObj = null;
            bool newRoot = false;
            // An object that exists only in the transaction cache is left untouched. retObj then
            // stays null, and the row adds nothing to the result.
            if (!(rootCache.TryGetValue(droid, out retObj) 
 					|| transactionCache.ContainsKey(droid)))
            {
                retObj = new DataObject(m_CacheApi, dataModelType, droid,
                    Enumerable.Empty<KeyValuePair<string, object>>(), false);
                newRoot = true;
            }

            if (retObj != null)
            {
                for (int j = 0; j < attrDefs.Length; j++)
                {
                    SetCachedValueForField(retObj, attrDefs[j].Name, attrValues[j]);
                }
                if (newRoot)
                {
                    // The new object is added to the root cache only after all its fields are set.
                    rootCache.Add(droid, retObj);
                }

                updatedObjs.Add(retObj);
            }
        }
        #endregion

        #region Read Single Object
        /// <summary>
        /// Makes the select query for the All column of the table edf.
        /// If it can determine a placeholder value pointing to an entity
        /// will it attempt to use it.
        /// </summary>
        /// <param name="selQuery">the query to update</param>
        /// <param name="pmVals">The values for the parametric values</param>
        /// <returns>The updated query</returns>
        private ISelectQuery RewriteSelectAllQuery(ISelectQuery selQuery, IValueOperand[] pmVals)
        {
            ISimpleTableReference allEntityTR = null;
            IJoinedTableReference joinedTable = selQuery.TableReference as IJoinedTableReference;
            IStructuredQueryFactory factory = this.QueryFactory;
            IAttributeExpression attrExpr = null;
            if (selQuery.EntityDefinitions != null)
            {
                // More than one entity, or a join, cannot be expanded to a column list and is
                // rejected.
                if (selQuery.EntityDefinitions.Length > 1)
                {
                    // we don't know what are we doing
                    throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
                }
                allEntityTR = factory.CreateSimpleTableReference(selQuery.EntityDefinitions[0]);
            }
            else
            {
                if (joinedTable != null)
                {
                    // really we don't know what are we doing with all join info
                    throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
                }
                allEntityTR = (ISimpleTableReference)selQuery.TableReference;
            }
            if (allEntityTR == null)
            {
                throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
            }
            IEntityDefinition entityDef;
            if (allEntityTR.QueryEntityParameter != null)
            {
                // The entity can come from a query parameter; a parameter at position 2 needs at
                // least 3 values.
                if (pmVals.Length <= allEntityTR.QueryEntityParameter.Position)
                {
                    throw new ArgumentException(ResourceHelper.Exception_InvalidQueryParameterValues(
                        allEntityTR.QueryEntityParameter.Position + 1, pmVals.Length), "pmVals");
                }
                entityDef = pmVals[allEntityTR.QueryEntityParameter.Position].Value.Object as IEntityDefinition;
                if (entityDef == null)
                {
                    throw new ArgumentException(ResourceHelper.UnsupportedSelectQuery, "selQuery");
                }
            }
            else
            {
                entityDef = allEntityTR.QueryEntity;
            }

            // The all-attributes flag is replaced by the filtered explicit list, and Distinct is
            // carried over.
            IOperand[] selectOps = Enumerable.Select(this.DataSource.FilterSelectAttributes(entityDef, entityDef.Attributes), 
                delegate(IAttributeDefinition x) { return factory.CreateAttributeOperand(x, allEntityTR); }).ToArray();
            attrExpr = factory.CreateAttributeExpression(false, selQuery.AttributeExpression.Distinct, selectOps);
            selQuery = factory.CreateSelectQuery(attrExpr, allEntityTR, selQuery.Conditional, selQuery.OrderSpecifications);
            return selQuery;
        }

        /// <summary>
        /// Given a entity used as a root and its key attributes and values, generate the object
        /// Id.
        /// </summary>
        /// <param name="entity">the root entity</param>
        /// <param name="attributes">Attributes representing key values</param>
        /// <param name="divl">Attribute values</param>
        /// <returns><see cref="ObjectId"/> for the instance of the root entity hold by<paramref name="entity"/>.</returns>
        protected ObjectId ExtractObjectId(IEntityDefinition entity,
                        IList<IAttributeDefinition> attributes, IDirectlyIndexableValueList divl)
        {
            // Pairs follow primary key order whatever the order of attributes; a missing key
            // attribute throws.
            IAttributeDefinition[] keyAtts = entity.PrimaryKey.Attributes;
            string[] objIdPairs = new string[keyAtts.Length * 2];
            for (int i = 0; i < keyAtts.Length; i++)
            {
                string att = keyAtts[i].Name;
                int j = 0;
                for (; j < attributes.Count; j++)
                {
                    IAttributeDefinition thisAtt = attributes[j];
                    // Attribute definitions are matched by reference.
                    if (thisAtt != null && thisAtt == keyAtts[i])
                    {
                        objIdPairs[i * 2] = att;
                        objIdPairs[i * 2 + 1] = divl.GetValue(j).ToString();
                        break;
                    }
                }
                if (j == attributes.Count)
                {
                    throw new DictionaryAccessorException(ResourceHelper.MissingPrimaryKeyColumn(att));
                }
            }
            return new ObjectId(entity.Name, objIdPairs);
        }
        /// <summary>
        /// Given a entity used as a root plus its attributes values, construct an object id.
        /// </summary>
        /// <param name="tableReference">the entity that is used as the root</param>
        /// <param name="attributes">the entity attributes (or attributes from a derived entity) referencing
        /// the key values of <paramref name="tableReference"/></param>
        /// <param name="divl">the value that are held by the <paramref name="attributes"/>.</param>
        /// <returns></returns>
        protected ObjectId ExtractObjectId(ISimpleTableReference tableReference, IList<IOperand> attributes, IDirectlyIndexableValueList divl)
        {
            IAttributeDefinition[] keyAtts = tableReference.QueryEntity.PrimaryKey.Attributes;
            string[] objIdPairs = new string[keyAtts.Length * 2];
            for (int i = 0; i < keyAtts.Length; i++)
            {
                string att = keyAtts[i].Name;
                int j = 0;
                for (; j < attributes.Count; j++)
                {
                    IAttributeOperand pm = attributes[j] as IAttributeOperand;
                    if (pm != null)
                    {
                        // The operand must belong to this table reference, so the same entity
                        // joined twice yields separate objects.
                        if (pm.AttributeDefinition !=null && pm.AttributeDefinition == keyAtts[i] && tableReference.Equals(pm.SimpleTableReference))
                        {
                            objIdPairs[i * 2] = att;
                            // A NULL key means this table has no object in this row, and null is
                            // returned instead of throwing.
                            if (divl.GetValue(j) == DBNull.Value)
                            {
                                return null;
                            }
                            objIdPairs[i * 2 + 1] = divl.GetValue(j).ToString();
                            break;
                        }
                    }
                }
                // A key attribute missing from the selection also returns null.
                if (j == attributes.Count)
                {
                    return null;
                }
            }
            return new ObjectId(tableReference.QueryEntity.Name, objIdPairs);
        }
        #endregion

        #region Update a set of attributes or attribute values on a data object
        /// <summary>
        /// Updates the data held by an dictionary object.
        /// </summary>
        /// <param name="dataObject">the dictionary object itself</param>
        /// <param name="attributes">the values to update. Each attribute belong to the data model type of <paramref name="dataObject"/>.
        /// Otherwise no changes happen.</param>
        /// <param name="divl">the data value holder. The mapping each value from the mapping between each attribute is index-wise 
        /// conformance.</param>
        /// <param name="entityDefinition">the target entity of the cached data</param>
        private void UpdateDataObject(DataObject dataObject, IList<IAttributeDefinition> attributes,
            IDirectlyIndexableValueList divl, IEntityDefinition entityDefinition)
        {
            for (int i = 0; i < attributes.Count; i++)
            {
                IAttributeDefinition attributeDefinition = attributes[i];
                // Only attributes of this entity are applied; the others are ignored.
                if (attributeDefinition!=null && attributeDefinition.Entity == entityDefinition)
                {
                    SetCachedValueForField(dataObject, attributeDefinition.Name, divl.GetValue(i));
                }
            }
            // After any refresh the object no longer counts as never fetched.
            dataObject.SetState(dataObject.State & ~DataObjectStates.Uncached);

            for (int i = 0; i < entityDefinition.Relationships.Length; i++)
            {
                IRelationship rel = entityDefinition.Relationships[i];
                IEntityDefinition childEntityDef = rel.TargetEntity;
                // For each non-associative relationship, a target object holding only its key
                // values is registered when all source key values are present.
                if (!rel.Associative)
                {
                    Dictionary<string, object> keysAndAttrs 
                        = new Dictionary<string, object>(childEntityDef.PrimaryKey.Attributes.Length);
                    string[] childObjIdPairs = new string[childEntityDef.PrimaryKey.Attributes.Length * 2];
                    int j = 0;
                    for (j = 0; j < rel.SourceEntityKey.Attributes.Length; j++)
                    {
                        IAttributeDefinition fromAtt = rel.SourceEntityKey.Attributes[j];
                        int idx = attributes.IndexOf(fromAtt);
                        // A source key column that was not selected, or is NULL, stops the loop,
                        // and no related object is registered.
                        if (idx < 0)
                        {
                            break;
                        }
                        object objVal = divl.GetValue(idx);
                        if (objVal == DBNull.Value)
                        {
                            break;
                        }
                        IAttributeDefinition toAtt = rel.TargetEntityKey.Attributes[j];
                        keysAndAttrs[toAtt.Name] = objVal;
                        childObjIdPairs[j * 2] = toAtt.Name;
                        childObjIdPairs[j * 2 + 1] = objVal.ToString();
                    }
                    // Source Owner_Id = 12 mapped to target Id gives the child pairs {"Id", "12"}.
                    if (j == rel.SourceEntityKey.Attributes.Length)
                    {
                        ObjectId childObjId = new ObjectId(childEntityDef.Name, childObjIdPairs);
                        DurableId childDroid
                            = new DurableId(this.m_PuffinDataSource.Id, childObjId.ToString());
                        StringDataModelType dataModelType = new StringDataModelType(childEntityDef.Name);
                        this.m_CacheApi.GetTransactionCache().Register(childDroid, delegate() { return new DataObject(
                            this.m_CacheApi, dataModelType, childDroid, keysAndAttrs, false); });
                    }
                        
                }
            }
        }
        /// <summary>
        /// Updates the data held by an dictionary object.
        /// </summary>
        /// <param name="dataObj">the dictionary object itself</param>
        /// <param name="attributes">the values to update. Each attribute belong to the data model type of <paramref name="dataObj"/>.
        /// Otherwise no changes happen.</param>
        /// <param name="divl">the data value holder. The mapping each value from the mapping between each attribute is index-wise 
        /// conformance.</param>
        /// <param name="tableReference">the table reference asserting the derived data model type of the <paramref name="dataObj"/>.</param>
        private void UpdateDataObject(IDictionaryObject dataObj, 
            IList<IOperand> attributes, IDirectlyIndexableValueList divl, ISimpleTableReference tableReference)
        {
            DataObject targetObj = dataObj as DataObject;
            if (targetObj == null)
            {
                return;
            }
            IEntityDefinition entityDefinition = tableReference.QueryEntity;
            for (int i = 0; i < attributes.Count; i++)
            {
                IAttributeOperand attributeOperand = attributes[i] as IAttributeOperand;
                if (attributeOperand != null)
                {
                    IAttributeDefinition attributeDefinition = attributeOperand.AttributeDefinition;
                    if (attributeDefinition!=null && attributeDefinition.Entity == entityDefinition 
                        && attributeOperand.SimpleTableReference.Equals(tableReference))
                    {
                        targetObj.RawSet(attributeDefinition.Name, divl.GetValue(i));
                    }
                }
            }
            targetObj.SetState(targetObj.State & ~DataObjectStates.Uncached);

            for (int i = 0; i < entityDefinition.Relationships.Length; i++)
            {
                IRelationship rel = entityDefinition.Relationships[i];
                IEntityDefinition childEntityDef = rel.TargetEntity;
                // An abstract target entity can be resolved to a concrete entity from the row.
                bool polymorphic = (childEntityDef.Modifier == EntityModifier.ABSTRACT);
                if (!rel.Associative)
                {
                    string[] childObjIdPairs = new string[childEntityDef.PrimaryKey.Attributes.Length * 2];
                    Dictionary<string, object> keysAndAttrs
                        = new Dictionary<string, object>(childEntityDef.PrimaryKey.Attributes.Length);
                    int j = 0;
                    for (j = 0; j < rel.SourceEntityKey.Attributes.Length; j++)
                    {
                        IAttributeDefinition fromAtt = rel.SourceEntityKey.Attributes[j];
                        int idx = -1;
                        for (int k = 0; k < attributes.Count; k++)
                        {
                            IAttributeOperand attOp = attributes[k] as IAttributeOperand;
                            if (attOp != null && 
                                attOp.SimpleTableReference.Equals(tableReference)
                                && attOp.AttributeDefinition == fromAtt)
                            {
                                idx = k;
                                break;
                            }
                        }
                        if (idx < 0)
                        {
                            break;
                        }
                        object objVal = divl.GetValue(idx);
                        if (objVal == DBNull.Value)
                        {
                            break;
                        }
                        // In general we always replace value since database overides value of object in memory.
                        // Any exception to this wise? Maybe when transaction is ongoing,with in-memory has some modification;
                        // collided with retrieved data. But this is quite unusual case
                        // and hard to detect anyway. This action warrants further review.
						if (j >= rel.TargetEntityKey.Attributes.Length && polymorphic && (fromAtt.DataType == QueryDataTypes.VARCHAR 
							|| fromAtt.DataType == QueryDataTypes.NVARCHAR))
						{
							
							//convert class id to real class entity for polymorphism
							//Only do for key attributes outside of relationship key.
							//eg: table1.id = table2.id where id is the class id.
							//
							//1.Consider class id only in type string 
							//2.class id should end with "_Tbl"
							if(fromAtt.Name.EndsWith("_Tbl"))
							childEntityDef = this.StarfishMetaModel.GetEntity((string)objVal);
							continue;
						}
                        // Source key columns beyond the target key length never enter the child
                        // key. For an abstract target, a string column among them ending in "_Tbl"
                        // names the concrete entity and replaces childEntityDef above.
                        if (j < rel.TargetEntityKey.Attributes.Length)
                        {
                            IAttributeDefinition toAtt = rel.TargetEntityKey.Attributes[j];
                            keysAndAttrs[toAtt.Name] = objVal;
                            childObjIdPairs[j * 2] = toAtt.Name;
                            childObjIdPairs[j * 2 + 1] = objVal.ToString();
                        }
                    }
                    
                    // No related object is registered when no child entity was resolved.
                    if (j == rel.SourceEntityKey.Attributes.Length && childEntityDef!=null)
                    {
                        ObjectId childObjId = new ObjectId(childEntityDef.Name, childObjIdPairs);
                        DurableId childDroid 
                            = new DurableId(this.m_PuffinDataSource.Id, childObjId.ToString());
						StringDataModelType dataModelType = new StringDataModelType(childEntityDef.Name);
                        this.m_CacheApi.GetTransactionCache().Register(childDroid,
							delegate() {
								return new DataObject(
									this.m_CacheApi, dataModelType, childDroid, keysAndAttrs, false);
							});
                    }
                    
                }
            }
        }

        /// <summary>
        /// set cached value for the specified property
        /// </summary>
        /// <param name="dataObj">data object</param>
        /// <param name="field">filed definition</param>
        /// <param name="value">value</param>
        protected virtual void SetCachedValueForField(IDictionaryObject dataObj, string field, object value)
        {
            dataObj.RawSet(field,value);
        }

		/// <summary>
		/// Removes the supplied dictionary object from the  cache. No external reference to it should exist on return.
		/// This is a non-permanent operation.
		/// </summary>
		/// <param name="dataObject">The object to remove. 
		/// The operation is a no-op if the object was not in the cache.</param>
		protected void DeleteDataObject(INuIdentifiable dataObject)
		{
			// The cache entry is removed only from the transaction cache; a null object throws.
			if (dataObject == null)
			{
				throw new ArgumentNullException( "dataObject");
			}
			this.m_CacheApi.GetTransactionCache().Remove(dataObject.DurableId);
		}
		#endregion

        #region Create Db connection parameters
        private DbParameter CreateProviderParameter()
        {
            // Without a factory on the connection, one is looked up from the provider's invariant
            // name.
            DbProviderFactory factory = this.Connection.ProviderFactory;

            if (factory == null)
            {
                ConnectionSpecification connSpec = this.Connection.ConnectionSpecification;
                DbProviderSpecification provider = connSpec.DbProviderSpec;
                factory = DbProviderFactories.GetFactory(provider.Invariant);
            }

            return factory.CreateParameter();

        }

        /// <summary>
        /// Creates a new parameter
        /// </summary>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        /// <param name="type">Type of the parameter</param>
         /// <param name="direction">Direction of the parameter</param>
        /// <param name="size">Size of the parameter</param>
        /// <param name="isStoredProc">Is it a stored procedure or a query</param>
        /// <returns>Database connection parameter</returns>
        public DbParameter CreateParameter(string parameterName, object value, DbType type,
            ParameterDirection direction, int size, bool isStoredProc)
        {
            DbParameter param = this.CreateProviderParameter();

            if (isStoredProc)
            {
				// Stored procedure parameters use the provider's naming, and query parameters use
				// the placeholder naming.
				param.ParameterName = this.Connection.DataSourceServiceProvider.GetStoredProcParameterName(parameterName);
            }
            else
            {
                param.ParameterName = ParameterBuilder.GetParameterName(parameterName, this.Connection);
            }
            param.Direction = direction;
            param.DbType = type;
            param.Size = size;

            param.Value = value;

            return param;
        }

        /// <summary>
        /// Creates a new parameter
        /// </summary>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="value">Value of the parameter</param>
        /// <param name="type">Type of the parameter</param>
        /// <param name="direction">Direction of the parameter</param>
        /// <param name="isStoredProc">Is it a stored procedure or a query</param>
        /// <returns>Database connection parameter</returns>
        public DbParameter CreateParameter(string parameterName, object value, 
            DbType type, ParameterDirection direction, bool isStoredProc)
        {

            DbParameter param = this.CreateProviderParameter();

            if (isStoredProc)
            {
				param.ParameterName = this.Connection.DataSourceServiceProvider.GetStoredProcParameterName(parameterName);
            }
            else
            {
                param.ParameterName = ParameterBuilder.GetParameterName(parameterName, this.Connection);
            }
            param.Direction = direction;
            param.DbType = type;
            param.Value = value;

            return param;
        }

        /// <summary>
        /// Creates a new parameter
        /// </summary>
        /// <param name="parameterName">Name of the parameter</param>
        /// <param name="type">Type of the parameter</param>
        /// <param name="direction">Direction of the parameter</param>
        /// <param name="size">Size of the parameter</param>
        /// <param name="isStoredProc">Is it a stored procedure or a query</param>
        /// <returns>Database connection parameter</returns>
        public DbParameter CreateParameter(string parameterName, DbType type, ParameterDirection direction,
            int size, bool isStoredProc)
        {
            // This overload leaves Value unset.
            DbParameter param = this.CreateProviderParameter();

            if (isStoredProc)
            {
				param.ParameterName = this.Connection.DataSourceServiceProvider.GetStoredProcParameterName(parameterName);
            }
            else
            {
                param.ParameterName = ParameterBuilder.GetParameterName(parameterName, this.Connection);
            }
            param.Direction = direction;
            param.DbType = type;
            param.Size = size;

            return param;
        }
        #endregion

        #region Locking
		/// <summary>
		/// Locks the given dictionary object.
		/// </summary>
		/// <param name="dataObject">The dictionary object to lock.</param>
		/// <param name="transaction">Data access transaction context</param>
		/// <returns></returns>
		internal bool LockDataObject(DataObject dataObject, INuTransaction transaction)
		{
			bool success = false;
			IEntityDefinition entity = StarfishMetaModel.GetEntity(dataObject.Type.ToString());
			IValueOperand[] pmVals ;
            // Make where clause.
			IConditional cond = this.GetConditional((StringDataModelType)dataObject.Type, dataObject.DurableId, 
				StructuredQueryType.SELECT, transaction as IStructuredDataAccessTransaction, out pmVals);
			IStructuredDataAccessTransaction dataAccessTransaction = transaction as IStructuredDataAccessTransaction;
			OpportunisticCacheFlags flags;
			// Opportunistically populate timestamps so we know if the object was updated.
			bool useTimestamps = false;
			// Timestamps are read only when the transaction asks to refresh a stale cache on lock.
			if ((dataAccessTransaction != null)
				&& ((dataAccessTransaction.Options.ConcurrencyOptions & ConcurrencyOptions.RefreshStaleCacheOnLock) != 0))
			{
				flags = OpportunisticCacheFlags.TimestampColumns;
				useTimestamps = true;
			}
			else
			{
				flags = OpportunisticCacheFlags.None;
			}

			// List of attributes to retrieve as filtered by query and plugins
			IDictionary<string, IAttributeOperand> attOps = this.AddAttributesToRetrieve(entity, new string[]{},
				flags);
			// Filter special attributes
			this.DataSource.FilterSelectAttributes(entity, attOps);
			IAttributeOperand[] attOpArray = new IAttributeOperand[attOps.Count];
			attOps.Values.CopyTo(attOpArray,0);

			//
			// Default lock is very quick (NoWait).
			//
			LockTypes lockType = LockTypes.RowLock | LockTypes.ExclusiveLock | LockTypes.NoWait;
			IStructuredDataAccessTransaction odbatrans = transaction as IStructuredDataAccessTransaction;
			if(odbatrans != null)
			{
				//
				// But we will accept a longer wait if specified.
				//
				if(odbatrans.Options.LockTimeout != null)
				{
					// Any positive timeout switches to a waiting lock; the timeout value itself is
					// not applied here.
					if(odbatrans.Options.LockTimeout.Value.TotalSeconds > 0)
					{
						lockType = LockTypes.RowLock | LockTypes.ExclusiveLock | LockTypes.WaitLock;
					}
				}
			}

			ISelectQuery selectQuery = this.QueryFactory.CreateSelectQuery(this.QueryFactory.CreateAttributeExpression(false,
				false, attOpArray), this.QueryFactory.CreateSimpleTableReference(entity,
                lockType), cond, null);
			
			using (QueryWrapper qws = this.GetCommand(selectQuery, pmVals))
			{
				IDbCommand sqlCommand = qws.Command;

				try
				{
					using (this.Connection.GetConnection(sqlCommand))
					{
						using (new DurationLogger())
						{
							using (IDataReader dr = sqlCommand.ExecuteReader())
							{
								if (dr != null)
								{
									// No row means the object was not found or not locked, and
									// false is returned.
									if (dr.Read())
									{
										// A stale cached copy is dropped; the base
										// CompareTimestamps always reports fresh.
										if (useTimestamps && !this.CompareTimestamps( dr, dataObject ) )
										{
											dataObject.Uncache();
										}
										success = true;
									}
								}
							
								if(EnablePerformanceCounter)
								{
									GetPerformanceCounter(PerformanceCounterInstance.SelectQueryCounter).Increment();
								}
							}
						}
					}
				}
				catch(DbException e)
				{
					TransactionErrorTypes errType = this.m_PuffinConnection.DataSourceServiceProvider.AnalyzeDBException(e);
					// Lock timeouts are swallowed, so the method returns false; every other
					// database error is wrapped and thrown.
					if((errType & TransactionErrorTypes.Timeout) == 0)
					{
						throw this.m_PuffinConnection.DataSourceServiceProvider.WrapException(null, selectQuery, pmVals, 
							sqlCommand, e.Message, e);
					}
				}
				finally
				{
					//
					// If I was asked to refresh, and the lock failed, remove the stale data object from the cache.
					//
					if(!success && useTimestamps)
					{
						dataObject.Uncache();
					}
				}
			}

			return success;
		}
		#endregion

		/// <summary>
		/// Compare the timestamps of a data object with one pulled from the database to determine if the cached verison is out of date.
		/// </summary>
		/// <param name="dr">Data reader row containing the datestamps from the database</param>
		/// <param name="dataObject">Data object representing a row in the databse</param>
		/// <returns>true if the cache is up-to-date and false if the cache is stale.</returns>
		protected virtual bool CompareTimestamps(IDataReader dr, DataObject dataObject)
		{
			// Returning true treats the cached copy as current.
			return true;
		}

		#region internal
		/// <summary>
		/// Refresh IDictionaryObjects vectors after a commit event.
		/// </summary>
		/// <param name="created">Created entity vectors.</param>
		/// <param name="updated">Modified entity vectors.</param>
		/// <param name="deleted">Deleted entity vectors.</param>
		protected internal virtual void RefreshDataObjects(IDictionary<DurableId, IDictionaryObjectEx> created, IDictionary<IDictionaryObjectEx,TransactedObjectValues> updated, IDictionary<DurableId, IDictionaryObjectEx> deleted)
		{
		}
		#endregion
	}

}
