using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class PumpCatalogImporter : CatalogImporter<Pump>
    {
        private static readonly Lazy<PumpCatalogImporter> instance = new Lazy<PumpCatalogImporter>();

        public static PumpCatalogImporter Instance => instance.Value;

        protected override Expression<Func<Pump, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;  // Only import user defined pumps
        }

        protected override Expression<Func<Pump, bool>> GetDuplicateFilter(Pump catalogEntity)
        {
            return x => x.Manufacturer == catalogEntity.Manufacturer && x.Name == catalogEntity.Name;
        }
    }
}
