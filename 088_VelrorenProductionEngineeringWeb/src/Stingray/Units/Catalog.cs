/*
 * Builds the sets of units and unit systems the web API exposes. Units come straight from the
 * production catalog. Systems are the catalog's own systems merged with custom systems stored in
 * the current workspace. GetUnitSystems calls GetCustomCatalog, which queries stored catalogs of
 * type "CustomUnitSystem", reads version 1 records of the first one, skips names that are built-in
 * or already registered, and turns each stored blob into a system through CreateUnitSystem.
 * CreateUnitSystem maps legacy reference names, reuses a matching existing custom system, or
 * registers a new one under a unique name, all under one static lock.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public static class Catalog
    {
        /// <summary>
        /// Shared by every caller of GetCustomCatalog, so memo import and system registration
        /// happen one thread at a time.
        /// </summary>
        private static readonly object _lockObject = new object();

        /// <summary>
        /// Older reference base names mapped to current built-in ones; e.g. "ENGINEERING_SI"
        /// becomes "PIPESIM_SI", while a name not listed here passes through unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> LegacyUnitSystems = new Dictionary<string, string>
                                                                      {
                                                                          { "ENGINEERING_FIELD", "PIPESIM_FIELD" },
                                                                          { "ENGINEERING_METRIC", "PIPESIM_METRIC" },
                                                                          { "ENGINEERING_SI", "PIPESIM_SI" }
                                                                      };

        /// <summary>
        /// Stored catalog versions carrying one of these names are never imported as custom
        /// systems.
        /// </summary>
        public static HashSet<string> BuiltinUnitSystems { get; } = new HashSet<string>() { "PIPESIM_FIELD", "PIPESIM_SI", "PIPESIM_METRIC" };

        [NotNull]
        public static HashSet<IUnit> GetUnits([NotNull] IProductionUnitsService productionUnitsService)
        {
            // Copies into a new set, so duplicate units collapse by their equality and the caller
            // owns the result.
            return new HashSet<IUnit>( productionUnitsService.ProductionCatalog.GetUnits() );
        }

        [NotNull]
        public static HashSet<IUnitSystem> GetUnitSystems([NotNull] IProductionUnitsService productionUnitsService)
        {
            var systems = productionUnitsService.ProductionCatalog.Systems;

            // Runs first, because loading custom systems may register new systems in the catalog.
            IEnumerable<IUnitSystem> customSystems = GetCustomCatalog(productionUnitsService);

            var list = systems.ToList();
            list.AddRange(customSystems);

            // A system present in both the catalog list and the custom list is kept once, by its
            // equality.
            return new HashSet<IUnitSystem>(list);
        }

        private static IEnumerable<IUnitSystem> GetCustomCatalog( IProductionUnitsService productionUnitsService )
        {
            var customSystems = new List<IUnitSystem>();
            var catalog = productionUnitsService.ProductionCatalog;

            // Without a current workspace nothing is queried and an empty list comes back.
            var workspace = ProductionWorkspace.CurrentWorkspace;
            if (workspace != null)
            {
                var host = ServiceDirectory.GetService<IDomainObjectHost>();
                var question = new GlobalCatalogAccessor.QueryCriteria { CatalogType = "CustomUnitSystem" };

                ICollection<GlobalCatalog> globalCatalogs = GlobalCatalogAccessor.GetFacadeAccessor(host).Query(workspace.DefaultSource, question);
                if (globalCatalogs != null && globalCatalogs.Any())
                {
                    // Only the first matching global catalog is used, and only version 1 of its
                    // entries.
                    var innerQuestion = new CatalogVersionAccessor.QueryCriteria
                                        {
                                            CatalogEntry = globalCatalogs.FirstOrDefault(),
                                            VersionNumber = 1
                                        };

                    ICollection<CatalogVersion> catalogVersions = CatalogVersionAccessor.GetFacadeAccessor(host).Query(workspace.DefaultSource, innerQuestion);

                    if (catalogVersions != null)
                    {
                        foreach (var catalogVersion in catalogVersions)
                        {
                            // Falls back to an empty name when the entry or its name is missing.
                            var s = (catalogVersion.CatalogEntry != null && !string.IsNullOrEmpty(catalogVersion.CatalogEntry.Name))
                                        ? catalogVersion.CatalogEntry.Name
                                        : string.Empty;

                            // Cheap name check before the blob is deserialized.
                            if (!BuiltinUnitSystems.Contains(s)
                                && !catalog.HasSystem(s))
                            {
                                lock (_lockObject)
                                {
                                    // Checks again inside the lock against the memo's own name,
                                    // which may differ from the entry name or may have been
                                    // registered by another thread meanwhile. Null memos are
                                    // skipped.
                                    var unitSystemMemo = UnitSystemMemo.ImportFromStream(catalogVersion.BlobData);
                                    if( unitSystemMemo == null
                                        || catalog.HasSystem( unitSystemMemo.Name ) )
                                        continue;
                                    var unitSystem = CreateUnitSystem(unitSystemMemo.Name, unitSystemMemo.ReferenceBaseName,
                                                                      unitSystemMemo.Description, unitSystemMemo.Mappings, productionUnitsService);
                                    customSystems.Add(unitSystem);
                                }
                            }
                        }
                    }
                }
            }

            return customSystems;
        }

        public static IExtensibleUnitSystem CreateUnitSystem(string systemName, string systemReferenceBaseName,
                                                            string systemDescription, IDictionary<string, string> systemMappings, IProductionUnitsService productionUnitsService)
        {
            var unitCatalog = productionUnitsService.ProductionCatalog;
            // The unique name is computed against all current system names, so a clash yields a
            // different name rather than an error.
            var uniqueSystemName = DataHelper.GetUniqueName(systemName, unitCatalog.Systems.Select(cs => cs.Name), false);

            string refBaseUnitSystemName;
            if (!LegacyUnitSystems.TryGetValue(systemReferenceBaseName, out refBaseUnitSystemName))
                refBaseUnitSystemName = systemReferenceBaseName;

            // Matches on the requested name, not the unique one, plus the description. A system
            // with the same name and description is returned as is, without applying the new
            // mappings.
            var existingSystem = unitCatalog.CustomUnitSystems.FirstOrDefault( u => u.Name == systemName && u.Description == systemDescription );
            if ( existingSystem != null)
                return existingSystem;

            var unitSystem = unitCatalog.CreateCustomUnitSystem(uniqueSystemName, systemDescription, refBaseUnitSystemName);
            // Mappings are applied only to a freshly created system.
            unitSystem.AddCustomMappings(systemMappings);
            return unitSystem;
        }
    }
}
