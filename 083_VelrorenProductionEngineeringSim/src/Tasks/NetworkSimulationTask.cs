/*
 * Provides the guided task that opens the network simulation view for the workspace's open study.
 * On first launch it creates a NetworkSimOperation inside a transaction. Construction registers
 * the view's factory, deserializer and equality comparer with the view service. It also hooks
 * operation progress and finish events, which switch a cached visual state that GetVisualState
 * reads. A workspace-closing state change resets that cache to Enabled.
 */
namespace Velroren.Production.Engineering.Simulation.Tasks
{
    using System;
    using System.Linq;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Simulation.NetworkSimulation;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using StringsRes = Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings;

    internal class NetworkSimulationTask : TaskBase
    {
        private readonly IViewService _viewService;
        /// <summary>
        /// Cached visual state shared by the event handlers and GetVisualState. It is set to
        /// Disabled by progress events and by GetVisualState when an operation is in progress, and
        /// set back to Enabled by finish events and workspace closing.
        /// </summary>
        private GuidedTaskVisualState currentVisualState = GuidedTaskVisualState.Enabled;

        /// <summary>
        /// The operation service is looked up by the NetworkSimOperation type, so events come from
        /// the service for that operation kind.
        /// </summary>
        public NetworkSimulationTask()
            : this(
                ServiceDirectory.GetService<IViewService>(), 
                ServiceDirectory.GetService<IOperationService>(typeof(NetworkSimOperation)))
        {
        }

        public NetworkSimulationTask(IViewService viewService, IOperationService operationService)
            : base(StringsRes.NetworkSimulation)
        {
            if (viewService == null) throw new ArgumentNullException(nameof(viewService));
            if (operationService == null) throw new ArgumentNullException(nameof(operationService));

            _viewService = viewService;
            RegisterViews();
            // Detaching before attaching means this instance's handler is attached at most once to
            // the service.
            operationService.OperationProgress -= OperationService_OperationProgress;
            operationService.OperationProgress += OperationService_OperationProgress;
            operationService.OperationFinished -= OperationService_OperationFinished;
            operationService.OperationFinished += OperationService_OperationFinished;
            // If no state service is registered, the cached state is not reset when the workspace
            // closes.
            Velroren.Production.Engineering.Model.StandardDomain.IStateService stateService = ServiceDirectory.GetService<Velroren.Production.Engineering.Model.StandardDomain.IStateService>();
            if (stateService != null)
            {
                new StateChangedSubscription<Velroren.Production.Engineering.Model.StandardDomain.ActionEventArgs<string, object, object>>(stateService, new Action<Velroren.Production.Engineering.Model.StandardDomain.ActionEventArgs<string, object, object>>(this.StateService_Changed));
            }
        }

        void StateService_Changed(Velroren.Production.Engineering.Model.StandardDomain.ActionEventArgs<string, object, object> e)
        {
            // Every other state key is ignored.
            if (e.Key == "topic://WorkspaceClosing")
            {
                currentVisualState = GuidedTaskVisualState.Enabled;
            }
        }

        public override string Description
        {
            get { return StringsRes.NetworkSimulation_Tooltip; }
        }

        public override bool IsRunning {
            // The task counts as running when any running task is recorded under the network
            // simulation operation name.
            get { return TaskState.GetRunningTasksByOperationType(StringsRes.NetworkSimulation).Any(); }
        }

        public override string KeyTipAccessText
        {
            get { return "T"; }
        }

        public override ImageSource LargeImage
        {
            get { return ImageKey.TaskNetworkSimulation.ToImageSource(ImageSizes.Size32x32); }
        }

        public override ImageSource SmallImage
        {
            get { return ImageKey.TaskNetworkSimulation.ToImageSource(ImageSizes.Size16x16); }
        }

        public override TaskCategory TaskCategory
        {
            get { return TaskCategory.Guided; }
        }

