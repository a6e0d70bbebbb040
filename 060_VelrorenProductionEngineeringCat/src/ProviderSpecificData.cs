/*
 * Builds Entity Framework entity connection strings for one data model on either SQLite or SQL CE,
 * based on what the database service reports. Subclasses supply the metadata resource paths for
 * each provider. The constructor fixes the provider connection string and the provider name.
 * GetEntityConnectionStringBuilder picks the metadata at call time and combines it with those
 * values.
 */
using System.Data.Entity.Core.EntityClient;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Catalogs
{
    internal abstract class ProviderSpecificData
    {
        protected string ConnectionString { get; private set; }
        protected string MetaData { get; set; }
        protected string Provider { get; }

        /// <summary>
        /// For SQLite the connection string is rewritten to turn on foreign key enforcement. Other
        /// providers get it unchanged.
        /// </summary>
        protected ProviderSpecificData(string connectionString)
        {
            var databaseService = ServiceDirectory.GetService<IDatabaseService>();
            ConnectionString = databaseService.IsSqLiteDatabase ? FixConnectionString(connectionString) : connectionString;
            Provider = databaseService.Provider;
        }

        protected abstract string SqlCeMetadata { get; }
        protected abstract string SqLiteMetadata { get; }

        public EntityConnectionStringBuilder GetEntityConnectionStringBuilder()
        {
            // The database kind is checked again here, so the metadata reflects the service's
            // state at call time, not at construction.
            var databaseService = ServiceDirectory.GetService<IDatabaseService>();
            MetaData = databaseService.IsSqLiteDatabase ? SqLiteMetadata : SqlCeMetadata;
            return new EntityConnectionStringBuilder
            {
                Metadata = MetaData, 
                Provider = Provider ?? "", 
                ProviderConnectionString = ConnectionString
            };
        }

        private static string FixConnectionString(string connectionFormatString)
        {
            var elements = connectionFormatString.Split(';');
            // The check ignores case, so an existing setting such as "Foreign Keys=False" is left
            // untouched.
            var foreignKeysFlagAvailable = connectionFormatString.ToLower().Contains("foreign keys");

            if (foreignKeysFlagAvailable)
            {
                return connectionFormatString;
            }

            for (var i = 0; i < elements.Length; i++)
            {
                // Only the first element containing a data source is rewritten. If there is none,
                // the string is rejoined unchanged.
                if (elements[i].ToUpper().Contains("DATA SOURCE"))
                {
                    var index = elements[i].IndexOf("=", System.StringComparison.InvariantCultureIgnoreCase);
                    var databaseName = elements[i].Substring(index + 1).Trim();
                    // Example: "Data Source=cat.db;Version=3" splits into two elements. The first
                    // becomes "data source = cat.db ; foreign keys=true", giving "data source =
                    // cat.db ; foreign keys=true;Version=3".
                    elements[i] = "data source = " + databaseName + " ; foreign keys=true";
                    break;
                }
            }

            connectionFormatString = string.Join(";", elements);
            return connectionFormatString;
        }
    }
}
