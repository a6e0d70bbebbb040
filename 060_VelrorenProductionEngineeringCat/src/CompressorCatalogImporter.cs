/*
 * Singleton importer for compressors that supplies CatalogImporter with its two filters: only
 * compressors with UserDefined equal to 1 are imported, and an existing compressor with the same
 * name and manufacturer counts as a duplicate.
 */
using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public class CompressorCatalogImporter : CatalogImporter<Compressor>
    {
        private static readonly Lazy<CompressorCatalogImporter> instance = new Lazy<CompressorCatalogImporter>();

        public static CompressorCatalogImporter Instance => instance.Value;

        protected override Expression<Func<Compressor, bool>> GetImportFilter()
        {
            return x => x.UserDefined == 1;
        }

        protected override Expression<Func<Compressor, bool>> GetDuplicateFilter(Compressor catalogEntity)
        {
            return x => x.Name == catalogEntity.Name && x.Manufacturer == catalogEntity.Manufacturer;
        }
    }
}
