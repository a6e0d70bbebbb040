namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection
{
    using global::System;
    using DataObjectManagement.Config;

    /// <summary>
    /// Names the ADO.NET provider (its invariant name) that a data store connects through.
    /// </summary>
    public sealed class DbProviderSpecification : IEquatable<DbProviderSpecification>
    {
        public DbProviderSpecification(string invariant, string dataSourceName)
        {
            Invariant = invariant;
            DataSourceName = dataSourceName;
        }

        /// <summary>Takes the provider named by the data store's connection string settings.</summary>
        public DbProviderSpecification(DataStoreElement dataStore)
            : this(dataStore.ConnectionStringSettings.ProviderName, dataStore.Name)
        {
        }

        public string Invariant { get; }

        public string DataSourceName { get; }

        public bool Equals(DbProviderSpecification other)
        {
            return other != null && Invariant == other.Invariant && DataSourceName == other.DataSourceName;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DbProviderSpecification);
        }

        public override int GetHashCode()
        {
            return (Invariant ?? string.Empty).GetHashCode();
        }
    }
}
