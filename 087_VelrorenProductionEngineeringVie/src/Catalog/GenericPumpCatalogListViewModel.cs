/*
 * Lists pump catalog entries under the pump catalog title and opens each one through the generic
 * pump editor factory. The parameterless constructor resolves the view and catalog services from
 * ServiceDirectory. Entries are sorted by manufacturer, then name, then speed, and editing also
 * requires that the selection be deletable.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class GenericPumpCatalogListViewModel : CatalogListViewModelBase<GenericPumpEditor, Pump>
    {
        public GenericPumpCatalogListViewModel() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new GenericPumpEditorViewModelFactory())
        {
        }

        public GenericPumpCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<Pump> editorViewModelFactory) : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title
        {
            get { return CoreStrings.PumpCatalog; }
        }

        protected override IEnumerable<Pump> SortCatalogEntities(IEnumerable<Pump> list)
        {
            // The sort is stable, so pumps that match on manufacturer, name and speed keep the
            // order the base sort gave them.
            return base.SortCatalogEntities(list)
                .OrderBy(i => i.Manufacturer)
                .ThenBy(i => i.Name)
                .ThenBy(i => i.Speed);
        }

        protected override bool CanEditSelected(System.Object parameter)
        {
          bool canEditSelected = base.CanEditSelected(parameter);
          // Both checks must pass, so an entry that cannot be deleted cannot be edited.
          return canEditSelected && this.CanDeleteSelected(parameter);
        }
    }
}
