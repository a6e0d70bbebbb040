/*
 * Supplies the progressing cavity pump rules for the shared catalog importer. Only user-defined
 * pumps are imported, and an existing pump counts as a duplicate when both its manufacturer and
 * its name match.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class PCPPumpCatalogImporter : CatalogImporter<PCPPump>
    {
        /// <summary>
        /// Lazy builds the single instance with the parameterless constructor on the first read of
        /// Instance, using thread-safe initialization.
        /// </summary>
        private static readonly Lazy<PCPPumpCatalogImporter> instance = new Lazy<PCPPumpCatalogImporter>();

        public static PCPPumpCatalogImporter Instance
        {
            get { return instance.Value; }
        }

        protected override Expression<Func<PCPPump, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;  // Only import user defined pumps
        }

        protected override Expression<Func<PCPPump, bool>> GetDuplicateFilter(PCPPump catalogEntity)
        {
            return x => x.Manufacturer == catalogEntity.Manufacturer && x.Name == catalogEntity.Name;
        }
    }
}
