using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection.Provider
{
  /// <summary>
  /// Defines API for data base connection provider.
  /// </summary>
  public interface IOdtDbConnectionProvider
  {
    /// <summary>
    /// Gets the data base connection.
    /// </summary>
    /// <returns>Database connection.</returns>
    IDbConnection GetDbConnection();

    /// <summary>
    /// Gets the db provider factory.
    /// </summary>
    /// <returns>DbProviderFactory.</returns>
    DbProviderFactory GetDbProviderFactory();

    /// <summary>
    /// Gets the default provider spec.
    /// </summary>
    /// <returns>The DbProviderSpecification</returns>
    DbProviderSpecification GetDefaultProviderSpec();

    /// <summary>
    /// Sets the default provider spec.
    /// </summary>
    /// <param name="dps">The DbProviderSpecification to be set as default</param>
    void SetDefaultProviderSpec(DbProviderSpecification dps);

    /// <summary>
    /// Determines whether a DataProviderSpecification is compatible with the provider implementation.
    /// </summary>
    /// <param name="dps">The DataProviderSpecification to test.</param>
    /// <returns>True if dps is a compatible with the provider implementation.</returns>
    bool IsCompatibleProviderSpec(DbProviderSpecification dps);

    /// <summary>
    /// Gets all provider specifications compatible with the provider implementation.
    /// </summary>
    Collection<DbProviderSpecification> AllProviderSpecs { get; }
  }
}
