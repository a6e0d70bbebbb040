/*
 * Supplies the flow-control valve rules for the shared catalog importer. Only user-defined valves
 * are imported, and an existing valve counts as a duplicate when both its manufacturer and its
 * model match.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class FcvCatalogImporter : CatalogImporter<FCValve>
    {
        /// <summary>
        /// Lazy builds the single instance with the parameterless constructor on the first read of
        /// Instance, using thread-safe initialization.
        /// </summary>
        private static readonly Lazy<FcvCatalogImporter> instance = new Lazy<FcvCatalogImporter>();

        public static FcvCatalogImporter Instance
        {
            get { return instance.Value; }
        }

        protected override Expression<Func<FCValve, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;  // Only import user defined valves
        }

        protected override Expression<Func<FCValve, bool>> GetDuplicateFilter(FCValve catalogEntity)
        {
            // Model is compared here rather than Name, and since Name aliases Model the result is
            // the same.
            return x => x.Manufacturer == catalogEntity.Manufacturer && x.Model == catalogEntity.Model;
        }
    }
}
