/*
 * Lists PCPPump catalog entries and opens editors for them. The parameterless constructor resolves
 * the view and catalog data services from ServiceDirectory and creates a new editor factory. The
 * factory builds a PCPCatalogPumpEditorViewModel from a catalog ID. PCPCatalogPump pairs a pump
 * with two settable numbers for efficiency and nominal rate.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.Views.Catalog
{
    internal sealed class PCPCatalogListViewModel : CatalogListViewModelBase <PCPCatalogPumpEditorView, PCPPump>
    {
        public PCPCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), new PCPCatalogPumpEditorViewModelFactory())
        {
        }

        public PCPCatalogListViewModel(IViewService viewService, 
            ICatalogDataService catalogDataService, 
            CatalogEditorViewModelFactory <PCPPump> editorViewModelFacatory)
            : base(viewService,catalogDataService,editorViewModelFacatory)
        {
        }

        public override string Title
        {
            get { return CoreStrings.PCPCatalog; }
        }

        /// <summary>
        /// Editing is allowed only when the base class allows it and deleting the same selection is
        /// also allowed, so an entry that cannot be deleted cannot be edited either.
        /// </summary>
        protected override bool CanEditSelected(object parameter)
        {
            bool canEdit = base.CanEditSelected(parameter);
            return canEdit && CanDeleteSelected(parameter);
        }

        protected override IEnumerable <PCPPump> SortCatalogEntities(IEnumerable <PCPPump> list)
        {
            // Orders by manufacturer, then name, diameter and nominal rate. This replaces the base
            // order as the primary key; since LINQ sorting is stable, the base order survives only
            // as a final tie-breaker.
            return base.SortCatalogEntities(list).OrderBy(i => i.Manufacturer).ThenBy(i => i.Name).ThenBy(i => i.Diameter).ThenBy(i => i.NominalRate);
        }

    }

    /// <summary>
    /// Factory for creating instance of PCPCatalogPumpEditorViewModel
    /// </summary>
    internal class PCPCatalogPumpEditorViewModelFactory : CatalogEditorViewModelFactory <PCPPump>
    {
        // Return PCPCatalogPumpEditorViewModel instance
        public override CatalogEditorViewModelBase CreateEditorViewModel(int? catalogId)
        {
            // Services are resolved from ServiceDirectory on each call, so each editor gets the
            // instances registered at that moment.
            return new PCPCatalogPumpEditorViewModel(ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IValidationService>(), catalogId);
        }
    }

    public class PCPCatalogPump
    {
        /// <summary>
        /// The pump reference cannot change after construction; the two numbers start at 0 until
        /// they are set.
        /// </summary>
        public PCPCatalogPump(PCPPump pcpPump)
        {
            PCPPump = pcpPump;
        }

        public PCPPump PCPPump { get; private set; }

        public double EfficiencyAtDesignCondition { get; set; }

        public double NominalRateAtDesignSpeed { get; set; }
    }
}
