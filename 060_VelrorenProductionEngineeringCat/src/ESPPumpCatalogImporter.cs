/*
 * Supplies the ESP pump rules for the shared catalog importer. Only user-defined pumps are
 * imported, and an existing pump counts as a duplicate when both its manufacturer and its name
 * match.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class ESPPumpCatalogImporter : CatalogImporter<ESPPump>
    {
        /// <summary>
        /// Lazy builds the single instance with the parameterless constructor on the first read of
        /// Instance, using thread-safe initialization.
        /// </summary>
        private static readonly Lazy<ESPPumpCatalogImporter> instance = new Lazy<ESPPumpCatalogImporter>();

        public static ESPPumpCatalogImporter Instance
        {
            get { return instance.Value; }
        }

        protected override Expression<Func<ESPPump, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;  // Only import user defined pumps
        }

        protected override Expression<Func<ESPPump, bool>> GetDuplicateFilter(ESPPump catalogEntity)
        {
            // Example: an incoming pump from manufacturer A named P1 matches an existing entry
            // only if that entry has both Manufacturer A and Name P1.
            return x => x.Manufacturer == catalogEntity.Manufacturer && x.Name == catalogEntity.Name;
        }
    }
}
