/*
 * Lists ESP pump catalog entries on the shared catalog list base. It adds four things: editing
 * tied to deletability, a copy that saves a duplicate pump and returns its id, a delete limited to
 * concrete ESPPump entities, and a sort by manufacturer name, name and diameter.
 */
namespace Velroren.Production.Engineering.Views.Catalog
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Velroren.Production.Engineering.Catalogs;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    internal class ESPCatalogListViewModel : CatalogListViewModelBase<ESPCatalogPumpEditorView, IImplESPPump>
    {
        public ESPCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new ESPCatalogPumpEditorViewModelFactory())
        {
        }

        public ESPCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService, CatalogEditorViewModelFactory<IImplESPPump> editorViewModelFactory)
            : base(
                viewService,
                catalogDataService,
                editorViewModelFactory)
        {
        }

        public override string Title
        {
            get { return CoreStrings.ESPCatalog; }
        }

        protected override bool CanEditSelected(object parameter)
        {
            // Editing needs both the base permission and deletability, so an entry that cannot be
            // deleted cannot be edited either.
            var editAllowed = base.CanEditSelected(parameter);
            return editAllowed && this.CanDeleteSelected(parameter);
        }

        protected override int CopyEntity(int catalogId)
        {
            // Takes the first pump whose PumpID matches. A missing pump or a null copy returns -1;
            // otherwise the copy is saved and its PumpID, read after saving, is returned.
            var source = this.CatalogDataService.Get<IImplESPPump>(entity => entity.PumpID == catalogId, true, true).FirstOrDefault();
            if (source == null)
            {
                return -1;
            }

            var copy = ESPPump.Copy(source);
            if (copy == null)
            {
                return -1;
            }

            this.CatalogDataService.Save(copy);
            return copy.PumpID;
        }
        protected override void DeleteEntity(IImplESPPump entity)
        {
            // Entities that are not ESPPump instances are skipped silently and never reach the
            // data service.
            var source = entity as ESPPump;
            if (source == null)
            {
                return;
            }

            this.CatalogDataService.Delete(source);
        }
        protected override IEnumerable<IImplESPPump> SortCatalogEntities(IEnumerable<IImplESPPump> list)
        {
            // Ordered by manufacturer name, then name, then diameter; the base order only breaks
            // ties between entries equal on all three keys.
            return base.SortCatalogEntities(list).
                                OrderBy(i => i.ManufacturerName).
                                ThenBy(i => i.Name).
                                ThenBy(i => i.Diameter);
        }
    }
}
