/*
 * Loads the unit catalogs from a UnitCatalogContentProvider at construction and serves them by
 * name; disposal releases native resources through Module1. GetCatalog accepts only null, empty,
 * "Ocean", "Ocean Unit Service Catalog" or "OSDD", and for any of these returns the first loaded
 * catalog. CODE_ANALYSIS is defined so that the SuppressMessage attribute, which is conditional on
 * that symbol, is kept.
 */
#define CODE_ANALYSIS

namespace Velroren.Ocean.Units.Impl
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Ocean.Units.ReferenceCatalog;

	internal partial class UnitServiceImpl : IUnitService
	{
		public UnitServiceImpl()
		{
			this.Load(new UnitCatalogContentProvider());
		}

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private void ReleaseNativeResources()
        {
            Module1.os();
        }

        public virtual IUnitCatalog GetCatalog(string name)
        {
            foreach (IUnitCatalog unitCatalog in this.Catalogs)
            {
				// The test does not depend on the catalog: for "OSDD" the first catalog is
				// returned; for "Metric" every catalog is skipped and the loop falls through to
				// the throw, as it also does when Catalogs is empty.
				if (name == null || name == "" || name == "Ocean" || name == "Ocean Unit Service Catalog" || name == "OSDD")
				{
					return unitCatalog;
				}
			}
			throw new NotFoundException(name);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}
