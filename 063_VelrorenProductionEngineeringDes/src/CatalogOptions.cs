/*
 * Finds older catalog database files on disk, copies a chosen one, and imports its user-defined
 * data into the current catalog; it also imports a SPAN gun catalog and exports the current
 * catalog file. GetAvailableVersions scans the catalog folders and caches a map from version
 * folder name to file path. ImportCatalogUserData and ImportSpanCatalogUserData look versions up
 * in that map, so GetAvailableVersions must run before either is called with isVersion true. For
 * user data, the file is copied to a temp file, converted, checked and upgraded by
 * IsCatalogCompatible, and then passed through a fixed series of per-equipment importers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Common.Diagnostics;
using System.Diagnostics;
using Velroren.Production.Engineering.Catalogs.SPAN;

namespace Velroren.Production.Engineering.Desktop
{
    public class CatalogOptions
    {
        /// <summary>
        /// Gives the catalog root folders and the paths of the current and SPAN catalog files.
        /// </summary>
        readonly ICatalogService _catalogService;
        readonly ICatalogDataService _catalogDataService;
        /// <summary>
        /// Validates, upgrades and versions catalog databases.
        /// </summary>
        readonly ICatalogUpgradeService _catalogUpgradeService;
        /// <summary>
        /// Version key to catalog file path. It stays null until GetAvailableVersions fills it, and
        /// after that it is never rebuilt.
        /// </summary>
        private Dictionary<string, string> _internalVersions;

        //For product
        public CatalogOptions()
            : this(ServiceDirectory.GetService<ICatalogService>(), ServiceDirectory.GetService<ICatalogDataService>(),
                ServiceDirectory.GetService<ICatalogUpgradeService>())
        {
        }

        //For test
        public CatalogOptions(ICatalogService catalogService, ICatalogDataService catalogDataService, ICatalogUpgradeService catalogUpgradeService)
        {
            // Both constructors end here, so a null service fails at construction rather than at
            // first use.
            _catalogService = catalogService ?? throw new ArgumentNullException("catalogService");
            _catalogDataService = catalogDataService ?? throw new ArgumentNullException("catalogDataService");
            _catalogUpgradeService = catalogUpgradeService ?? throw new ArgumentNullException("catalogUpgradeService");
        }

        /// <summary>
        /// Lists candidate catalog files, with the search depending on the database type.
        /// </summary>
        IEnumerable<string> SearchAllCatalogs(CatalogNameService catalogNameService)
        {
            var db = ServiceDirectory.GetService<IDatabaseService>();
            // For SQLite, every known catalog name is searched under both roots, Fennovik first
            // and then CatalogRootFolder. Because later entries overwrite earlier ones in
            // _internalVersions, a CatalogRootFolder file wins over a Fennovik file of the same
            // version.
            if (db.IsSqLiteDatabase)
            {
                var catalogFiles = new List<string>();
                foreach (var name in catalogNameService.GetAllCatalogNames())
                {
                    catalogFiles.AddRange(SearchCatalogFiles(_catalogService.FennovikCatalogRootFolder, name));
                    catalogFiles.AddRange(SearchCatalogFiles(_catalogService.CatalogRootFolder, name));
                }

                return catalogFiles;
            }

            // Otherwise only the single catalog name under CatalogRootFolder is searched, with no
            // check that the folder exists.
            return Directory.GetFiles(_catalogService.CatalogRootFolder, catalogNameService.GetCatalogName(), SearchOption.AllDirectories);
        }

        /// <summary>
        /// Returns the version keys that the import methods accept.
        /// </summary>
        public IEnumerable<string> GetAvailableVersions()
        {
            if (_internalVersions != null)
            {
                return _internalVersions.Keys;
            }

            _internalVersions = new Dictionary<string, string>();
            var catalogNameService = new CatalogNameService();
            // Excludes the catalog currently in use, comparing paths without regard to case, so a
            // catalog is never offered for import into itself.
            var catalogFiles = SearchAllCatalogs(catalogNameService).Where(f => !string.Equals(f, _catalogService.CatalogFilePath, StringComparison.CurrentCultureIgnoreCase));

            foreach (var file in catalogFiles)
            {
                var versionString = GetVersionString(file);
                if (!string.IsNullOrWhiteSpace(versionString))
                {
                    // Keyed by the version folder, so two files in folders of the same name
                    // collapse to the last one found.
                    _internalVersions[versionString] = file;
                }
            }

            if (!_internalVersions.Any())
            {
                // A placeholder key mapped to an empty path lets a list still show an entry;
                // ImportCatalogUserData treats the empty path as not found.
                _internalVersions.Add(CoreStrings.ImportCatalogNoneFound, string.Empty);
            }

            return _internalVersions.Keys;
        }

        /// <summary>
        /// Returns no files when the root is blank or missing, so an unset root does not throw.
        /// </summary>
        private static IEnumerable<string> SearchCatalogFiles(string catalogRootFolder, string catalogName)
        {
            if (!string.IsNullOrWhiteSpace(catalogRootFolder) && Directory.Exists(catalogRootFolder))
            {
                var catalogFiles = Directory.GetFiles(catalogRootFolder, catalogName, SearchOption.AllDirectories);
                return catalogFiles;
            }

            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Strip version string from catalog file path
        /// </summary>
        /// <param name="filePath">Catalog file path</param>
        /// <returns>Catalog version string, such as "2012.1.0301.1", or string.Empty if not found</returns>
        private static string GetVersionString(string filePath)
        {
            // Example: for "C:\Cat\2012.1.0301.1\c.sqlite" the folder is "C:\Cat\2012.1.0301.1"
            // and the result is "2012.1.0301.1". A folder named "Default" has no '.', so it yields
            // empty and the file is skipped.
            var folder = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(folder))
            {
                return string.Empty;
            }

            // When there is no separator, LastIndexOf gives -1, and the +1 makes the whole folder
            // string the candidate.
            var versionString = folder.Substring(folder.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            if (!versionString.Any(x => x == '.'))
            {
                return string.Empty;
            }

            return versionString;
        }

        /// <summary>
        /// Copies the catalog to a uniquely named temp .sqlite file so that conversion and upgrade
        /// never touch the source.
        /// </summary>
        private static string GetTempFilePath(string filePath)
        {
            // Note: can't simply do this: string tempFilePath = Path.ChangeExtension(TempRandomFile.GetTempFileName(), ".sqlite");
            // Path.ChangeExtension removes everything after the last '.' character, which is part of our file names because of the version numbers.
            string name = Path.ChangeExtension(TempRandomFile.GetTempFileName(), $"{Guid.NewGuid()}.sqlite");
            // The GUID in the name keeps this copy from clashing with an existing file.
            File.Copy(filePath, name);

            var attributes = File.GetAttributes(name);
            // A copy of a read-only source keeps the read-only flag, which would block conversion
            // and upgrade writes to the temp file.
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                attributes = FileHelper.RemoveAttribute(attributes, FileAttributes.ReadOnly);
                File.SetAttributes(name, attributes);
            }

            return name;
        }

        /// <summary>
        /// Import the catalog user data in version or file.
        /// </summary>
        /// <param name="catalog">catalog version or path</param>
        /// <param name="isVersion">if is version, do user defined data cleanup</param>
        /// <param name="ignoreDuplicates">ignore duplicates</param>
        /// <returns>Import Success/fail message</returns>
        public string ImportCatalogUserData(string catalog, bool isVersion, bool ignoreDuplicates)
        {
            // Returns a user-facing message and never throws for conversion, compatibility or
            // importer errors.
            string filePath;

            if (isVersion)
            {
                // An unknown key throws KeyNotFoundException, and so does a null map if
                // GetAvailableVersions has not run.
                string catalogPath = _internalVersions[catalog];
                if (string.IsNullOrEmpty(catalogPath))
                {
                    return CoreStrings.ImportCatalogFileNotFound;
                }

                filePath = GetTempFilePath(catalogPath);
            }
            else
            {
                filePath = GetTempFilePath(catalog);
            }

            var dbConverter = ServiceDirectory.GetService<IDatabaseConverter>();

            try
            {
                // Converts an older database format in place on the temp copy.
                dbConverter.ConvertDatabaseIfNeeded(filePath);
            }
            catch (DatabaseConvertToSqLiteException ex) when (ex.IsSqlCeNotSupported)
            {
                // This case has its own message, which is logged as a warning rather than an
                // error.
                NuLogger.Warn(DatabaseConvertToSqLiteException.CannotOpenCatalogMessage);
                return DatabaseConvertToSqLiteException.CannotOpenCatalogMessage;
            }
            catch (Exception ex)
            {
                NuLogger.Error(ex.ToString());
                return CoreStrings.ImportCatalogError;
            }

            // Deletes the temp copy when this block ends, both after a successful import and on
            // any early return.
            using (FileHelper.DeleteFileAfterUse(filePath))
            {
                string upgradedPath;
                string errorMessage;

                if (!IsCatalogCompatible(filePath, out upgradedPath, out errorMessage))
                {
                    // A false result with an empty error means the file is usable but has no
                    // user-defined data, which gives the not-compatible message.
                    return string.IsNullOrEmpty(errorMessage) ? string.Format(CoreStrings.ImportCatalogNotCompatible, catalog) : errorMessage;
                }

                // Points later steps at the upgraded copy when an upgrade happened; otherwise the
                // path is unchanged.
                filePath = upgradedPath;

                try
                {
                    // Opens a second data service on the imported file as the source. The injected
                    // _catalogDataService is the destination.
                    var catalogDataService = new CatalogDataService(string.Format(CoreResourceStrings.CatalogConnectionStringStub, filePath));

                    // Importers run in this fixed order, and an exception from any of them stops
                    // the ones after it and yields the generic error message.
                    CompressorCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    RPCompressorCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    PumpCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    ESPPumpCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    PCPPumpCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    SurveyDataCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    GasLiftValveCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    EspMotorCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                    FcvCatalogImporter.Instance.Execute(catalogDataService, _catalogDataService, ignoreDuplicates);
                }
                catch (Exception)
                {
                    return CoreStrings.ImportCatalogError;
                }
            }

            return CoreStrings.ImportCatalogSuccess;
        }

        /// <summary>
        /// Returns true only when the file is valid or upgradeable, any needed upgrade succeeds,
        /// and at least one importer finds user-defined data. retPath is the file to import from.
        /// </summary>
        private bool IsCatalogCompatible(string catalogSource, out string retPath, out string retError)
        {
            retError = string.Empty;
            retPath = catalogSource;
            // The error text names catalogPath even though the parameter is catalogSource.
            if (string.IsNullOrEmpty(catalogSource))
            {
                retError = string.Format("Value cannot be null. Parameter name: catalogPath, catalogPath: {0}", catalogSource);
                return false;
            }
            var connectionString = string.Format(CoreResourceStrings.CatalogConnectionStringStub, catalogSource);
            // Rebuilds the connection string through ConnectionStringModifier before it is
            // validated.
            var mod = new ConnectionStringModifier(connectionString, "");
            connectionString = mod.ConnectionString;

            // Returns false with retError as set by the upgrade service.
            if (!_catalogUpgradeService.IsUpgradeableOrValid(connectionString, out retError))
            {
                return false;
            }

            if (_catalogUpgradeService.IsUpgradeRequired(connectionString))
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                retPath = Path.ChangeExtension(catalogSource, string.Empty) + version + Path.GetExtension(catalogSource);
                File.Copy(catalogSource, retPath, true);
                connectionString = string.Format(CoreResourceStrings.CatalogConnectionStringStub, retPath);
                try
                {
                    _catalogUpgradeService.UpgradeToLatest(connectionString);
                }
                catch (Exception ex)
                {
                    // A failed upgrade logs and returns false. retError keeps its earlier value,
                    // which is usually empty, so the caller shows the not-compatible message.
                    NuLogger.Error("Error upgrade catalog", ex);
                    return false;
                }
            }

            // After an upgrade, connectionString refers to the upgraded copy, so the check reads
            // the upgraded data. The || chain stops at the first importer that reports data.
            var catalogDataService = new CatalogDataService(connectionString);
            bool hasUserData =
                CompressorCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                RPCompressorCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                PumpCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                ESPPumpCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                PCPPumpCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                SurveyDataCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                GasLiftValveCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                EspMotorCatalogImporter.Instance.AnyUserDefinedData(catalogDataService) ||
                FcvCatalogImporter.Instance.AnyUserDefinedData(catalogDataService);
            return hasUserData;
        }

        /// <summary>
        /// Only requires a non-empty value and passes it through unchanged as the path.
        /// </summary>
        private bool IsCatalogValid(string connectionString, out string validFilePath)
        {
            validFilePath = connectionString;
            return !string.IsNullOrEmpty(connectionString);
        }

        /// <summary>
        /// Unlike ImportCatalogUserData, this works on the given file directly, without a temp
        /// copy, and lets conversion exceptions propagate to the caller.
        /// </summary>
        public LogEntryItem ImportSpanCatalogUserData(string catalog, bool isVersion, bool ignoreDuplicates)
        {
            // Start severity marks the result as not finished. It stays that way on the no-upgrade
            // path unless the upgrade service changes it.
            var result = new LogEntryItem { Severity = TraceEventType.Start, Title = "Gun Catalog Upgrade" };
            var catalogService = ServiceDirectory.GetService<ICatalogDataService>();
            string filePath = catalog;
            if (isVersion)
            {
                filePath = _internalVersions[catalog];
                if (string.IsNullOrEmpty(filePath))
                {
                    result.Message = string.Format("Catalog: {0} not found", catalog);
                    result.Severity = TraceEventType.Error;
                    return result;
                }
            }

            var dbConverter = ServiceDirectory.GetService<IDatabaseConverter>();
            dbConverter.ConvertDatabaseIfNeeded(filePath);

            string upgradedPath;
            if (!IsCatalogValid(filePath, out upgradedPath))
            {
                result.Message = string.Format(CoreStrings.ImportCatalogNotCompatible, filePath);
                result.Severity = TraceEventType.Error;
                return result;
            }
            filePath = upgradedPath;

            try
            {
                // The upgrade service may write its own message and severity into result. A false
                // return ends the import with that result.
                bool requiresUpgrade = _catalogUpgradeService.IsSpanCatalogUpgradeRequired(filePath, _catalogService.SPANCatalogFilePath, result);
                if (!requiresUpgrade)
                    return result;

                // The copy runs inside an event scope created for a new GunSystem entity.
                using (catalogService.NewEventScopeWithEntity(new GunSystem()))
                {
                    _catalogUpgradeService.CopyEntireTables(filePath, _catalogService.SPANCatalogFilePath);
                }

            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
                result.Severity = TraceEventType.Error;
                return result;
            }
            result.Severity = TraceEventType.Information;
            // On success, the message shows the version read from the imported file.
            result.Message = string.Format(CoreStrings.ImportGunCatalogSuccess, _catalogUpgradeService.GetVersion(filePath));
            return result;
        }

        public void ExportCatalog(string destPath)
        {
            // Copies the current catalog file, overwriting destPath if it exists.
            File.Copy(_catalogService.CatalogFilePath, destPath, true);
        }
    }
}
