using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Well;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Lists standard casing from the catalogs: the tubing entries that have IsCasing set.
    /// </summary>
    internal class CasingCatalogListViewModel : CatalogListViewModelBase<TubingCasingCatalogEditorView, Tubing>
    {
        public CasingCatalogListViewModel() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new CasingCatalogEditorViewModelFactory())
        {
        }

        public CasingCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<Tubing> editorViewModelFactory)
            : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title => CoreStrings.CasingCatalog;

        protected override IEnumerable<Tubing> GetCatalogEntities()
        {
            return CatalogDataService.Get((Tubing i) => i.IsCasing);
        }

        protected override IEnumerable<Tubing> SortCatalogEntities(IEnumerable<Tubing> list)
        {
            return base.SortCatalogEntities(list).OrderBy(i => i.Catalog).ThenBy(i => i.Name).ThenBy(i => i.InsideDiameter);
        }
    }

    internal class CasingCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<Tubing>
    {
        /// <summary>A new entry made from this list is a casing.</summary>
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId) => new TubingCasingCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), catalogId, true);
    }
}
