using System;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Simulation.SystemAnalysis;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
namespace Velroren.Production.Engineering.Simulation.Tasks
{
    /// <summary>
    /// Task for System Analysis
    /// </summary>
    internal class SystemAnalysisTask : SingleBranchSimulationTask
    {
        private readonly IStateService _stateService;
        private readonly IViewService _viewService;

        /// <summary>
        /// Initializes a new instance of the SystemAnalysisTask class.
        /// </summary>
        public SystemAnalysisTask() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the SystemAnalysisTask class.
        /// </summary>
        public SystemAnalysisTask(IViewService viewService, IStateService stateService)
            : base(CoreStrings.SystemAnalysis)
        {
            _viewService = viewService ?? throw new ArgumentNullException("viewService");
            _stateService = stateService ?? throw new ArgumentNullException("stateService");

            // Views are registered at construction so that AddOrActivateView in Launch has a
            // factory and comparer for SystemAnalysisViewModel.
            this.RegisterViews();
        }

        /// <summary>
        /// Gets the image to be displayed when this task is
        /// used in a large button (such as a TaskUi).
        /// </summary>
        public override ImageSource LargeImage
        {
            get { return ImageKey.TaskSystemAnalysis.ToImageSource(ImageSizes.Image32); }
        }

        /// <summary>
        /// Gets the image to be displayed when this task is
        /// used in a small button (such as a validation button within an AttentionInfo).
        /// </summary>
        public override ImageSource SmallImage
        {
            get { return ImageKey.TaskSystemAnalysis.ToImageSource(ImageSizes.Image16); }
        }

        /// <summary>
        /// Gets Description of task.
        /// </summary>
        public override string Description
        {
            get { return CoreStrings.SystemAnalysis_Tooltip; }
        }

        /// <summary>
        /// Gets a value indicating whether the task is running or not.
        /// </summary>
        public override bool IsRunning
        {
            // True while any System Analysis operation is running, whatever its item;
            // GetTaskContextState gives the per-item answer.
            get { return TaskState.GetRunningTasksByOperationType(CoreStrings.SystemAnalysis).Any(); }
        }

        /// <summary>
        /// Gets the KeyTip access text.
        /// </summary>
        public override string KeyTipAccessText
        {
            get
            {
                return "Y";
            }
        }

        /// <summary>
        /// Launches a SystemAnalysis Operation.
        /// </summary>
        /// <returns>True to indicate success, otherwise false.</returns>
        public override bool Launch(out string error)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            // Both strings start empty, so success paths return an empty error; validationError is
            // filled only by ValidateSelectedEquipment.
            string validationError = error = string.Empty;
            bool returnValue = true;

            // With no active context there is nothing to analyse, and later lines dereference
            // ActiveContext.
            if (_stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }

            ModelItem item = _stateService.ActiveContext.TryResolveAs<ModelItem>();

            // An unresolved context or a model item that is not a NamedItem gives null here, so
            // both end in the inactive-item error.
            NamedItem activeItem = item as NamedItem;
            if (activeItem == null || !activeItem.IsActive)
            {
                error = FormatErrorString(CoreStrings.SelectedItemIsInActiveErrorMsg);
                return false;
            }

            // Only non-template well heads, sources, and junctions treated as sources get
            // type-specific checks; any other active named item skips them and goes straight to
            // the operation lookup with returnValue still true.
            if (((activeItem is WellHead) && (!((WellHead)activeItem).IsTemplate)) ||
                ((activeItem is Junction && ((Junction)activeItem).TreatAsSource) || (activeItem is Source)))
            {
                Equipment selectedEquipment = activeItem as Equipment;
                if (selectedEquipment is Source
                    || (selectedEquipment is Junction
                        && ((Junction)selectedEquipment).TreatAsSource))
                {
                    // Get all the active equipment which are downstream for the selected source
                    var downstreamEquipment = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(
                        model.Networks[0],
                        selectedEquipment,
                        null);
                    // Only the first network is searched. If the sole active equipment found is
                    // the source itself, it has no downstream branch; for example, an isolated
                    // source yields a one-item list holding just that source.
                    if (downstreamEquipment.Count == 1 && downstreamEquipment.First().Equals(selectedEquipment))
                    {
                        error = FormatErrorString(CoreStrings.StartEquipmentSelectionErrorMsg1);
                        return false;
                    }
                }
                else if (selectedEquipment is WellHead && !((WellHead)activeItem).IsTemplate)
                {
                    var selectedWellHead = selectedEquipment as WellHead;
                    string solvabilityDotNetInvalidReason;
                    // The solvability reason is appended after the standard message, as "message :
                    // reason".
                    if (!selectedWellHead.IsSolvable(out solvabilityDotNetInvalidReason))
                    {
                        string formattedErrorMessage = string.Format(
                            "{0} : {1}", CoreResourceStrings.Validation_Well_Not_Solvable, solvabilityDotNetInvalidReason);
                        error = FormatErrorString(formattedErrorMessage);
                        return false;
                    }

                    // Check whether a non-tubing well string exists
                    // if yes check whether there are any perforations
                    var topHoleSectionWellString = selectedWellHead.Boreholes[0].WellStrings.FirstOrDefault(x => !x.IsValidTubing);
                    // Only the first non-tubing well string of the first borehole is checked; a
                    // well with no such string, or with no downhole equipment list, passes this
                    // check.
                    if (topHoleSectionWellString != null && topHoleSectionWellString.DownholeEquipment != null)
                    {
                        var perforationCount = topHoleSectionWellString.DownholeEquipment.Count(x => x is Perforation);
                        if (perforationCount == 0)
                        {
                            error = FormatErrorString(CoreStrings.ErrorMessage_NoComp);
                            return false;
                        }
                    }

                    // An injection well needs an inlet
                    if (selectedWellHead.IsInjection && selectedWellHead.WellStreamOutlet == null)
                    {
                        error = FormatErrorString(CoreStrings.ErrorMessage_InletNotDefined);
                        return false;
                    }
                }
                else
                {
                    // Check whether Starting Point is a Single Branch
                    ValidateSelectedEquipment(model, out validationError, ref returnValue, selectedEquipment);
                }
            }

