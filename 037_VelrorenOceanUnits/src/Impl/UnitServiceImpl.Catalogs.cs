namespace Velroren.Ocean.Units.Impl
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Ocean.Units.ReferenceCatalog;
    using Engine = Velroren.Units;

    internal partial class UnitServiceImpl
    {
        public virtual IEnumerable<IUnitCatalog> Catalogs
        {
            get
            {
                Engine.UnitService service = Engine.UnitService.Reference;
                return service == null ? new IUnitCatalog[0] : service.Catalogs.Select(UnitCatalogImpl.Wrap).ToArray();
            }
        }

        /// <summary>
        /// Takes a reference to the engine's reference unit service, which ReleaseNativeResources
        /// drops, and loads the content's catalog into it unless it holds one of that name already.
        /// </summary>
        private void Load(UnitCatalogContentProvider content)
        {
            if (Engine.UnitService.Reference == null)
            {
                Engine.UnitService.Reference = new Engine.UnitService();
            }

            Engine.UnitService service = Engine.UnitService.Reference;
            service.References++;
            if (!service.Catalogs.Exists(catalog => catalog.Name == content.CatalogName))
            {
                service.Catalogs.Add(
                    SpecTranslator.Translate(content, content.CatalogName, content.CatalogDescription, null));
            }
        }
    }
}
