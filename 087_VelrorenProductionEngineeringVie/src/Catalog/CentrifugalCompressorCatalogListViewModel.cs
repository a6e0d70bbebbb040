/*
 * Lists centrifugal compressor catalog entries on the shared catalog list base, which does the
 * loading, editing and deleting. This class supplies the editor factory, a sort order and the
 * title.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Catalogs;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    internal class CentrifugalCompressorCatalogListViewModel : CatalogListViewModelBase<CentrifugalCompressorCatalogEditor, Compressor>
    {
        /// <summary>
        /// Resolves the view and catalog data services from the service directory and creates the
        /// centrifugal compressor editor factory; the other constructor lets a caller supply all
        /// three.
        /// </summary>
        public CentrifugalCompressorCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new CentrifugalCompressorCatalogEditorViewModelFactory())
        {
        }

        public CentrifugalCompressorCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<Compressor> editorViewModelFactory)
            : base(
                viewService,
                catalogDataService,
                editorViewModelFactory)
        {
        }

        /// <summary>
        /// The base ordering is applied first, then replaced by manufacturer, then name, then
        /// speed. Because LINQ ordering is stable, the base order survives only as a tie-break
        /// between entries equal on all three keys.
        /// </summary>
        protected override IEnumerable<Compressor> SortCatalogEntities(IEnumerable<Compressor> list)
        {
            return base.SortCatalogEntities(list).
                                OrderBy(i => i.Manufacturer).
                                ThenBy(i => i.Name).
                                ThenBy(i => i.Speed);
        }

        public override string Title
        {
            get { return CoreStrings.CompressorType_CentrifugalCompressor; }
        }
    }
}