            // Reached as false only when ValidateSelectedEquipment clears returnValue.
            if (!returnValue)
            {
                error = FormatErrorString(validationError);
                return false;
            }

            WorkspaceDataRoot root = TaskBase.GetWorkspaceDataRoot();
            // currentStudy is null when there is no workspace root or no open study; then no
            // existing operation can match and a new one is created.
            Study currentStudy = (root == null) ? (Study)null : root.OpenStudy;

            SystemAnalysisOperation op = null;

            // Operations are reused per study and active context, so relaunching on the same item
            // reactivates the existing analysis instead of adding another.
            foreach (var o in model.Operations)
            {
                // Get System Analysis Operation associated with same study and ModelItem in the Context of Operation
                if (o is SystemAnalysisOperation && currentStudy != null && o.Study == currentStudy
                    && o.Context != null && o.Context.DurableId == _stateService.ActiveContext)
                {
                    op = o as SystemAnalysisOperation;
                    break;
                }
            }

            // Create System Analysis Operation if none exists for the active context
            if (op == null || op.Context.DurableId != _stateService.ActiveContext)
            {
                using (var t = NuDataManager.NewTransaction())
                {
                    op = model.CreateSystemAnalysisOperation();
                    // The new operation is locked before any of its properties are set in this
                    // transaction.
                    t.Lock(op);
                    op.Context = item;
                    // For an item named "W1" this gives "W1 - " followed by the System Analysis
                    // display string.
                    op.Name = string.Format("{0} - {1}", activeItem.Name, CoreStrings.SystemAnalysis);
                    if (root != null)
                    {
                        op.Study = root.OpenStudy;
                    }

                    // The flow-rate condition pressure starts at the model's atmospheric pressure.
                    op.FlowRateConditionPressure = model.AtmosphericPressure;
                    t.Commit();
                }
            }

            // AssignContext is outside of the creation transaction since it will throw a refresh event
            // causing it to unintentionally commit the transaction instead.
            using (var t = NuDataManager.NewTransaction())
            {
                // The context is reassigned on every launch, including when an existing operation
                // was reused.
                t.Lock(op);
                op.AssignContext((ModelItem)item);
                t.Commit();
            }

            var context = new SystemAnalysisModelContext(op);
            // The view service has ViewModelEqualityComparer and ViewModelFactory registered for
            // this pair, used to match an open view or build a new one.
            _viewService.AddOrActivateView<IModelContext, SystemAnalysisViewModel>(context);

            return true;
        }

        /// <summary>
        /// Gets a value indicating whether a System Analysis task is running for the given item.
        /// </summary>
        /// <param name="context">selected item</param>
        /// <returns>true if a task is running for the item otherwise false</returns>
        protected override bool GetTaskContextState(NamedItem context)
        {
            if (context == null)
            {
                return false;
            }

            // Per-item state is keyed by the System Analysis name and the item Id; the cast
            // requires every NamedItem passed here to be a ModelItem.
            return TaskState.GetTaskState(new TaskContext(CoreStrings.SystemAnalysis, ((ModelItem)context).Id));
        }

        private static bool ViewModelEqualityComparer(IModelContext context, SystemAnalysisViewModel model)
        {
            // A context with an invalid durable id never matches, so it cannot activate an
            // existing view.
            return context.DurableIdValid &&
                   model.DataSource.Equals(FacadeAccessor.Resolve<SystemAnalysisOperation>(context.DurableId));
        }

        private static SystemAnalysisViewModel ViewModelFactory(IModelContext modelContext)
        {
            SystemAnalysisViewModel viewModel = null;
            // Returns null for other context types or an invalid id; the view model is built
            // inside the CreateView callback and stays null if that callback does not run.
            if (modelContext is SystemAnalysisModelContext sysAnalysisContext && sysAnalysisContext.DurableIdValid)
            {
                modelContext.CreateView(() =>
                {
                    viewModel =
                        new SystemAnalysisViewModel(
                            FacadeAccessor.Resolve<SystemAnalysisOperation>(sysAnalysisContext.DurableId));
                });
            }

            return viewModel;
        }

        private void RegisterViews()
        {
            // The deserializer lets saved SystemAnalysisModelContext instances be restored into
            // this view type.
            this._viewService.RegisterMainView<IModelContext, SystemAnalysisViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<SystemAnalysisModelContext>,
                ViewModelEqualityComparer,
                false);
        }
    }
}
