/*
 * Lists tubing catalog entries for viewing and editing, reading them from the catalog data service
 * and opening a shared tubing and casing editor through a factory. The parameterless constructor
 * resolves its services from ServiceDirectory, while the other constructor lets callers supply
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Views.Catalog;

namespace Velroren.Production.Engineering.Views.Well
{
    internal class TubingCatalogListViewModel : CatalogListViewModelBase<TubingCasingCatalogEditorView, Tubing>
	{
		public TubingCatalogListViewModel() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new TubingCatalogEditorViewModelFactory())
		{
		}

		public TubingCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<Tubing> editorViewModelFactory)
			: base(viewService, catalogDataService, editorViewModelFactory)
		{
		}

		public override string Title => CoreStrings.TubingCatalog.ToString();

		protected override IEnumerable<Tubing> GetCatalogEntities()
		{
			// Tubing records also hold casings; only those with IsCasing false are listed.
			return CatalogDataService.Get((Tubing i) => !i.IsCasing);
		}

		protected override IEnumerable<Tubing> SortCatalogEntities(IEnumerable<Tubing> list)
		{
			// These keys replace the base ordering as the primary sort; because LINQ ordering is
			// stable, the base order only decides ties on catalog, name and inside diameter.
			return (from i in base.SortCatalogEntities(list)
					orderby i.Catalog, i.Name, i.InsideDiameter
					select i);
		}
    }
	internal class TubingCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<Tubing>
	{
		/// <summary>
		/// Each call resolves the data service again and passes the catalog id, which may be null,
		/// straight to the editor.
		/// </summary>
		public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId) => new TubingCasingCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), catalogId);
	}
}
