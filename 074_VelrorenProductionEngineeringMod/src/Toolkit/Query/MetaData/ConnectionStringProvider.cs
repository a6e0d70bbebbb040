/*
 * Holds a connection string that is given to the constructor or assigned later. It also looks up
 * named connection strings in the local configuration's connectionStrings section, which it gets
 * through ConfigurationAccessor. The lookup is independent of the stored string: it neither reads
 * nor changes it.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
  using global::System.Configuration;
  using global::System.ComponentModel.Design;
  using global::System.Diagnostics.CodeAnalysis;

  [UsedByDog]
  [ExcludeFromCodeCoverage]
  public class ConnectionStringProvider: IConnectionStringProvider
  {
    /// <summary>
    /// The parameterless constructor sets this to string.Empty. The string constructor stores
    /// whatever it is given, null included.
    /// </summary>
    private string m_ConnectionString;

    #region IConnectionStringProvider Members

    public string ConnectionString
    {
      get
      {
        return m_ConnectionString;
      }
      set
      {
        m_ConnectionString = value;
      }
    }

    public ConnectionStringProvider()
    {
      m_ConnectionString = string.Empty;
    }

    public ConnectionStringProvider(string connectionString)
    {
      m_ConnectionString = connectionString;
    }

    /// <summary>
    /// The ConnectionStringSettingsCollection indexer returns null for a name that is not present.
    /// That case is turned into string.Empty, so callers cannot tell a missing entry from one
    /// configured as an empty string.
    /// </summary>
    public string GetConfiguredConnectionString(string connectionStringName)
    {
      var cfgSection = ConfigurationAccessor.GetService().GetLocalConnectionStringConfiguration();
      ConnectionStringsSection section = cfgSection;
      ConnectionStringSettingsCollection settings = section.ConnectionStrings;
      ConnectionStringSettings connectionStringSettings = settings[connectionStringName];
      if (connectionStringSettings != null)
      {
        return connectionStringSettings.ConnectionString;
      }
      return string.Empty;
    }

    #endregion
  }
}
