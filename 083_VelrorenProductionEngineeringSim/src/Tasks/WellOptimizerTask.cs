/*
 * Runs the guided well optimization task: it works out how the task entry should appear, finds or
 * creates the WellOptimizerOperation for the open study, and opens a task view bound to that
 * operation. The constructor registers the view factory, the context deserializer and the equality
 * comparer with the view service. It also hooks operation progress, operation completion and
 * workspace-closing events. Those events drive the cached currentVisualState that GetVisualState
 * checks first: progress sets it to Runnable, while finishing or closing the workspace resets it
 * to Enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.Simulation.WellOptimizer;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
    internal class WellOptimizerTask : TaskBase
    {
        private readonly IViewService _viewService;

        /// <summary>
        /// Resolves both services from the ServiceDirectory; the other constructor throws
        /// ArgumentNullException if either comes back null.
        /// </summary>
        public WellOptimizerTask()
            : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IOperationService>(typeof(WellOptimizerOperation)))
        {
        }

        public WellOptimizerTask(IViewService viewService, IOperationService operationService)
            : base(CoreStrings.WellOptimization)
        {
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            if (operationService == null)
            {
                throw new ArgumentNullException("operationService");
            }

            this._viewService = viewService;
            // RegisterViews reads _viewService, so the field must be assigned before this call.
            this.RegisterViews();
            operationService.OperationProgress -= this.OperationService_OperationProgress; // To ensure we don't subscribe twice.
            operationService.OperationProgress += this.OperationService_OperationProgress;
            operationService.OperationFinished -= this.OperationService_OperationFinished; // To ensure we don't subscribe twice.
            operationService.OperationFinished += this.OperationService_OperationFinished;

            // The state service is optional; without it, only OperationFinished resets the cached
            // state back to Enabled.
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                var subs = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, this.StateService_Changed);
            }
        }

        /// <summary>
        /// Cached visual state shared by the event handlers and GetVisualState; once it is
        /// Runnable, GetVisualState returns it without querying the model.
        /// </summary>
        private GuidedTaskVisualState currentVisualState = GuidedTaskVisualState.Enabled;

        /// <summary>
        /// Only the workspace-closing topic matters here, so a new workspace does not inherit a
        /// Runnable state left over from the previous one.
        /// </summary>
        private void StateService_Changed(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://WorkspaceClosing")
            {
                currentVisualState = GuidedTaskVisualState.Enabled;
            }
        }

        public override string Description
        {
            get
            {
                return CoreStrings.WellOptimizer_Tooltip;
            }
        }

        /// <summary>
        /// Counts as running while any task registered under the WellOptimization operation type is
        /// running, not only one started from this instance.
        /// </summary>
        public override bool IsRunning
        {
            get
            {
                return TaskState.GetRunningTasksByOperationType(CoreStrings.WellOptimization).Any();
            }
        }

        public override string KeyTipAccessText
        {
            get
            {
                return "O";
            }
        }

        public override ImageSource LargeImage
        {
            get
            {
                return ImageKey.TaskWellOptimizer.ToImageSource(ImageSizes.Large);
            }
        }

        public override ImageSource SmallImage
        {
            get
            {
                return ImageKey.TaskWellOptimizer.ToImageSource(ImageSizes.Small);
            }
        }

        public override TaskCategory TaskCategory
        {
            get
            {
                return TaskCategory.Simulation;
            }
        }

        /// <summary>
        /// Checks in order: the cached state, then an existing operation for the open study, then
        /// the wells, sources and sinks in the default network; only the existing-operation branch
        /// writes back to the cache.
        /// </summary>
        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            if (currentVisualState == GuidedTaskVisualState.Runnable)
            {
                return currentVisualState;
            }
            // An optimizer operation for the open study combined with a true task state for this
            // operation type makes the Runnable state sticky until a reset event arrives.
            if (this.GetCurrentStudyNetworkOperation(TaskBase.GetWorkspaceDataRoot()) != null && TaskState.GetTaskState(new TaskContext(CoreStrings.WellOptimization, -1)))
            {
                currentVisualState = GuidedTaskVisualState.Runnable;
                return currentVisualState;
            }
            // With no model or no networks, none of the queries run and control falls through to
            // the final Runnable return.
            Velroren.Production.Engineering.Model.StandardDomain.Model currentWorkspaceModel = DataHelper.GetCurrentWorkspaceModel();
            if (currentWorkspaceModel != null && currentWorkspaceModel.Networks.Any())
            {
                WellHeadAccessor.QueryCriteria queryCriteria = new WellHeadAccessor.QueryCriteria();
                queryCriteria.Network = currentWorkspaceModel.DefaultNetwork;
                queryCriteria.IsBuiltinTemplate = false;
                queryCriteria.WellType = WellType.Oil;
                queryCriteria.Top = 1;

                // Looks for any non-template oil well head, active or not; Top = 1 limits the
                // query to one row because only existence matters.
                if (FacadeAccessor.Query<Velroren.Production.Engineering.Model.StandardDomain.WellHead>(currentWorkspaceModel.DataSource, queryCriteria).Count <= 0)
                {
                    return GuidedTaskVisualState.Runnable;
                }
                WellHeadAccessor.QueryCriteria queryCriteria1 = new WellHeadAccessor.QueryCriteria();
                queryCriteria1.Network = currentWorkspaceModel.DefaultNetwork;
                queryCriteria1.IsActive = true;
                queryCriteria1.IsBuiltinTemplate = false;
                queryCriteria1.WellType = WellType.Water;
                queryCriteria1.Top = 1;
                // The water and gas queries, unlike the oil query, also require the well head to
                // be active.
                WellHeadAccessor.QueryCriteria queryCriteria2 = new WellHeadAccessor.QueryCriteria();
                queryCriteria2.Network = currentWorkspaceModel.DefaultNetwork;
                queryCriteria2.IsBuiltinTemplate = false;
                queryCriteria2.WellType = WellType.Gas;
                queryCriteria2.IsActive = true;
                queryCriteria2.Top = 1;
                IList<Velroren.Production.Engineering.Model.StandardDomain.WellHead> wellHeads = FacadeAccessor.Query<Velroren.Production.Engineering.Model.StandardDomain.WellHead>(currentWorkspaceModel.DataSource, queryCriteria2);
                // Any active non-template gas well head ends the check with Runnable, regardless
                // of sources or sinks.
                if (wellHeads.Any())
                {
                    return GuidedTaskVisualState.Runnable;
                }
                SourceAccessor.QueryCriteria queryCriteria3 = new SourceAccessor.QueryCriteria();
                queryCriteria3.Network = currentWorkspaceModel.DefaultNetwork;
                queryCriteria3.IsActive = true;
                queryCriteria3.Top = 1;
                SinkAccessor.QueryCriteria queryCriteria4 = new SinkAccessor.QueryCriteria();
                queryCriteria4.Network = currentWorkspaceModel.DefaultNetwork;
                queryCriteria4.IsActive = true;
                queryCriteria4.Top = 1;
                // Enabled needs an inlet (an active source or an oil well) and an outlet (an
                // active sink or an active water well); for example, one oil well, no active gas
                // wells and one active sink gives Enabled, while the same network without the sink
                // gives Runnable.
                if (FacadeAccessor.Query<Source>(currentWorkspaceModel.DataSource, queryCriteria3).Any() || FacadeAccessor.Query<Velroren.Production.Engineering.Model.StandardDomain.WellHead>(currentWorkspaceModel.DataSource, queryCriteria).Any())
                {
                    if (FacadeAccessor.Query<Sink>(currentWorkspaceModel.DataSource, queryCriteria4).Any() || FacadeAccessor.Query<Velroren.Production.Engineering.Model.StandardDomain.WellHead>(currentWorkspaceModel.DataSource, queryCriteria1).Any())
                    {
                        return GuidedTaskVisualState.Enabled;
                    }
                }
            }
            // Every path that does not meet the inlet and outlet condition above ends here.
            return GuidedTaskVisualState.Runnable;
        }

        /// <summary>
        /// Reuses the open study's operation when one exists and creates one otherwise; it always
        /// returns true with an empty error.
        /// </summary>
        public override bool Launch(out string error)
        {
            WorkspaceDataRoot root = GetWorkspaceDataRoot();
            Study currentStudy = root == null ? null : root.OpenStudy;

            error = String.Empty;
            WellOptimizerOperation wellOptimizerOperation = this.GetCurrentStudyNetworkOperation(root);
            if (wellOptimizerOperation == null && root != null)
            {
                Velroren.Production.Engineering.Model.StandardDomain.Model model = root.Model;
                // The model is locked before the new operation is created, and the operation is
                // locked before its Name and Study are set; nothing is persisted until Commit.
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(model);
                    wellOptimizerOperation = model.CreateWellOptimizerOperation();
                    transaction.Lock(wellOptimizerOperation);
                    wellOptimizerOperation.Name = CoreStrings.WellOptimization;
                    wellOptimizerOperation.Study = currentStudy;
                    transaction.Commit();
                }
            }
            // When root is null, no operation is created and the context is built around a null
            // operation.
            _viewService.AddOrActivateView<IModelContext, WellOptimizerTaskViewModel>(new WellOptimizerModelContext(wellOptimizerOperation));

            return true;
        }

        /// <summary>
        /// Lets the view service match an existing view by comparing that view model's DataSource
        /// with the operation resolved from the context's durable id.
        /// </summary>
        private static bool ViewModelEqualityComparer(IModelContext context, WellOptimizerTaskViewModel model)
        {
            return context.DurableIdValid && model.DataSource.Equals(FacadeAccessor.Resolve<WellOptimizerOperation>(context.DurableId));
        }
        /// <summary>
        /// Returns null for a context of another type, for an invalid durable id, or when the id no
        /// longer resolves to an operation.
        /// </summary>
        private static WellOptimizerTaskViewModel ViewModelFactory(IModelContext modelContext)
        {
            WellOptimizerTaskViewModel viewModel = null;
            WellOptimizerModelContext context = modelContext as WellOptimizerModelContext;
            if (context == null ||!context.DurableIdValid)
            {
                return null;
            }
            // The view model is built inside CreateView's callback; the value returned is whatever
            // the callback assigned by the time CreateView returns.
            modelContext.CreateView(() =>
            {
                WellOptimizerOperation operation = FacadeAccessor.Resolve<WellOptimizerOperation>(context.DurableId);
                if(operation != null)
                {
                    viewModel = new WellOptimizerTaskViewModel(operation);
                }
            });
           return viewModel;
        }

        /// <summary>
        /// Returns null when there is no root or no open study, since the Study match requires a
        /// non-null currentStudy.
        /// </summary>
        private WellOptimizerOperation GetCurrentStudyNetworkOperation(WorkspaceDataRoot root)
        {
            if (root == null)
            {
                return null;
            }
            Study currentStudy = root.OpenStudy;
            Velroren.Production.Engineering.Model.StandardDomain.Model model = root.Model;
            // Returns the first optimizer operation in model.Operations whose Study is the open
            // study; any later matches are ignored.
            foreach (Operation operation in model.Operations)
            {
                if (operation is WellOptimizerOperation && currentStudy != null && operation.Study == currentStudy)
                {
                    return operation as WellOptimizerOperation;
                }
            }
            return null;
        }

        /// <summary>
        /// Completion resets the cache so that GetVisualState re-evaluates the model on its next
        /// call.
        /// </summary>
        private void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            currentVisualState = GuidedTaskVisualState.Enabled;
        }

        /// <summary>
        /// Any progress report marks the task Runnable, which GetVisualState then returns directly.
        /// </summary>
        private void OperationService_OperationProgress(object sender, OperationProgressEventArgs e)
        {
            currentVisualState = GuidedTaskVisualState.Runnable;
        }

        private void RegisterViews()
        {
            // Registers the factory, a deserializer that rebuilds WellOptimizerModelContext from a
            // stream, and the comparer used to find an already open view for the same operation.
            this._viewService.RegisterMainView<IModelContext, WellOptimizerTaskViewModel, TaskView>(
                ViewModelFactory, 
                StreamSerializer.Deserialize<WellOptimizerModelContext>, 
                ViewModelEqualityComparer, 
                false);
        }
    }
}
