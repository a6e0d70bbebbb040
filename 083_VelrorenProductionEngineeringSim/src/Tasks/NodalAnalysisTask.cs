using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Simulation.NodalAnalysis;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Linq;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    /// <summary>
    /// Nodal Analysis task.
    /// </summary>
    internal class NodalAnalysisTask : SingleBranchSimulationTask
    {
        /// <summary>
        /// The view service
        /// </summary>
        private readonly IViewService _viewService;

        /// <summary>
        /// Parameterless form resolves the view service from the service directory; the other
        /// constructor rejects a null service.
        /// </summary>
        public NodalAnalysisTask()
            : this(ServiceDirectory.GetService<IViewService>())
        { }

        public NodalAnalysisTask(IViewService viewService)
            : base(CoreStrings.NodalAnalysis)
        {
            _viewService = viewService ?? throw new ArgumentNullException(nameof(viewService));

            //register the view
            RegisterViews();
        }

        /// <summary>
        /// Gets the name of the tool.
        /// </summary>
        /// <value>The name of the tool.</value>
        public override string Description => CoreStrings.NodalAnalysis_Tooltip;

        /// <summary>
        /// Gets a value indicating whether this instance is the task is running or not.
        /// </summary>
        /// <value><c>true</c> if this instance is running; otherwise, <c>false</c>.</value>
        public override bool IsRunning => TaskState.GetRunningTasksByOperationType(CoreStrings.NodalAnalysis).Any();

        /// <summary>
        /// Gets the key tip access text.
        /// </summary>
        /// <value>The key tip access text.</value>
        public override string KeyTipAccessText => "A";

        /// <summary>
        /// Gets the large image.
        /// </summary>
        /// <value>The large image.</value>
        public override ImageSource LargeImage => ImageKey.TaskNodalAnalysis.ToImageSource(ImageSizes.Size32);

        /// <summary>
        /// Gets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public override ImageSource SmallImage => ImageKey.TaskNodalAnalysis.ToImageSource(ImageSizes.Size16);

        /// <summary>
        /// Verifies if the task can start for the current selected equipment.
        /// </summary>
        /// <param name="error">Error to if the task can't be started.</param>
        /// <returns>True if the task can start otherwise false and error in error variable.</returns>
        public override bool Launch(out string error)
        {
            IStateService stateService = ServiceDirectory.GetService<IStateService>();

            var model = DataHelper.GetCurrentWorkspaceModel();
            string errorMsg = error = string.Empty;
            bool isValid = true;
            ValidateActiveContext(stateService, model, ref errorMsg, ref isValid);

            if (isValid)
            {
                ModelItem item = stateService.ActiveContext.TryResolveAs<ModelItem>();
                WorkspaceDataRoot workspaceDataRoot = GetWorkspaceDataRoot();
                var openStudy = workspaceDataRoot?.OpenStudy;
                NodalAnalysisOperation op = null;

                // Only an operation of the open study whose context is the active selection is
                // reused; with no open study nothing matches and a new operation is always
                // created.
                foreach (Operation operation in model.Operations)
                {
                    if (operation is NodalAnalysisOperation
                        && openStudy != null && operation.Study == openStudy
                        && operation.Context != null
                        && operation.Context.DurableId == stateService.ActiveContext)
                    {
                        op = operation as NodalAnalysisOperation;
                        break;
                    }
                }
                // The loop already matches on the active context, so this second check only
                // matters when no operation was found; a new operation is created in its own
                // transaction and bound to the open study when one exists.
                if (op == null || op.Context.DurableId != stateService.ActiveContext)
                {
                    using (var t = NuDataManager.NewTransaction())
                    {
                        op = model.CreateNodalAnalysisOperation();
                        t.Lock(op);

                        op.Context = item;
                        // The cast assumes the resolved item is a NamedItem; the name is built
                        // from it, for example a well named "W1" gives "W1 - " followed by the
                        // nodal analysis caption.
                        op.Name = ((NamedItem)item).Name + " - " + CoreStrings.NodalAnalysis;

                        if (workspaceDataRoot != null)
                        {
                            op.Study = workspaceDataRoot.OpenStudy;
                        }
                        t.Commit();
                    }
                }

                // The context is assigned again even when an existing operation was reused, so a
                // reused operation is refreshed against the current item before the view opens.
                using (var t = NuDataManager.NewTransaction())
                {
                    t.Lock(op);
                    op.AssignContext(item);
                    t.Commit();
                }

                // Executes UI part of NodalAnalysisTask.
                isValid = AssignNodalPoint(op, ref errorMsg, ref error);
            }
            // Errors are formatted only when a message was set; a cancelled dialog leaves the
            // message empty and the error null.
            if (isValid)
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(errorMsg))
            {
                error = FormatErrorString(errorMsg);
            }
            return false;
        }

        /// <summary>
        /// Assign Nodal point of specified operation
        /// </summary>
        /// <param name="operation">Specified nodal operation.</param>
        /// <param name="errorMsg"></param>
        /// <param name="error"></param>
        private bool AssignNodalPoint(NodalAnalysisOperation operation, ref string errorMsg, ref string error)
        {
            bool isValid = true;

            MeasurementPoint measurementPoint = operation.MeasurementPoint;

            var measPointsOnBranchList = DisplaySensitivitiesHelper
                    .FindMeasurementPointsForBranch(
                    operation.Model.Networks[0], operation.Producer, null);

            if (measPointsOnBranchList.Count > 0)
            {
                // A stored measurement point that is no longer on the producer's branch is
                // replaced by the first point found on it, so the view never opens on a point
                // outside the branch.
                if ((measurementPoint != null && !measPointsOnBranchList.Contains(measurementPoint))
                        || measurementPoint == null)
                {
                    measurementPoint = measPointsOnBranchList[0];
                }
            }

            if (measurementPoint != null)
            {
                // The write is skipped when the point is unchanged, which avoids an extra
                // transaction each time the task is launched.
                if (operation.MeasurementPoint != measurementPoint)
                {
                    using (var t = NuDataManager.NewTransaction())
                    {
                        t.Lock(operation);
                        operation.MeasurementPoint = measurementPoint;
                        t.Commit();
                    }
                }

                NodalAnalysisModelContext modelContext = new NodalAnalysisModelContext(operation);
                _viewService.AddOrActivateView<IModelContext, NodalAnalysisViewModel>(modelContext);
            }
            else if (operation.Producer is WellHead wellHead)
            {
                //If there is no compression component and preserve pressure component in downhole equipment,
                //need to create nodal point before this task.
                WellString workString = wellHead.DefaultBorehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
                if (workString != null && workString.DownholeEquipment != null)
                {
                    //Check if there are completions.
                    var perforationsCount = workString.DownholeEquipment.Count(x => x is Perforation);
                    // A nodal point needs at least one perforation below it, so with none the task
                    // fails with the no-completion message.
                    if (perforationsCount == 0)
                    {
                        //Show error message.
                        isValid = false;
                        errorMsg = CoreStrings.ErrorMessage_NoComp;
                    }
                    else
                    {
                        //Get a default position for Nodal and display the model view
                        var viewModel = new CreateWellHeadNPViewModel();
                        // Cancelling the dialog, or choosing None, ends the task with a null error
                        // so the caller shows no message.
                        if (_viewService.ShowDialog<CreateWellHeadNPView>(viewModel, DialogMode.OK) && viewModel.SelectedWellHeadNPPosition != WellNodalPointPosition.Undefined)
                        {
                            using (var t = NuDataManager.NewTransaction())
                            {
                                t.Lock(operation);
                                operation.MeasurementPoint = wellHead.CreateNodalPoint(viewModel.SelectedWellHeadNPPosition);
                                t.Commit();
                            }

                            // Listeners are told the well equipment changed before the flow path
                            // is refreshed, so they see the new nodal point.
                            ServiceDirectory.GetService<IStateService>()?.FireStateChangedEvent(new ActionEventArgs<string, object, object>("topic://WellEquipmentModified", operation.MeasurementPoint, null));

                            wellHead.RefreshFlowPath();

                            //launch the perform nodal analysis after creating nodal point
                            viewModel.Dispose();
                            NodalAnalysisModelContext modelContext = new NodalAnalysisModelContext(operation);
                            _viewService.AddOrActivateView<IModelContext, NodalAnalysisViewModel>(modelContext);
                        }
                        else
                        {
                            error = null;
                            return false;
                        }
                    }
                }
            }
            else if (operation.Producer is Source || (operation.Producer is Junction junction && junction.TreatAsSource))
            {
                //Check if at least one WellHead or one nodal point is set before Junction or
                //Source equipment and also after the Junction or Source equipment (if existing)

                Equipment equipment =
                    operation.Producer is Source
                        ? operation.Producer
                        : ((Junction)operation.Producer).SimpleSource;
                measPointsOnBranchList = DisplaySensitivitiesHelper
                    .FindMeasurementPointsForBranch(
                    operation.Model.Networks[0], equipment, null);
                if (measPointsOnBranchList.Count > 0)
                {
                    NodalAnalysisModelContext modelContext = new NodalAnalysisModelContext(operation);
                    _viewService.AddOrActivateView<IModelContext, NodalAnalysisViewModel>(modelContext);
                }
                else
                {
                    isValid = false;
                    errorMsg = CoreStrings.CreateNodalPointMessage;
                }
            }
            else
            {
                // The equipment is combination so no need to do anything.
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Gets the state of the task.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        protected override bool GetTaskContextState(NamedItem context)
        {
            if (context == null)
            {
                return false;
            }

            return TaskState.GetTaskState(new TaskContext(CoreStrings.NodalAnalysis, context.Id));
        }

        /// <summary>
        /// Validates the active context.
        /// </summary>
        /// <param name="stateService">The state service.</param>
        /// <param name="model">Model</param>
        /// <param name="errorMsg"></param>
        /// <param name="isvalid"></param>
        private static void ValidateActiveContext(IStateService stateService, Model.StandardDomain.Model model, ref string errorMsg, ref bool isvalid)
        {
            // Without a state service or a selection there is nothing to analyse, so the check
            // stops here.
            if (stateService == null || stateService.ActiveContext == null)
            {
                isvalid = false;
                errorMsg = CoreStrings.NoEquipmentSelectionErrorMsg;
                return;
            }

            ModelItem modelItem = stateService.ActiveContext.TryResolveAs<ModelItem>();

            if (modelItem is NamedItem item)
            {
                // Inactive items are rejected before any equipment-specific check runs.
                isvalid = item.IsActive;
                if (!isvalid)
                {
                    errorMsg = CoreStrings.SelectedItemIsInActiveErrorMsg;
                    return;
                }
            }

            // Reset after the active check so that an item which is not a NamedItem still proceeds
            // to the category checks.
            isvalid = true;
            //distinction of methods for different categories of start equipment

            //Perform check for junctions and sources
            if ((modelItem is Junction junction && junction.TreatAsSource) || modelItem is Source)
            {
                var checkedEquipment = modelItem as Equipment;
                var measPointsOnBranchList = DisplaySensitivitiesHelper
                    .FindActiveBranchEquipmentsIfNotNull(
                        model.Networks[0], checkedEquipment, null);

                // A source whose active branch holds only itself has nothing downstream to
                // analyse, so it is rejected.
                if ((checkedEquipment is Source
                        || (checkedEquipment is Junction junction2 && junction2.TreatAsSource))
                    && measPointsOnBranchList.Count == 1
                    && measPointsOnBranchList.First().Equals(checkedEquipment))
                {
                    isvalid = false;
                    errorMsg = CoreStrings.StartEquipmentSelectionErrorMsg1;
                }
            }
            else if (modelItem is WellHead wellHead && !wellHead.IsTemplate)
            {
                // The solver's own message is appended after the generic text, joined by " : ".
                if (!wellHead.IsSolvable(out string errMsg))
                {
                    isvalid = false;
                    errorMsg = CoreResourceStrings.Validation_Well_Not_Solvable + " : " + errMsg;
                    return;
                }

                // An injection well needs a defined outlet before analysis can start.
                if (wellHead.IsInjection && wellHead.WellStreamOutlet == null)
                {
                    isvalid = false;
                    errorMsg = CoreStrings.ErrorMessage_InletNotDefined;
                    return;
                }
            }
            else
            {
                // Equipment that is neither a source-like item nor a non-template well head goes
                // to the shared validation, which overwrites the error message.
                ValidateSelectedEquipment(model, out errorMsg, ref isvalid, modelItem);
            }
        }

        /// <summary>
        /// View comparer to find the view element already open in workspace.
        /// </summary>
        /// <param name="viewContext">View's context.</param>
        /// <param name="nodalAnalysisModel">View's model insance.</param>
        /// <returns>Whether the view is for the model instance given.</returns>
        private static bool ViewModelEqualityComparer(IModelContext viewContext, NodalAnalysisViewModel nodalAnalysisModel)
        {
            // A view is reused only when its context still resolves to the same operation as the
            // view's data source.
            return viewContext.DurableIdValid && nodalAnalysisModel.DataSource.Equals(FacadeAccessor.Resolve<NodalAnalysisOperation>(viewContext.DurableId));
        }

        /// <summary>
        /// View model factory method.
        /// </summary>
        /// <param name="modelContext">View context.</param>
        /// <returns>View model instance.</returns>
        private static NodalAnalysisViewModel ViewModelFactory(IModelContext modelContext)
        {
            NodalAnalysisViewModel nodalAnalysisModel = null;
            // An invalid or foreign context yields null, so no view model is built for it.
            if (modelContext != null && modelContext.DurableIdValid)
            {
                if (modelContext is NodalAnalysisModelContext)
                {
                    modelContext.CreateView(() =>
                    {
                        //
                        // Reconstruct the NodalAnalysisModelContext instance, originally passed into ViewService.
                        //
                        var nodalAnalysisModelContext = (NodalAnalysisModelContext)modelContext;
                        // The operation is resolved again from the durable id, so a context
                        // restored from a stream rebuilds the view against the current data.
                        nodalAnalysisModel = new NodalAnalysisViewModel(FacadeAccessor.Resolve<NodalAnalysisOperation>(nodalAnalysisModelContext.DurableId));
                    });
                }
            }
            return nodalAnalysisModel;
        }

        /// <summary>
        /// Registers the views.
        /// </summary>
        private void RegisterViews()
        {
            // Contexts are restored with the stream deserializer, so the registered factory must
            // accept NodalAnalysisModelContext instances that came from storage as well as live
            // ones.
            _viewService.RegisterMainView<IModelContext, NodalAnalysisViewModel, TaskView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<NodalAnalysisModelContext>,
                ViewModelEqualityComparer,
                false);
        }
    }
}
