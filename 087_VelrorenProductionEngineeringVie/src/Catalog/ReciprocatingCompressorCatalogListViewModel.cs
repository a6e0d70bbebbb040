/*
 * Lists reciprocating compressor catalog entries in manufacturer, name and speed order, and opens
 * entries in the matching editor through a factory that builds the editor view model for a given
 * catalog ID.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    class ReciprocatingCompressorCatalogListViewModel : CatalogListViewModelBase<ReciprocatingCompressorCatalogEditor, RPCompressor>
    {
        /// <summary>
        /// The parameterless constructor resolves the view service, the catalog service and the
        /// factory from ServiceDirectory.
        /// </summary>
        public ReciprocatingCompressorCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new ReciprocatingCompressorCatalogEditorViewModelFactory())
        {
        }

        public ReciprocatingCompressorCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<RPCompressor> editorViewModelFactory)
            : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title
        {
            get
            {
                return CoreStrings.CompressorType_ReciprocatingCompressor;
            }
        }

        protected override IEnumerable<RPCompressor> SortCatalogEntities(IEnumerable<RPCompressor> list)
        {
            // OrderBy is stable, so the base ordering only survives among entries that tie on
            // manufacturer, name and speed.
            return base.SortCatalogEntities(list).OrderBy(i => i.Manufacturer).ThenBy(i => i.Name).ThenBy(i => i.Speed);
        }
    }

    class ReciprocatingCompressorCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<RPCompressor>
    {
        /// <summary>
        /// A null catalogId opens a new user-defined entry with defaults; otherwise the editor
        /// loads that entry and throws if it is not found.
        /// </summary>
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            return new ReciprocatingCompressorCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<Model.StandardDomain.IValidationService>(), catalogId);
        }
    }
}
