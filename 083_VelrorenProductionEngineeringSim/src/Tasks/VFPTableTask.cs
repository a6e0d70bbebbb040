/*
 * Opens the VFP table view for the equipment selected in the workspace, once a series of checks on
 * that equipment has passed. The constructor takes a view service and a state service, then
 * registers a view model factory, a context deserializer and an equality comparer with the view
 * service. Launch reads the active context from the state service and runs checks on it. These
 * check the equipment type, the branch it sits on, the well's completions and lift equipment, and
 * whether a fluid can be found. On the first blocking failure Launch returns false with a
 * formatted error; otherwise it finds or creates a VFPTablesOperation for the open study, assigns
 * the selection as its context inside a transaction, and asks the view service to add or activate
 * the matching view.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Simulation.VFPTable;
using Velroren.Production.Engineering.Simulation.VFPTable.ViewModels;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    /// <summary>
    /// Export VFPTable Task
    /// </summary>
    internal class VFPTableTask : SingleBranchSimulationTask
    {
        /// <summary>
        /// Supplies ActiveContext, the selected item that Launch checks and that becomes the
        /// context of the VFP tables operation.
        /// </summary>
        private readonly IStateService _stateService;
		/// <summary>
		/// Used twice: at construction to register how views are built and matched, and at the end
		/// of Launch to open or activate the view.
		/// </summary>
		private readonly IViewService _viewService;

        /// <summary>
        /// Export VFPTablesTask Instantiation
        /// </summary>
        public VFPTableTask()
			: this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// Export VFPTables Task Instantiation
        /// </summary>
		public VFPTableTask(IViewService viewService, IStateService stateService)
			: base(CoreStrings.VFPTable)
        {
			// Both services are checked before RegisterViews runs, so registration never happens
			// with a null view service; a null argument throws ArgumentNullException.
			_viewService = viewService ?? throw new ArgumentNullException(nameof(viewService));
			_stateService = stateService ?? throw new ArgumentNullException(nameof(stateService));

			// Must stay after the field assignments, because RegisterViews calls _viewService.
			RegisterViews();
        }

        /// <summary>
        /// Command description
        /// For SystemMenu Command tooltip, ribbon, quick access menu, insert object Browser
        /// </summary>
        public override string Description => CoreStrings.VFPTables_Tooltip;

        /// <summary>
        /// Command Groupname
        /// </summary>
        public override string Group => CoreStrings.WellTasks_Label;

        /// <summary>
        /// Command Group tooltip
        /// </summary>
        public override string GroupTooltip => CoreStrings.WellTasks_Tooltip;

        /// <summary>
        /// IsRunning Property
        /// </summary>
        public override bool IsRunning => TaskState.GetRunningTasksByOperationType(CoreStrings.VFPTable).Any();

        /// <summary>
        /// KeyTip access accelerator Property
        /// </summary>
        public override string KeyTipAccessText
        {
            // Single-letter key tip that the ribbon shows for this task.
            get { return "V"; }
        }

        /// <summary>
        /// Command LargeIcon handle
        /// For ribbon module display
        /// </summary>
        public override ImageSource LargeImage => ImageKey.TaskVFPTables.ToImageSource(ImageSizes.Large);

        /// <summary>
        /// Command SmallIcon handle
        /// For SystemMenu, quickaccess toolbar
        /// </summary>
        public override ImageSource SmallImage => ImageKey.TaskVFPTables.ToImageSource(ImageSizes.Small);

        /// <summary>
        /// Invoke VFPTable Task from ribbon
        /// </summary>
		/// <param name="error"></param>
		/// <returns></returns>
		public override bool Launch(out string error)
        {
            // The workspace model is read once and used for the branch lookup, the fluid lookup,
            // the search through existing operations and the creation of a new operation.
            var model = DataHelper.GetCurrentWorkspaceModel();
            // Each failed check overwrites errorMessage, so when several checks fail, the last one
            // that set a message is the one reported; isEquipmentValid starts true and is never
            // set back to true after it becomes false.
            var errorMessage = CoreStrings.Message_NoWellSelected;
            // The out error stays empty on success and is replaced by a formatted message on every
            // false return.
            error = string.Empty;
            var isEquipmentValid = true;

            // With nothing selected, the flag turns false, every later check is skipped and the
            // no-item-selected message is reported.
            if (_stateService.ActiveContext == null)
            {
                isEquipmentValid = false;
                errorMessage = CoreStrings.ErrorMessage_NoItemSelected;
            }
            if (isEquipmentValid)
            {
                // Only a context that resolves as a NamedItem gets the activity check. The
                // inactive message is set even for an active item, but it is only reported when
                // IsActive is false, because the flag then blocks all later checks.
                var namedItem = _stateService.ActiveContext.TryResolveAs<NamedItem>();
                if (namedItem != null)
                {
                    isEquipmentValid = namedItem.IsActive;
                    errorMessage = CoreStrings.ErrorMessage_SelectedItemIsInactive;
                }
            }
            if (isEquipmentValid)
            {
                // Because && binds tighter than ||, the accepted selections are a WellHead whose
                // Model is null, a Junction with TreatAsSource set, or any Source.
                var selectedEquipment = _stateService.ActiveContext.TryResolveAs<ModelItem>() as ModelItem;
                if (selectedEquipment is WellHead && (selectedEquipment as WellHead).Model == null ||
                    selectedEquipment is Junction && (selectedEquipment as Junction).TreatAsSource ||
                    selectedEquipment is Source)
                {
                    //Map end of branch to upstream equipment : gaslift, esp, pcp, source...
                    var selectedNetworkEquipment = selectedEquipment as Equipment;
                    // The branch is looked up in the first network of the model only.
                    var branchEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], selectedNetworkEquipment);
                    WellHead wellHead = null;
                    // More than one well head on the branch is rejected unless the selected item
                    // is an injection well head; for example, a source with two wells on its
                    // branch fails with the multiple-wells message.
                    if (branchEquipments.Count(x => x is WellHead) > 1)
                    {
                        if (selectedNetworkEquipment as WellHead == null || !(selectedNetworkEquipment as WellHead).IsInjection)
                        {
                            isEquipmentValid = false;
                            errorMessage = CoreStrings.ErrorMessage_MultipleWells;
                        }
                    }
                    // A source, or a junction treated as a source, whose branch holds nothing but
                    // itself is rejected as the end of a branch.
                    if (selectedNetworkEquipment is Source || (selectedNetworkEquipment is Junction && (selectedNetworkEquipment as Junction).TreatAsSource))
                    {
                        if (branchEquipments.Count == 1 && branchEquipments.First().Equals(selectedNetworkEquipment))
                        {
                            isEquipmentValid = false;
                            errorMessage = CoreStrings.ErrorMessage_SourceJunctionEndOfBranch;
                        }
                    }
                    else if (selectedNetworkEquipment is WellHead)
                    {
                        var wellHeadSelected = (selectedNetworkEquipment as WellHead);

                        // An unsolvable well returns at once with the solver's reason appended to
                        // the validation text, skipping the remaining checks and errorMessage.
                        if (!wellHeadSelected.IsSolvable(out var isSolvableMessage))
                        {
                            var errorText = $"{CoreResourceStrings.Validation_Well_Not_Solvable} : {isSolvableMessage}";
                            error = FormatErrorString(errorText);
                            return false;
                        }

                        // Only the first borehole is inspected, and within it only the first well
                        // string whose IsValidTubing is false.
                        var notValidTubingString = (selectedNetworkEquipment as WellHead).Boreholes[0].WellStrings.FirstOrDefault(x => !x.IsValidTubing);
                        if (notValidTubingString != null)
                        {
                            if (notValidTubingString.DownholeEquipment != null)
                            {
                                // That string must hold exactly one active perforation: two or
                                // more gives the multi-completion message, zero gives the
                                // no-completion message; a null DownholeEquipment skips this
                                // check.
                                if (notValidTubingString.DownholeEquipment.Count(x => x is Perforation && x.IsActive) > 1)
                                {
                                    isEquipmentValid = false;
                                    errorMessage = CoreStrings.ErrorMessage_MultiComp;
                                }
                                else if (notValidTubingString.DownholeEquipment.Count(x => x is Perforation && x.IsActive) == 0)
                                {
                                    isEquipmentValid = false;
                                    errorMessage = CoreStrings.ErrorMessage_NoComp;
                                }
                            }
                        }
                        // Tubing equipment is collected once and shared by the gas-lift, ESP and
                        // PCP checks below.
                        var tubingEquipments = (selectedNetworkEquipment as WellHead).GetTubingEquipment<NamedItem>();
                        // Multiple active gas-lift injections are rejected only when
                        // UseGasliftValve is false; with valves in use, any count passes.
                        if (!wellHeadSelected.UseGasliftValve)
                        {
                            if (tubingEquipments.Count(x => x is GasLiftInjection && x.IsActive) > 1)
                            {
                                isEquipmentValid = false;
                                errorMessage = CoreStrings.ErrorMessage_MultiGasLift;
                            }
                        }
                        // The ESP and PCP limits apply whatever the gas-lift setting; if both are
                        // exceeded, the PCP message is the one kept because it is checked last.
                        if (tubingEquipments.Count(x => x is ESP && x.IsActive) > 1)
                        {
                            isEquipmentValid = false;
                            errorMessage = CoreStrings.ErrorMessage_MultiESP;
                        }
                        if (tubingEquipments.Count(x => x is PCP && x.IsActive) > 1)
                        {
                            isEquipmentValid = false;
                            errorMessage = CoreStrings.ErrorMessage_MultiPCP;
                        }

                        if (branchEquipments != null)
                        {
                            //stop if branch offtake model is not set
                            var wellHeadSelectedEnd = branchEquipments.FirstOrDefault(x => x is WellHead && (x as WellHead).IsInjection) as WellHead;
                            // An injection well head that is itself the selected item must have a
                            // WellStreamOutlet, because the fluid lookup for injection wells reads
                            // that outlet; without one, Launch returns immediately with the
                            // inlet-not-defined message.
                            if (wellHeadSelectedEnd != null && wellHeadSelectedEnd == selectedNetworkEquipment && wellHeadSelectedEnd.WellStreamOutlet == null)
                            {
                                error = FormatErrorString(CoreStrings.ErrorMessage_InletNotDefined);
                                return false;
                            }
                        }
                    }
                    // Takes the first active well head on the branch whatever was selected, so the
                    // multilayer rejection also applies when a source or junction is selected.
                    wellHead = branchEquipments.FirstOrDefault(x => x is WellHead && x.IsActive) as WellHead;
                    if (wellHead != null && wellHead.IsMultilayered())
                    {
                        isEquipmentValid = false;
                        errorMessage = CoreStrings.ErrorMessage_MultiComp;
                    }
                    //No Dependency with gas lift allocation stream
                    Fluid associatedFluid = null;
                    // Where the fluid comes from depends on the selection: a production well uses
                    // its deepest active inflow, an injection well its outlet stream, a source
                    // itself, and a source junction its SimpleSource.
                    if (selectedNetworkEquipment is WellHead)
                    {
                        var wellHeadSelected = (selectedNetworkEquipment as WellHead);
                        if (!wellHeadSelected.IsInjection)
                        {
                            var deepestActiveInflow = wellHeadSelected.FindDeepestActiveInflow();
                            associatedFluid = deepestActiveInflow.GetAssociatedFluid(model);
                        }
                        else
                        {
                            associatedFluid = wellHeadSelected.WellStreamOutlet.GetAssociatedFluid(model);
                        }
                    }
                    else if (selectedNetworkEquipment is Source)
                    {
                        associatedFluid = (selectedNetworkEquipment as Source).GetAssociatedFluid(model);
                    }
                    else if (selectedNetworkEquipment is Junction)
                    {
                        var selectedNetworkEquipmentJunction = selectedNetworkEquipment as Junction;
                        // A source junction without a SimpleSource leaves the fluid null, which
                        // leads to the no-fluid message below.
                        if (selectedNetworkEquipmentJunction.TreatAsSource && selectedNetworkEquipmentJunction.SimpleSource != null)
                        {
                            associatedFluid = selectedNetworkEquipmentJunction.SimpleSource.GetAssociatedFluid(model);
                        }
                    }
                    if (associatedFluid == null)
                    {
                        isEquipmentValid = false;
                        // The no-fluid message is formatted with the selected equipment's name.
                        errorMessage = string.Format(CoreStrings.ErrorMessage_NoFluidDefined, selectedNetworkEquipment.Name);
                    }
                }
                else if (selectedEquipment is Junction && !(selectedEquipment as Junction).TreatAsSource)
                {
                    var selectedNetworkEquipment = selectedEquipment as Equipment;
                    var branchEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], selectedNetworkEquipment);
                    // For a junction not treated as a source, the message tells apart a junction
                    // that is alone on its branch from one that is not.
                    if (branchEquipments.Count == 1 && branchEquipments.First().Equals(selectedNetworkEquipment))
                    {
                        errorMessage = CoreStrings.ErrorMessage_JunctionEndOfBranch;
                    }
                    else
                    {
                        errorMessage = CoreStrings.ErrorMessage_JunctionIsNotSource;
                    }
                }
                else if (_stateService.ActiveContext == null)
                {
                    errorMessage = CoreStrings.ErrorMessage_NoEquipmentSelected;
                }
                else
                {
                    // Any other kind of selected item is reported as the wrong equipment.
                    errorMessage = CoreStrings.ErrorMessage_WrongEquipmentSelected;
                }
            }

            if (isEquipmentValid == false)
            {
                // The message is passed through FormatErrorString before being returned to the
                // caller.
                error = FormatErrorString(errorMessage);
                return false;
            }

            VFPTablesOperation vfpTablesOperation = null;
            // The workspace data root provides the open study, which is used both to match an
            // existing operation and to stamp a new one.
            var wsdr = GetWorkspaceDataRoot();
            //Retrieve the operation created from the ribbon
            foreach (Operation operation in model.Operations)
            {
                // An operation matches on type, open study and current selection; because the loop
                // does not break, the last match in model.Operations is the one used.
                var selectedEquipment = _stateService.ActiveContext.TryResolveAs<ModelItem>() as ModelItem;
                if (operation is VFPTablesOperation && operation.Study == wsdr.OpenStudy && operation.Context == selectedEquipment)
                {
                    vfpTablesOperation = operation as VFPTablesOperation;
                }
            }
            //Create the operation if it doesn't exist yet
            if (vfpTablesOperation == null)
            {
                // A new operation is created in its own transaction, locked before its name and
                // study are set, and committed, so it already exists when the context is assigned
                // below.
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    vfpTablesOperation = model.CreateVFPTablesOperation();
                    transaction.Lock(vfpTablesOperation);
                    // The operation is named after the selected item followed by the task label.
                    vfpTablesOperation.Name = $"{_stateService.ActiveContext.TryResolveAs<NamedItem>().Name} - {CoreStrings.VFPTable}";
                    vfpTablesOperation.Study = wsdr.OpenStudy;
                    transaction.Commit();
                }
            }

            // The context is assigned again on every launch, whether the operation was found or
            // newly created. The AssignContext overload follows the runtime type (WellHead, Source
            // or Junction), and any other type leaves the context as it was.
            using (var transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(vfpTablesOperation);
                var tempResolveContext = _stateService.ActiveContext.TryResolveAs<ModelItem>();
                if (tempResolveContext is WellHead)
                {
                    vfpTablesOperation.AssignContext(tempResolveContext as WellHead);
                }
                else if (tempResolveContext is Source)
                {
                    vfpTablesOperation.AssignContext(tempResolveContext as Source);
                }
                else if (tempResolveContext is Junction)
                {
                    vfpTablesOperation.AssignContext(tempResolveContext as Junction);
                }
                transaction.Commit();
            }
            // Wraps the operation so the view service can either match an open view through the
            // registered comparer or build one through the factory.
            var viewModelContext = new VFPTableModelContext(vfpTablesOperation);

            // Returns true only after the view has been added or activated.
            _viewService.AddOrActivateView<IModelContext, VFPTableViewModel>(viewModelContext);
            return true;
        }

        /// <summary>
        /// Checks if selected item corresponds to VFPTABLES task model
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>true if task can process the current context item</returns>
        protected override bool GetTaskContextState(NamedItem context)
        {
            // In black-box fluid mode the method returns true without consulting TaskState;
            // otherwise it asks TaskState for the state keyed by the task name and the context's
            // id.
            var model = DataHelper.GetCurrentWorkspaceModel();
            // Well model as black box - Vertical flow table generator
            // User shouldn't be able to generate VFP tables in black-box fluid mode
            if (model.FluidType == FluidMode.BlackBox)
                return true;

            return TaskState.GetTaskState(new TaskContext(CoreStrings.VFPTable, context.Id));
        }

        /// <summary>
        /// Comparision method for ViewModel ModelContext equality
        /// </summary>
        /// <param name="context">model context</param>
        /// <param name="model">view model</param>
        /// <returns>bool</returns>
        private static bool ViewModelEqualityComparer(IModelContext context, VFPTableViewModel model)
        {
            // A view matches when the context's durable id is valid and resolves to the same
            // VFPTablesOperation that the view model uses as its data source.
            return context.DurableIdValid && model.DataSource.Equals(FacadeAccessor.Resolve<VFPTablesOperation>(context.DurableId));
        }

        /// <summary>
        /// Factory for view models
        /// </summary>
        /// <param name="modelContext">Model context</param>
        /// <returns>View model</returns>
        private static VFPTableViewModel ViewModelFactory(IModelContext modelContext)
        {
            VFPTableViewModel viewModel = null;

            // Only a VFPTableModelContext with a valid durable id yields a view model; any other
            // context returns null.
            if (modelContext is VFPTableModelContext vfpTableModelContext && vfpTableModelContext.DurableIdValid)
            {
                // The view model is assigned inside the lambda given to CreateView, so viewModel
                // stays null unless that lambda is run.
                modelContext.CreateView(() => viewModel = new VFPTableViewModel(FacadeAccessor.Resolve<VFPTablesOperation>(vfpTableModelContext.DurableId)));
            }

            return viewModel;
        }

        /// <summary>
        /// Handles registering/display of multiple views for single model
        /// </summary>
        private void RegisterViews()
        {
            // Registers the factory, a deserializer that rebuilds a VFPTableModelContext from a
            // stream, and the equality comparer used to find an already open view.
            _viewService.RegisterMainView<IModelContext, VFPTableViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<VFPTableModelContext>,
                ViewModelEqualityComparer,
                false);
        }

    }
}
