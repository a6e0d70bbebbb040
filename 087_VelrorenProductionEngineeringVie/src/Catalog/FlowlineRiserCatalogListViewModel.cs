/*
 * Lists catalog pipelines for the flowline and riser catalog, builds editors through the flowline
 * riser factory, and decides whether nominal diameters are shown in SI. The parameterless
 * constructor pulls the view, catalog data and unit settings services from the service directory.
 * Entries are sorted by pipe type, nominal diameter and wall thickness on top of the base sort.
 */
using Velroren.Ocean.Units.Extensible;
using Velroren.Production.Core.ImplM;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Ocean.Units;
using System.Collections.Generic;
using System.Linq;


namespace Velroren.Production.Engineering.Views.Catalog
{
    internal sealed class FlowlineRiserCatalogListViewModel : CatalogListViewModelBase<FlowlineEditor, Pipeline>
    {
        public FlowlineRiserCatalogListViewModel()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<ICatalogDataService>(), ServiceDirectory.GetService<IUnitServiceSettings>(), new FlowlineRiserEditorViewModelFactory())
        {

        }


        public FlowlineRiserCatalogListViewModel(IViewService viewService, ICatalogDataService catalogDataService,IUnitServiceSettings unitServiceSettings, CatalogEditorViewModelFactory<Pipeline> editorViewModelFacatory)
            : base(viewService, catalogDataService, editorViewModelFacatory)
        {
            var extensibleUnitSystem = unitServiceSettings.CurrentUISystem is IExtensibleUnitSystem;
           
            // Millimeters are used only for an extensible UI unit system whose name and reference
            // system name both differ from the Pipesim field string; a non-extensible system, or
            // one that is or refers to that field system, shows inches.
            if (extensibleUnitSystem is false  
                || (extensibleUnitSystem && ((IExtensibleUnitSystem)unitServiceSettings.CurrentUISystem).Name == PipesimUnitsM.PipesimFieldString)
                || (extensibleUnitSystem && ((IExtensibleUnitSystem)unitServiceSettings.CurrentUISystem).ReferenceUnitSystemName == PipesimUnitsM.PipesimFieldString) )
            {
                IsDiameterInSIUnit = false;
            }
            else {
                IsDiameterInSIUnit = true;
            }

        }


        /// <summary>
        /// The property determines the unit for Nominal Diameter (inch or mm)
        /// </summary>
        public bool IsDiameterInSIUnit { get; private set; }

        public override string Title => CoreStrings.FlowlineRiserCatalog;

        protected override IEnumerable<Pipeline> SortCatalogEntities(IEnumerable<Pipeline> list)
        {
            // OrderBy is stable, so the base ordering survives only as the final tie-breaker after
            // the three keys.
            return base.SortCatalogEntities(list)
                .OrderBy(i => i.PipeType)
                .ThenBy(i => i.NominalDiameter)
                .ThenBy(i => i.WallThickness);
        }
    }
}
