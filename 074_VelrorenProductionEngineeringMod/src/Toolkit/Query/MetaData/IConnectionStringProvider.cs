namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// users of the metaprovider specify the connectionstring parameter which used to retrieve connection strings from application config
    /// </summary>
    public interface IConnectionStringProvider
    {
        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// Gets the configured connection string.
        /// </summary>
        /// <param name="connectionStringName">Name of the connection string.</param>
        /// <returns></returns>
        string GetConfiguredConnectionString(string connectionStringName);
    }
}
