/*
 * Validates the currently selected network item and opens a pressure/temperature profile view for
 * it. Launch checks the active context from the state service, then reuses or creates a
 * PressureTempProfileOperation in the model. Both creating and updating that operation happen
 * inside data-manager transactions. It then asks the view service to add or activate the profile
 * view. The constructor registers the view factory, deserializer and equality comparer with the
 * view service, so the view service can later build or match views for a given operation context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Simulation.PTProfile.ViewModels;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using CommonStrings = Velroren.Production.Engineering.Model.StandardDomain.CoreResourceStrings;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    /// <summary>
    /// Runs the single-branch task for a well head, a source, or a junction treated as a source,
    /// and relies on the base class for the task's enabled or disabled state.
    /// </summary>
    internal class PressureTemperatureProfileTask : SingleBranchSimulationTask
    {
        #region private fields
        private readonly IStateService _stateService;
        private readonly IViewService _viewService;
        #endregion

        #region ctor
        /// <summary>
        /// This constructor overload is used to create instance of PressureTemperatureProfileTask as IOC for TierService does not take params.
        /// </summary>
        public PressureTemperatureProfileTask() :
            this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// Both services are required; the parameterless overload resolves them from
        /// ServiceDirectory and passes them here.
        /// </summary>
        public PressureTemperatureProfileTask(IViewService viewService, IStateService stateService) :
            base(CoreStrings.PressureTemperatureProfile)
        {
            _viewService = viewService ?? throw new ArgumentNullException("viewService");
            _stateService = stateService ?? throw new ArgumentNullException("stateService");

            // Registration happens once for each instance, so the view service knows how to build
            // a PTProfileViewModel before Launch asks it to show one.
            RegisterViews();

        }
        #endregion

        #region Properties

        public override string Description
        {
            get { return CoreStrings.PTProfile_Tooltip; }
        }
        public override bool IsRunning
        {
            // True while any PT profile task is running, whatever item it was started for.
            get { return TaskState.GetRunningTasksByOperationType(CoreStrings.PTProfile).Any(); }
        }

        public override string KeyTipAccessText
        {
            get { return "P"; }
        }

        public override ImageSource LargeImage
        {
            get { return ImageKey.TaskPTProfile.ToImageSource(ImageSizes.Image32x32); }
        }

        public override ImageSource SmallImage
        {
            get { return ImageKey.TaskPTProfile.ToImageSource(ImageSizes.Image16x16); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Launches Single-branch task (PT Profile)
        /// </summary>
        public override bool Launch(out string error)
        {

            var model = DataHelper.GetCurrentWorkspaceModel();
            // The out parameter starts empty, so a successful launch reports an empty error
            // string.
            string errorMsg = error = string.Empty;
            bool isvalid = true;
            if (_stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }

            // The selection must resolve to an active NamedItem; a null result or an inactive item
            // gives the same inactive-item error.
            ModelItem resolvedActiveContext = _stateService.ActiveContext.TryResolveAs<ModelItem>();

            //Check whether the selected equipment is active or not if not then report the error and return
            NamedItem namedItemresolvedActiveContext = resolvedActiveContext as NamedItem;

            if (namedItemresolvedActiveContext == null||!namedItemresolvedActiveContext.IsActive)
            {
                error = FormatErrorString(CoreStrings.SelectedItemIsInActiveErrorMsg);
                return false;
            }

            // Validation applies only to non-template well heads, sources and junctions treated as
            // sources. Any other item type passes straight on to the operation lookup with isvalid
            // still true.
            if ((resolvedActiveContext is WellHead && !((WellHead)resolvedActiveContext).IsTemplate) ||
                (resolvedActiveContext is Junction && ((Junction)resolvedActiveContext).TreatAsSource) ||
                resolvedActiveContext is Source)
            {
                Equipment equipment = resolvedActiveContext as Equipment;

                //if source	 or  junction treated as a source validate selected source /junction
                if (equipment is Source || (equipment is Junction && ((Junction)equipment).TreatAsSource))
                {

                    // Only the first network is searched. If the active branch contains nothing
                    // but the start equipment itself, there is no branch to profile, and the
                    // launch is refused.
                    List<NamedItem> activebranchequipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], equipment);

                    if (activebranchequipments.Count == 1 && activebranchequipments.First().Equals(equipment))
                    {
                        error = FormatErrorString(CoreStrings.StartEquipmentSelectionErrorMsg1);
                        return false;
                    }
                }
                else if (equipment is WellHead && !((WellHead)resolvedActiveContext).IsTemplate)
                {
                    WellHead wellHead = equipment as WellHead;
                    string msg;
                    // IsSolvable supplies its own reason, which is shown after the generic
                    // not-solvable text as "<not solvable> : <reason>".
                    if (!wellHead.IsSolvable(out msg))
                    {
                        string message = string.Format(
                                    "{0} : {1}",
                                    CommonStrings.Validation_Well_Not_Solvable,
                                    msg);
                        error = FormatErrorString(message);
                        return false;
                    }
                    // Only the first borehole is inspected, and only the first well string there
                    // whose tubing is not valid. That string fails only if it has downhole
                    // equipment and none of it is a Perforation; a null DownholeEquipment list is
                    // not treated as an error.
                    WellString wellstringinvalidtubing = wellHead.Boreholes[0].WellStrings.FirstOrDefault(x => x.IsValidTubing == false);
                    if (wellstringinvalidtubing != null && wellstringinvalidtubing.DownholeEquipment != null)
                    {
                        int count = wellstringinvalidtubing.DownholeEquipment.Count(x => x is Perforation);

                        if (count == 0)
                        {
                            error = FormatErrorString(CoreStrings.ErrorMessage_NoComp);
                            return false;
                        }

                    }
                    //Validate Injector well inlet vertex exists
                    if (wellHead.IsInjection && wellHead.WellStreamOutlet == null)
                    {
                        error = FormatErrorString(CoreStrings.ErrorMessage_InletNotDefined);
                        return false;
                    }
                }
                else
                {
                    ValidateSelectedEquipment(model, out errorMsg, ref isvalid, equipment);
                }
            }

            // isvalid and errorMsg are only changed by ValidateSelectedEquipment. That method sets
            // isvalid to false on every path, so reaching it always ends here with its message.
            if (!isvalid)
            {
                error = FormatErrorString(errorMsg);
                return false;
            }

            // Reuse needs an open study. When there is no workspace root or no open study,
            // currentStudy is null, nothing matches, and a new operation is always created.
            WorkspaceDataRoot workspaceDataRoot = GetWorkspaceDataRoot();
            Study currentStudy = workspaceDataRoot == null ? null : workspaceDataRoot.OpenStudy;

            PressureTempProfileOperation pressureTempProfileOperation = null;
            foreach (Operation operation in model.Operations)
            {
                // An existing operation is reused only if it belongs to the open study and its
                // context's DurableId equals the current selection. The first match wins.
                if (operation is PressureTempProfileOperation && currentStudy != null && operation.Study == currentStudy && operation.Context != null && operation.Context.DurableId == _stateService.ActiveContext)
                {
                    pressureTempProfileOperation = operation as PressureTempProfileOperation;
                    break;
                }
            }
            if (pressureTempProfileOperation == null || pressureTempProfileOperation.Context.DurableId != _stateService.ActiveContext)
            {
                // The new operation is locked before its Context, Name and Study are set, and
                // everything is committed together.
                using (INuTransaction innerTransaction = NuDataManager.NewTransaction())
                {
                    //Create PTPrifile Operation and then update with required data
                    pressureTempProfileOperation = model.CreatePressureTempProfileOperation();
                    innerTransaction.Lock(pressureTempProfileOperation);
                    pressureTempProfileOperation.Context = resolvedActiveContext;
                    // For example, a selected item named "W1" produces an operation named "W1 - "
                    // followed by the PressureTemperatureProfile resource string.
                    pressureTempProfileOperation.Name = string.Format("{0} - {1}", namedItemresolvedActiveContext.Name, CoreStrings.PressureTemperatureProfile);
                    if (workspaceDataRoot != null)
                    {
                        pressureTempProfileOperation.Study = workspaceDataRoot.OpenStudy;
                    }
                    innerTransaction.Commit();
                }
            }
            // This runs for both reused and new operations, so AssignContext is always applied to
            // the resolved selection in its own transaction before the view opens.
            using (INuTransaction innerTransaction = NuDataManager.NewTransaction())
            {
                innerTransaction.Lock(pressureTempProfileOperation);
                pressureTempProfileOperation.AssignContext(resolvedActiveContext);
                innerTransaction.Commit();
            }

            // The view service compares this context with open views through
            // ViewModelEqualityComparer, so launching again for the same operation can activate
            // the existing view instead of adding a new one.
            _viewService.AddOrActivateView<IModelContext, PTProfileViewModel>(new PTProfileModelContext(pressureTempProfileOperation));

            return true;
        }
        #endregion

        /// <summary>
        /// A null context counts as not selected. Otherwise the task-state lookup is keyed by the
        /// PT profile operation type and the item's Id.
        /// </summary>
        protected override bool GetTaskContextState(NamedItem context)
        {
            if (context == null)
                return false;

            return TaskState.GetTaskState(new TaskContext(CoreStrings.PTProfile, context.Id));
        }

        #region View registration
        /// <summary>
        /// Matches an open view to a context only when the context's DurableId is valid and
        /// resolves to the same operation the view model displays.
        /// </summary>
        private static bool ViewModelEqualityComparer(IModelContext context, PTProfileViewModel model)
        {
            return context.DurableIdValid &&
                   model.DataSource.Equals(FacadeAccessor.Resolve<PressureTempProfileOperation>(context.DurableId));
        }

        /// <summary>
        /// Returns null for any context that is not a PTProfileModelContext, or whose DurableId is
        /// invalid. Otherwise viewModel is assigned inside the CreateView callback.
        /// </summary>
        private static PTProfileViewModel ViewModelFactory(IModelContext modelContext)
        {
            PTProfileViewModel viewModel = null;
            var context = modelContext as PTProfileModelContext;
            if (context != null && context.DurableIdValid)
            {
                modelContext.CreateView(() => viewModel = new PTProfileViewModel(FacadeAccessor.Resolve<PressureTempProfileOperation>(context.DurableId)));
            }
            return viewModel;
        }

        private void RegisterViews()
        {
            // The deserializer lets the view service rebuild a PTProfileModelContext from a
            // stream, which then goes through ViewModelFactory like a live context.
            _viewService.RegisterMainView<IModelContext, PTProfileViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<PTProfileModelContext>,
                ViewModelEqualityComparer,
                false);
        }
        #endregion
    }
}
