/*
 * Lists gas lift valve catalog entries and opens each one through the gas lift valve editor
 * factory. The parameterless constructor resolves the view and catalog services from
 * ServiceDirectory, while the other constructor takes them as arguments. Entries are sorted by
 * manufacturer, series, type and then numeric sizes, and a selection can only be edited if it can
 * also be deleted.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.Generic;
using Velroren.Production.Engineering.Catalogs;
using System.Linq;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class GasLiftValveCatalogListViewModel : CatalogListViewModelBase<GasLiftValveCatalogEditorView, GasLiftValve>
    {
        public GasLiftValveCatalogListViewModel() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new GasLiftValveCatalogEditorViewModelFactory())
        {
        }

        public GasLiftValveCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<GasLiftValve> editorViewModelFactory) : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title
        {
            get { return CoreStrings.GasLiftValve; }
        }

        protected override IEnumerable<GasLiftValve> SortCatalogEntities(IEnumerable<GasLiftValve> list)
        {
            // OrderBy replaces the base ordering as the primary key, and because the sort is
            // stable the base order only breaks full ties. The nullable size keys put null values
            // first, so a valve with no port size comes before one with a port size of 0.1.
            return base.SortCatalogEntities(list)
                .OrderBy(i => i.Manufacturer)
                .ThenBy(i => i.Series)
                .ThenBy(i => i.ValveType)
                .ThenBy(i => i.PortSize)
                .ThenBy(i => i.ValveSize)
                .ThenBy(i => i.PortArea)
                .ThenBy(i => i.BellowArea)
                .ThenBy(i => i.DpToFullyOpen)
                .ThenBy(i => i.DischargeCoefficient);
        }

        protected override bool CanEditSelected(System.Object parameter)
        {
          bool canEditSelected = base.CanEditSelected(parameter);
          // Editing is gated on both the base check and CanDeleteSelected, so an entry that cannot
          // be deleted cannot be edited either.
          return canEditSelected && this.CanDeleteSelected(parameter);
        }
    }
}
