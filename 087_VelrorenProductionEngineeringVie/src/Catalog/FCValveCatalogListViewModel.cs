/*
 * Lists flow control valve catalog entries sorted by manufacturer, type and model, and opens them
 * through an editor factory that builds FCValveCatalogEditorViewModel. Editing is allowed only
 * where deletion is also allowed. Copying loads a valve with its related data, duplicates it,
 * saves the copy and returns the new id, or -1 when loading or copying gives nothing.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Linq;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog
{
    internal class FCValveCatalogListViewModel : CatalogListViewModelBase<FCValveCatalogEditorView, FCValve>
    {
        /// <summary>
        /// The parameterless constructor resolves the view and data services from ServiceDirectory
        /// and uses the default editor factory.
        /// </summary>
        public FCValveCatalogListViewModel() : this(ServiceDirectory.GetService<IViewService>(),
                                              ServiceDirectory.GetService<ICatalogDataService>(),
                                              new FCValveCatalogEditorViewModelFactory())
        {
        }

        public FCValveCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<FCValve> editorViewModelFactory) : base(viewService, catalogDataService, editorViewModelFactory)
        {
        }

        public override string Title => CoreStrings.FlowControlValve;

        protected override IEnumerable<FCValve> SortCatalogEntities(IEnumerable<FCValve> list)
        {
            // OrderBy is a stable sort, so the base ordering only decides ties where manufacturer,
            // type and model are all equal.
            return base.SortCatalogEntities(list)
                        .OrderBy(i => i.Manufacturer)
                        .ThenBy(i => i.Type)
                        .ThenBy(i => i.Model);
        }

        protected override bool CanEditSelected(object parameter)
        {
            var result = base.CanEditSelected(parameter);
            // Both the base edit check and the delete check must pass.
            return result && CanDeleteSelected(parameter);
        }

        protected override int CopyEntity(int catalogId)
        {
            // The copy source is loaded with the same query flags the editor uses to load a valve.
            var entity = CatalogDataService.Get<FCValve>(p => p.FCValveId == catalogId, true, true).FirstOrDefault();

            if (entity == null)
            {
                return -1;
            }

            var newEntity = FCValve.Copy(entity);

            if (newEntity == null)
            {
                return -1;
            }

            CatalogDataService.Save(newEntity);

            // The copy's own FCValveId is returned, so the caller can refer to the new entry.
            return newEntity.FCValveId;
        }
    }

    internal class FCValveCatalogEditorViewModelFactory : CatalogEditorViewModelFactory<FCValve>
    {
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            // Each call builds a fresh editor with services from ServiceDirectory. A null
            // catalogId opens a new, user-defined valve.
            return new FCValveCatalogEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }
    }
}
