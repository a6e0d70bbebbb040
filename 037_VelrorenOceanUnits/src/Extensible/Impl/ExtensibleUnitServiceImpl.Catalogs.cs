namespace Velroren.Ocean.Units.Extensible.Impl
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Ocean.Units.Impl;
    using Velroren.Ocean.Units.ReferenceCatalog;
    using Engine = Velroren.Units;

    internal partial class ExtensibleUnitServiceImpl
    {
        public virtual IEnumerable<IUnitCatalog> Catalogs
        {
            get
            {
                Engine.UnitService service = this.Native;
                return service == null ? new IUnitCatalog[0] : service.Catalogs.Select(ExtensibleUnitCatalogImpl.Wrap).ToArray();
            }
        }

        private unsafe Engine.UnitService Native => Engine.UnitService.Of(this.getNativeExtensibleService());

        /// <summary>
        /// The new catalog starts as a copy of the reference catalog, which must be the one of the
        /// reference catalog content.
        /// </summary>
        public virtual IExtensibleUnitCatalog CreateExtensibleUnitCatalog(string name, string description, string referenceCatalogName)
        {
            UnitCatalogContentProvider content = new UnitCatalogContentProvider();
            if (referenceCatalogName != content.CatalogName)
            {
                throw new NotFoundException(referenceCatalogName);
            }

            Engine.Catalog catalog = SpecTranslator.Translate(content, name, description, content.CatalogName);
            this.Native.Catalogs.Add(catalog);
            return ExtensibleUnitCatalogImpl.Wrap(catalog);
        }
    }
}
