using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.DatabaseProviderSqLite;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.DatabaseManager
{
    /// <summary>
    /// Starts the database provider of the application. The programs call it after
    /// NuSystem.SetupBase and before they open a model.
    /// </summary>
    public static class DatabaseSelector
    {
        /// <summary>
        /// Registers the SQLite provider as the <see cref="IDatabaseService"/> and its
        /// <see cref="IDatabaseConverter"/> in the ServiceDirectory.
        /// </summary>
        public static void StartDatabaseService()
        {
            var databaseService = new DbProviderFactoryServiceSqLite();
            ServiceDirectory.AddService(typeof(IDatabaseService), databaseService);
            ServiceDirectory.AddService(typeof(IDatabaseConverter), new DatabaseConverter(databaseService));
        }
    }
}
