/*
 * Lets the user pick a catalog pipeline and copies its inside diameter, wall thickness and
 * roughness onto a pipe domain object. On construction it chooses the diameter unit the same way
 * as the catalog list, loads the sorted catalog, and preselects the entry whose three values match
 * the pipe's current ones. Applying, through the command or a dialog commit, is allowed only while
 * a pipeline is selected and writes the values inside a data transaction that locks the pipe.
 * Virtual match and update methods let a subclass change which fields are compared and copied.
 */
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using JetBrains.Annotations;
using Velroren.Production.Core.ImplM;

namespace Velroren.Production.Engineering.Views.Catalog
{
    /// <summary>
    /// Dialog for the Catalog Selector.
    /// </summary>
    public class FlowlineRiserCatalogSelectorViewModel : ViewModel
    {
        [NotNull]
        private readonly Pipe _domainObject;
        [NotNull]
        private readonly ICatalogDataService _catalogDataService;
        [CanBeNull]
        private IEnumerable<Pipeline> _pipelines;
        [CanBeNull]
        private Pipeline _selectedPipeline;
        /// <summary>
        /// The property determines the unit for Nominal Diameter (inch or mm)
        /// </summary>
        public bool IsDiameterInSIUnit { get;  }

        public FlowlineRiserCatalogSelectorViewModel([NotNull] Pipe domainObject)
          : this(ServiceDirectory.GetService<ICatalogDataService>(),ServiceDirectory.GetService<IUnitServiceSettings>(), domainObject)
        {

        }

        public FlowlineRiserCatalogSelectorViewModel([NotNull] ICatalogDataService catalogDataService,IUnitServiceSettings unitServiceSettings, [NotNull] Pipe domainObject)
        {
            if (domainObject == null) throw new ArgumentNullException("domainObject");

            _domainObject = domainObject;
            _catalogDataService = catalogDataService;
           
            ApplySelectionCommand = new RelayCommand(ApplySelection, CanApplySelection);

            var extensibleUnitSystem = unitServiceSettings.CurrentUISystem is IExtensibleUnitSystem;
            if (extensibleUnitSystem is false || (extensibleUnitSystem && ((IExtensibleUnitSystem)unitServiceSettings.CurrentUISystem).Name == PipesimUnitsM.PipesimFieldString) || (extensibleUnitSystem && ((IExtensibleUnitSystem)unitServiceSettings.CurrentUISystem).ReferenceUnitSystemName == PipesimUnitsM.PipesimFieldString))
            {
                IsDiameterInSIUnit = false;
            }
            else {
                IsDiameterInSIUnit = true;
            }

            // Runs last, once the catalog service and pipe that loading and matching use are
            // stored.
            Initialize();
        }
        /// <summary>
        /// Initialization function.
        /// </summary>
        protected void Initialize()
        {
            RefreshPipelines();
            // Replaces the default picked by RefreshPipelines; when no entry matches the pipe, the
            // selection becomes null and applying stays disabled until the user chooses one.
            SelectedPipeline = FindSelectedPipeline();
        }
        /// <summary>
        /// Find the selected pipeline data.
        /// </summary>
        /// <returns>Selected pipeline data if found.</returns>
        [CanBeNull]
        protected virtual Pipeline FindSelectedPipeline()
        {
            // Compares the same three fields that updateDomainObject writes, so after an apply the
            // applied entry is found again as long as the catalog entry is unchanged.
            return Pipelines.FirstOrDefault(i => DataHelper.AlmostEqual(i.Roughness, _domainObject.Roughness) && DataHelper.AlmostEqual(i.WallThickness, _domainObject.WallThickness) && DataHelper.AlmostEqual(i.InsideDiameter, _domainObject.InnerDiameter));
        }
        /// <summary>
        /// Get the domain object of the view model.
        /// </summary>
        /// <returns>The domain object passed to the view model.</returns>
        [NotNull]
        protected Pipe DomainObject()
        {
            return _domainObject;
        }

        /// <summary>
        /// Gets the title of the dialog.
        /// </summary>
        public override string Title => CoreStrings.FlowlineRiserCatalog;

        /// <summary>
        /// Applying the selection to uiConfiguration.
        /// </summary>
        [NotNull]
        public ICommand ApplySelectionCommand { get; }

        /// <summary>
        /// Get or set the list of pipelines.
        /// </summary>
        [CanBeNull]
        public IEnumerable<Pipeline> Pipelines
        {
            get
            {
                return _pipelines;
            }

            private set
            {
                _pipelines = value;
                // Raises change notification so bindings to the list refresh.
                OnPropertyChanged("Pipelines");
            }
        }

        /// <summary>
        /// Get or set the selected pipeline.
        /// </summary>
        [CanBeNull]
        public Pipeline SelectedPipeline
        {
            get
            {
                return _selectedPipeline;
            }

            set
            {
                _selectedPipeline = value;
                OnPropertyChanged("SelectedPipeline");
            }
        }

        /// <summary>
        /// Reloads the catalog in the same order as the catalog list view: pipe type, nominal
        /// diameter, then wall thickness.
        /// </summary>
        private void RefreshPipelines()
        {
            var list = _catalogDataService
                .Get<Pipeline>(false)
                .OrderBy(i => i.PipeType)
                .ThenBy(i => i.NominalDiameter)
                .ThenBy(i => i.WallThickness)
                .ToList();

            // The ID is captured before the list is replaced so the same entry can be reselected
            // among the new instances; with no prior selection the first entry is taken, or null
            // for an empty catalog.
            var selectedPipelineId = SelectedPipeline != null ? SelectedPipeline.ID : (int?)null;

            Pipelines = list;
            SelectedPipeline = selectedPipelineId == null
                ? Pipelines.FirstOrDefault()
                : Pipelines.FirstOrDefault(i => selectedPipelineId == i.ID);
        }

        /// <inheritdoc/>
        protected override bool OnValidate()
        {
            // The dialog is valid exactly when a pipeline is selected.
            return CanApplySelection(null);
        }

        /// <inheritdoc/>
        protected override bool OnCommit()
        {
            // Values are written before the base commit runs; with no selection ApplySelection
            // returns without changes.
            ApplySelection(null);

            return base.OnCommit();
        }

        private bool CanApplySelection(object o)
        {
            return SelectedPipeline != null;
        }

        private void ApplySelection(object o)
        {
            if (!CanApplySelection(o))
            {
                return;
            }

            // The pipe is locked before it is modified, and the changes are committed only when
            // updateDomainObject returns normally.
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(_domainObject);
                updateDomainObject();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Updates the domain object.
        /// </summary>
        protected virtual void updateDomainObject()
        {
            _domainObject.InnerDiameter = SelectedPipeline.InsideDiameter;
            _domainObject.WallThickness = SelectedPipeline.WallThickness;
            // A catalog entry without roughness writes NaN to the pipe.
            _domainObject.Roughness = SelectedPipeline.Roughness ?? double.NaN;
        }
    }
}
