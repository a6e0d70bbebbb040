using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Entity Framework's provider settings, which Entity Framework finds beside the catalog
    /// contexts (no application configuration ships with the programs): the SQLite catalogs go
    /// through System.Data.SQLite under the invariant name the database service gives
    /// (IDatabaseService.Provider), which the catalog models' store schemas name too.
    /// </summary>
    public class CatalogDbConfiguration : DbConfiguration
    {
        public CatalogDbConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(new ProviderFactoryResolver());
        }

        /// <summary>
        /// The netstandard build of System.Data.SQLite that the programs use does not name its
        /// factory on its connections, so Entity Framework is told it here.
        /// </summary>
        private class ProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
