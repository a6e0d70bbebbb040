/*
 * Resolves the empty database's file name from the registered database service on first use and
 * caches it, and builds its full path in the executing assembly's folder.
 */
using System.IO;
using System.Reflection;
using Velroren.Production.Engineering.CommonInterfaces;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public static class EmptyDatabaseManager
    {
        private static string _emptyDatabaseName = string.Empty;

        private static void SetEmptyDatabaseName()
        {
            // A non-empty cached name is kept; while the service is unregistered or returns an
            // empty name, each access asks again.
            if (!string.IsNullOrEmpty(_emptyDatabaseName))
                return;

            var dbService = ServiceDirectory.GetService<IDatabaseService>();
            if (dbService != null)
                _emptyDatabaseName = dbService.EmptyDatabaseName;
        }

        public static string EmptyDatabaseName
        {
            get
            {
                SetEmptyDatabaseName();

                return _emptyDatabaseName;
            }
        }

        public static string EmptyDatabaseFullPath =>
            Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), EmptyDatabaseName);
    }
}
