/*
 * Supplies the gas lift valve rules for the shared catalog importer. Only user-defined valves are
 * imported, and an existing valve counts as a duplicate when both its manufacturer and its name
 * match.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class GasLiftValveCatalogImporter : CatalogImporter<GasLiftValve>
    {
        /// <summary>
        /// Lazy builds the single instance with the parameterless constructor on the first read of
        /// Instance, using thread-safe initialization.
        /// </summary>
        private static readonly Lazy<GasLiftValveCatalogImporter> instance = new Lazy<GasLiftValveCatalogImporter>();

        public static GasLiftValveCatalogImporter Instance
        {
            get { return instance.Value; }
        }

        protected override Expression<Func<GasLiftValve, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;  // Only import user defined valves
        }

        protected override Expression<Func<GasLiftValve, bool>> GetDuplicateFilter(GasLiftValve catalogEntity)
        {
            return x => x.Manufacturer == catalogEntity.Manufacturer && x.Name == catalogEntity.Name;
        }
    }
}
