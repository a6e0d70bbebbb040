using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class RPCompressorCatalogImporter : CatalogImporter<RPCompressor>
    {
        private static readonly Lazy<RPCompressorCatalogImporter> instance = new Lazy<RPCompressorCatalogImporter>();

        public static RPCompressorCatalogImporter Instance => instance.Value;

        protected override Expression<Func<RPCompressor, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;  // Only import user defined compressors
        }

        protected override Expression<Func<RPCompressor, bool>> GetDuplicateFilter(RPCompressor catalogEntity)
        {
            return x => x.Manufacturer == catalogEntity.Manufacturer && x.Name == catalogEntity.Name;
        }
    }
}
