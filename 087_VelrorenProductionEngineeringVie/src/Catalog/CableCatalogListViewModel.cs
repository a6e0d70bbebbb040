using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Lists the ESP cables of the catalogs, ordered by name. Cables are never user-defined, so
    /// none can be edited or deleted here.
    /// </summary>
    internal class CableCatalogListViewModel : CatalogListViewModelBase<CableCatalogEditorView, Cable>
    {
        public CableCatalogListViewModel() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new CableCatalogEditorViewModelFactory())
        {
        }

        public CableCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<Cable> editorViewModelFactory)
            : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title => CoreStrings.CableCatalog;

        /// <summary>A cable can be edited only when it can also be deleted.</summary>
        protected override bool CanEditSelected(object parameter)
        {
            return base.CanEditSelected(parameter) && CanDeleteSelected(parameter);
        }

        protected override IEnumerable<Cable> SortCatalogEntities(IEnumerable<Cable> list)
        {
            return base.SortCatalogEntities(list).OrderBy(i => i.Name);
        }
    }

    internal class CableCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<Cable>
    {
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId) => new CableCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), catalogId);
    }
}
