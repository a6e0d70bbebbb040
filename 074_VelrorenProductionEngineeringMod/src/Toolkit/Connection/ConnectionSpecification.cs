using System;
using System.Configuration;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.Provider;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
	/// <summary>
	/// The connection specification.
	/// </summary>
	public class ConnectionSpecification
	{
		#region | region data members |

		/// <summary>
		/// Set by every constructor path, but Equals compares it together with user name, password,
		/// schema, data source name and provider specification.
		/// </summary>
		private string m_ConnectionString;
		private string m_UserName;
		private string m_Password;
		private string m_DataSourceName;
		private string m_Schema = String.Empty;
		private DbProviderSpecification m_DbPS = null;
		private readonly int _hashCode;

		#endregion | region data members |

		#region | region construction |
		/// <summary>
		/// Creates a new ConnectionSpecification instance based on DataSource element with its name attribute set.
		/// </summary>
		/// <remarks>
		/// This is equivalent to invoking <see cref="ConnectionSpecification(DataStoreElement)"/> with the result of <see cref="DataStoreSection.GetDataStoreConfigurationElement()"/>
		/// </remarks>
		public ConnectionSpecification()
			: this(DataStoreSection.GetDataStoreConfigurationElement())
		{
			// The chained constructor has already run, so the configuration element is fetched a
			// second time here to fill the data source name and connection string.
			DataStoreElement dsElement = DataStoreSection.GetDataStoreConfigurationElement();
			m_DataSourceName = dsElement.Name;
			m_ConnectionString = dsElement.ConnectionStringSettings.ConnectionString;
		}

		/// <summary>
		/// Creates a new ConnectionSpecification instance based on the DataSource configuration section and the specified data source element.
		/// </summary>
		/// <param name="dataStoreConfigurationElement">The data source configuration element to use as the basis for the connection specification.</param>
		/// <exception cref="ArgumentNullException">[<c>dataStoreConfigurationElement</c> is null]</exception>
		public ConnectionSpecification(DataStoreElement dataStoreConfigurationElement) :
            this(dataStoreConfigurationElement != null ? dataStoreConfigurationElement.ConnectionStringSettings : null)
		{
			// The chained constructor has already thrown for a null element, because it received
			// null settings.
			if (dataStoreConfigurationElement == null)
			{
				throw new ArgumentNullException("dataStoreConfigurationElement");
			}

			// Schema and provider specification come only from the element and are applied after
			// the connection string is stored.
			this.Schema = dataStoreConfigurationElement.Schema;
			this.DbProviderSpec = new DbProviderSpecification(dataStoreConfigurationElement);
		}

		/// <summary>
		/// Creates a new ConnectionSpecification instance based on the specified connection string settings.
		/// </summary>
		/// <param name="connectionStringSettings">The connection string settings to use as the basis for the connection specification.</param>
		/// <exception cref="ArgumentNullException">[<c>connectionStringSettings</c> is null]</exception>
        public ConnectionSpecification(ConnectionStringSettings connectionStringSettings)
		{
			// Only the connection string is taken from the settings; user, password and data
			// source name stay null and schema stays empty.
			if (connectionStringSettings == null)
			{
                throw new ArgumentNullException("connectionStringSettings");
			}

			// Store the connection string and it's hashcode
			m_ConnectionString = connectionStringSettings.ConnectionString;
			// The hash is fixed once here from the connection string, which Equals also compares.
			_hashCode = m_ConnectionString != null ? m_ConnectionString.GetHashCode() : 0;
		}

		/// <summary>
		/// Creates a new instance of <c>ConnectionSpecification</c> class.
		/// </summary>
		/// <param name="dataSourceName">Name of the database</param>
		/// <param name="connectionString">Connection string used for connecting to the database.</param>
		/// <param name="invariant">The invariant for the connection provider.</param>
		public ConnectionSpecification(string dataSourceName, String connectionString, String invariant)
			: this(String.Empty, String.Empty, dataSourceName, connectionString)
		{
			// Initialize plug-in connection provider
			m_DbPS = new DbProviderSpecification(invariant, dataSourceName);
		}

		/// <summary>
		/// Creates a new instance of <c>ConnectionSpecification</c> class.
		/// </summary>
		/// <param name="user">Name of the user.</param>
		/// <param name="password">Password.</param>
		/// <param name="dataSourceName">Name of the database.</param>
		/// <param name="connectionString">Connection string used for connecting to the database.</param>
		public ConnectionSpecification(String user, String password, String dataSourceName, String connectionString)
			: this(user, password, String.Empty, dataSourceName, connectionString)
		{
		}

		/// <summary>
		///  Creates a new instance of <c>ConnectionSpecification</c> class.
		/// </summary>
		/// <param name="user">Name of the user.</param>
		/// <param name="password">Password.</param>
		/// <param name="schema">Schema name.</param>
		/// <param name="dataSourceName">Name of the database</param>
		/// <param name="connectionString">Connection string used for connecting to the database.</param>
		public ConnectionSpecification(String user, String password, String schema, String dataSourceName, String connectionString)
		{
			// Store all the other settings
			m_UserName = user;
			m_Password = password;
			m_Schema = schema;
			// User, password and schema are stored before this check, but the throw means no
			// instance is produced when the connection string is null.
			if (connectionString == null)
			{
				throw new ArgumentNullException("connectionString");
			}
			m_DataSourceName = dataSourceName;

			// Store the connection string and it's hashcode
			m_ConnectionString = connectionString;
			// Hash from the connection string, so instances that Equals reports as equal hash
			// the same.
			_hashCode = m_ConnectionString.GetHashCode();
		}
		#endregion | region construction |

		#region | region properties |

		/// <summary>
		/// Gets the connection string.
		/// </summary>
		public String ConnectionString
		{
			get { return m_ConnectionString; }
		}

		/// <summary>
		/// Get the schema
		/// </summary>
		public string Schema
		{
			get { return m_Schema; }
			// Internal setter lets the element-based constructor apply the configured schema after
			// chaining.
			internal set { m_Schema = value; }
		}

		/// <summary>
		/// Gets the DB provider specification.
		/// </summary>
		public DbProviderSpecification DbProviderSpec
		{
			get { return m_DbPS; }
			internal set { m_DbPS = value; }
		}

		#endregion | region properties |

		#region | region methods  |
		/// <summary>
		/// Determines whether the specified <see cref="ConnectionSpecification"/> object is equal to the current <see cref="ConnectionSpecification"/> object.
		/// </summary>
		/// <param name="obj"><see cref="ConnectionSpecification"/> to compare with.</param>
		/// <returns>True if the specified <see cref="ConnectionSpecification"/> is equal to the current <see cref="ConnectionSpecification"/>. Otherwise, false.</returns>
		public override bool Equals(Object obj)
		{
			// Any non-ConnectionSpecification argument, including null, compares unequal.
			ConnectionSpecification connSpec = obj as ConnectionSpecification;

			// as returns null if obj was not the expected type
			if (connSpec == null )
			{
				// was not ConnectionSpecification so inequality
				return false;
			}

			// compare all the details
			if (m_UserName == connSpec.m_UserName &&
				m_Password == connSpec.m_Password &&
				m_Schema == connSpec.m_Schema &&
				m_DataSourceName == connSpec.m_DataSourceName &&
				m_ConnectionString == connSpec.m_ConnectionString &&
				Object.Equals(m_DbPS, connSpec.m_DbPS))
			{
				// Strings are compared by value with ordinal equality; the provider specification
				// is compared through its own Equals, and two null specifications count as equal.
				return true;
			}

			// something did not match 
			return false;
		}

		/// <summary>
		/// Serves as a hash function for <c>ConnectionSpecification</c> type.
		/// </summary>
		/// <returns>A hash code for the current <c>ConnectionSpecification</c>.</returns>
		public override int GetHashCode()
		{
			return _hashCode;
		}
		#endregion | region methods  |
	}
}
