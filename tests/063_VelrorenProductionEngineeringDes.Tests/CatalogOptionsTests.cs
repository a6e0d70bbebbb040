using System;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.DatabaseManager;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Xunit;

namespace Velroren.Production.Engineering.Desktop.Tests
{
    /// <summary>
    /// The catalog options (the options view's catalog page) over catalogs in folders named by
    /// version. The shell's catalog service can't be made here (see DesktopStartTests), so the
    /// catalog folders are handed in as the options' second constructor takes them.
    /// </summary>
    [Collection("NuSystem")]
    public class CatalogOptionsTests : ICatalogService, IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "velroren-063-catalogs-" + Guid.NewGuid().ToString("N"));
        private readonly string catalogName = new CatalogNameService().GetCatalogName();

        public CatalogOptionsTests()
        {
            Assert.Empty(NuSystem.SetupBase(new OdtSystemFactory(), new PipesimSystemFactory(), out _));
            DatabaseSelector.StartDatabaseService();
            CatalogFilePath = Catalog("Velroren", "2024.1.0.0");
        }

        public void Dispose()
        {
            NuSystem.Teardown();
            Directory.Delete(folder, true);
        }

        public string ConnectionString => null;
        public string DesignProConnectionFormatString => null;
        public string SPANConnectionString => null;
        public string CatalogRootFolder => Path.Combine(folder, "Velroren");
        public string FennovikCatalogRootFolder => Path.Combine(folder, "Fennovik");
        public string CatalogFilePath { get; }
        public string SPANCatalogFilePath => null;

        /// <summary>A catalog file of the current schema (060's tests' catalog.sql) in a folder named by its version.</summary>
        private string Catalog(string root, string version, params ESPPump[] pumps)
        {
            var path = Path.Combine(folder, root, version, catalogName);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var connectionString = string.Format(CoreResourceStrings.CatalogConnectionStringStub, path);
            using (var connection = ServiceDirectory.GetService<IDatabaseService>().NewConnection(connectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../060_VelrorenProductionEngineeringCat.Tests/catalog.sql"));
                command.ExecuteNonQuery();
            }

            var catalog = new CatalogDataService(connectionString);
            foreach (var pump in pumps)
            {
                catalog.Save(pump);
            }

            return path;
        }

        /// <summary>The options over the current catalog, registered as the bootstrapper registers it.</summary>
        private CatalogOptions Options()
        {
            var catalog = new CatalogDataServiceProxy();
            catalog.RegisterProvider(new CatalogDataService("Main Catalog", string.Format(CoreResourceStrings.CatalogConnectionStringStub, CatalogFilePath)));
            ServiceManager.AddService(typeof(ICatalogDataService), catalog);
            return new CatalogOptions(this, catalog, new CatalogUpgradeService());
        }

        [Fact]
        public void Importing_an_earlier_versions_catalog_brings_its_user_defined_entries_and_export_copies_the_catalog()
        {
            Catalog("Fennovik", "2023.1.0.0", new ESPPump { Manufacturer = "Acme", Name = "Mine", UserDefined = 1 }, new ESPPump { Manufacturer = "Acme", Name = "Builtin", UserDefined = 0 });
            var options = Options();

            Assert.Equal(new[] { "2023.1.0.0" }, options.GetAvailableVersions());
            Assert.Equal(CoreStrings.ImportCatalogSuccess, options.ImportCatalogUserData("2023.1.0.0", true, false));

            Assert.Equal("Mine", ServiceDirectory.GetService<ICatalogDataService>().Get<ESPPump>().Single().Name);
            var exported = Path.Combine(folder, "exported.sqlite");
            options.ExportCatalog(exported);
            Assert.Equal(File.ReadAllBytes(CatalogFilePath), File.ReadAllBytes(exported));
        }

        [Fact]
        public void Catalogs_that_are_missing_hold_no_user_data_or_are_no_SQLite_file_are_not_imported()
        {
            Directory.CreateDirectory(Path.Combine(CatalogRootFolder, "Backup"));
            File.WriteAllText(Path.Combine(CatalogRootFolder, "Backup", catalogName), "not a version folder");
            var options = Options();
            Assert.Equal(new[] { CoreStrings.ImportCatalogNoneFound }, options.GetAvailableVersions());
            Assert.Equal(CoreStrings.ImportCatalogFileNotFound, options.ImportCatalogUserData(CoreStrings.ImportCatalogNoneFound, true, false));

            var builtInOnly = Catalog("Velroren", "2023.1", new ESPPump { Manufacturer = "Acme", Name = "Builtin", UserDefined = 0 });
            Assert.Equal(string.Format(CoreStrings.ImportCatalogNotCompatible, builtInOnly), options.ImportCatalogUserData(builtInOnly, false, false));

            var notSqlite = Path.Combine(folder, "old.sdf");
            File.WriteAllText(notSqlite, "an old catalog");
            Assert.Equal(DatabaseConvertToSqLiteException.CannotOpenCatalogMessage, options.ImportCatalogUserData(notSqlite, false, false));
            Assert.Empty(ServiceDirectory.GetService<ICatalogDataService>().Get<ESPPump>());
        }
    }
}