        public override Velroren.Production.Engineering.Common.GuidedTaskVisualState GetVisualState(object obj)
        {
            // Once cached as Disabled, the state stays Disabled without checking the workspace
            // until a finish event or workspace closing resets it.
            if (currentVisualState == GuidedTaskVisualState.Disabled)
            {
                return currentVisualState;
            }

            var operation = GetCurrentStudyNetworkOperation(GetWorkspaceDataRoot());
            // The state is cached as Disabled only when the open study already has an operation
            // and the task state for this task name reports true.
            if (operation != null && TaskState.GetTaskState(new TaskContext(StringsRes.NetworkSimulation, -1)))
            {
                currentVisualState = GuidedTaskVisualState.Disabled;
                return currentVisualState;
            }

            var currentWorkspaceModel = DataHelper.GetCurrentWorkspaceModel();
            // A non-network model yields Disabled without caching it, so the check runs again on
            // the next call.
            if (!ModelTypeHelper.IsNetworkModel(currentWorkspaceModel))
            {
                return GuidedTaskVisualState.Disabled;
            }

            return GuidedTaskVisualState.Enabled;
        }

        public override bool Launch(out string error)
        {
            var workspaceModel = GetWorkspaceDataRoot();
            // The study is null when there is no workspace, or when the workspace has no open
            // study.
            var study = workspaceModel == null ? null : workspaceModel.OpenStudy;
            error = string.Empty;

            NetworkSimOperation operation = GetCurrentStudyNetworkOperation(workspaceModel);
            // A new operation is created only when a workspace exists and its open study has no
            // network simulation operation yet.
            if (operation == null && workspaceModel != null)
            {
                // Create model during first time task is launched.
                var model = workspaceModel.Model;
                // The model is locked before the operation is created, and the new operation is
                // locked before its name and study are set. The changes are committed only after
                // both assignments.
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    transaction.Lock(model);
                    operation = model.CreateNetworkSimOperation();
                    transaction.Lock(operation);
                    operation.Name = StringsRes.NetworkSimulation;
                    operation.Study = study;
                    transaction.Commit();
                }
            }

            // AddOrActivateView uses ViewModelEqualityComparer to decide whether to reuse an open
            // view or to build one through ViewModelFactory.
            _viewService.AddOrActivateView<IModelContext, NetworkSimulationViewModel>(new NetworkSimulationModelContext(operation));
            return true;
        }

        private static bool ViewModelEqualityComparer(IModelContext context, NetworkSimulationViewModel model)
        {
            // An open view matches when the context's durable id resolves to the same operation
            // the view model is bound to. A context with an invalid id never matches.
            return context.DurableIdValid && model.DataSource.Equals(FacadeAccessor.Resolve<NetworkSimOperation>(context.DurableId));
        }

        private static NetworkSimulationViewModel ViewModelFactory(IModelContext modelContext)
        {
            NetworkSimulationViewModel viewModel = null;
            var context = modelContext as NetworkSimulationModelContext;
            // Any other context type, an invalid durable id, or a failed launch check gives a null
            // view model.
            if (context != null && context.DurableIdValid)
            {
                // Launch ability check
                if (!CanLaunch<NetworkSimulationTask>())
                    return null;
                // The view model is built inside the callback passed to CreateView and reaches the
                // return value through the captured local.
                modelContext.CreateView(() =>
                {
                    viewModel = new NetworkSimulationViewModel(FacadeAccessor.Resolve<NetworkSimOperation>(context.DurableId));
                });
            }
            return viewModel;
        }

        // Get the current study network simulation operation
        private NetworkSimOperation GetCurrentStudyNetworkOperation(WorkspaceDataRoot root)
        {
            // Without a workspace there is no operation.
            if (root == null)
                return null;
            var study = root.OpenStudy;
            var model = root.Model;
            foreach (var o in model.Operations)
            {
                // Returns the first NetworkSimOperation whose study equals the open study. If no
                // study is open, nothing matches.
                if (o is NetworkSimOperation && study != null && o.Study == study)
                    return o as NetworkSimOperation;
            }
            return null;
        }

        private void OperationService_OperationFinished(object sender, OperationStatusEventArgs e)
        {
            currentVisualState = GuidedTaskVisualState.Enabled;
        }

        private void OperationService_OperationProgress(object sender, OperationProgressEventArgs e)
        {
            // Any progress report from the service disables the task until the next finish event.
            currentVisualState = GuidedTaskVisualState.Disabled;
        }

        private void RegisterViews()
        {
            // Stored contexts are restored by deserializing a NetworkSimulationModelContext.
            _viewService.RegisterMainView<IModelContext, NetworkSimulationViewModel, TaskView>(ViewModelFactory,	StreamSerializer.Deserialize<NetworkSimulationModelContext>,
                                          ViewModelEqualityComparer, false);
        }
    }
}
