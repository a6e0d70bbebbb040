/*
 * Lists gun system catalog entries and opens editors for them through a factory. The parameterless
 * constructor resolves the view service and the catalog data service from ServiceDirectory and
 * creates a new editor factory. The other constructor hands all three to the base class. The
 * overrides supply the title, the entity list and its ordering, and the factory turns a catalog ID
 * into a GunSystemCatalogEditorViewModel.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Catalogs.SPAN;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Views.Catalog
{
    internal class GunSystemCatalogListViewModel : CatalogListViewModelBase<GunSystemCatalogEditorView, GunSystem>
    {
        public GunSystemCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new GunSystemCatalogEditorViewModelFactory())
        {
        }

        public GunSystemCatalogListViewModel(IViewService viewService,
            ICatalogDataService catalogDataService,
            CatalogEditorViewModelFactory<GunSystem> editorViewModelFactory)
            : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title
        {
            get { return CoreStrings.GunCatalog; }
        }

        protected override IEnumerable<GunSystem> GetCatalogEntities()
        {
            return CatalogDataService.Get<GunSystem>(false, true);
        }

        protected override IEnumerable<GunSystem> SortCatalogEntities(IEnumerable<GunSystem> list)
        {
            // The base sort's result is re-sorted by carrier short name, then by charge short
            // name. Because LINQ's OrderBy is stable, the base order only breaks ties between
            // entries that share both names. Every entry needs a Carrier and a Charge for the key
            // selectors.
            return base.SortCatalogEntities(list).OrderBy((i => i.Carrier.CarrierShortName)).ThenBy((i => i.Charge.ChargeShortName));
        }
    }

    /// <summary>
    /// Factory for creating instance of GunSystemCatalogEditorViewModel
    /// </summary>
    internal class GunSystemCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<GunSystem>
    {
        // Return GunSystemCatalogEditorViewModel instance
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            // Services are resolved from ServiceDirectory on each call. A null catalogId yields a
            // blank editor for a new entry; otherwise the editor loads that ID.
            return new GunSystemCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }
    }
}
