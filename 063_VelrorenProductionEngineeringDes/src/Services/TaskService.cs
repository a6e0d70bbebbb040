/*
 * Keeps the desktop's registry of task entries and tracks whether any operation or loading work is
 * in progress. A task is accepted only when its name appears in a fixed label list, and the
 * exposed registry is rebuilt in that list's order after each registration. Progress and finish
 * events from every operation service, plus explicit loading registrations, add and remove ids in
 * two concurrent maps. A running-state event is raised on the UI dispatcher when either map gains
 * its only entry or becomes empty. State-change notifications close task dialogs or remove views
 * when a model or a well head reports certain changes, and Dispose releases the subscriptions made
 * in the constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using ITask = Velroren.Production.Engineering.Common.ITask;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class TaskService : ITaskService
    {
        private readonly IStateService stateService;
        private readonly IViewService viewService;
        private readonly IStudyService studyService;
        private readonly Dispatcher uiDispatcher;
        /// <summary>
        /// Unordered set of registered tasks; adding the same instance twice leaves the set
        /// unchanged, though the Add event still fires.
        /// </summary>
        private readonly HashSet<ITask> idRegistry = new HashSet<ITask>();
        /// <summary>
        /// Ordered snapshot handed out by GetAllRegisteredTasks; each registration replaces it with
        /// a new list, so a caller holding the old one keeps the old contents.
        /// </summary>
        private List<ITask> __registry = new List<ITask>();
        private readonly List<ISubscription> operationsSubscriptions;
        /// <summary>
        /// Ids of operations that have reported progress but not yet finished; only the keys
        /// matter, every value is 0.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> operationsRunning = new ConcurrentDictionary<string, int>();
        private readonly ISubscription stateChangedSubscription;
        /// <summary>
        /// Ids passed to RegisterLoadingTask with isLoading true, used the same key-only way as
        /// operationsRunning.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> loadingTasks = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Serves both as the whitelist for RegisterTask and as the display order, so a new task
        /// type must get its label added here or registering it throws.
        /// </summary>
        private readonly List<string> tasksOrder = new List<string>
        {
            CoreStrings.NetworkSimulation,
            CoreStrings.WellOptimization,
            CoreStrings.SystemPerformance,
            CoreStrings.PressureTemperatureProfile,
            CoreStrings.NodalAnalysis,
            CoreStrings.SystemAnalysis,
            CoreStrings.TaskDataComparison,
            CoreStrings.TaskDataMatching,
            CoreStrings.TaskWellCalibration,
            CoreStrings.VFPTable,
            CoreStrings.WellCurvesTask,
            CoreStrings.ESPDesign,
            CoreStrings.GasliftDeepestInjectionPointTask_Label, 
            CoreStrings.GasliftResponseTask_Label,      
            CoreStrings.GasliftDesignTask_Label, 
            CoreStrings.GasliftDiagnosticsTask_Label,
            CoreStrings.PerforationAnalysis
        };

        /// <summary>
        /// Resolves the three services from ServiceDirectory and delegates to the full constructor,
        /// which throws if any lookup yields null.
        /// </summary>
        public TaskService(IEnumerable<IOperationService> operationServices, Dispatcher dispatcher) : this (
	            dispatcher, ServiceDirectory.GetService<IStateService>(),
	            ServiceDirectory.GetService<IViewService>(),
	            ServiceDirectory.GetService<IStudyService>(),
	            operationServices)
        {            
        }

        /// <summary>
        /// The dispatcher is not null-checked here, yet every TaskRunningChanged raise goes through
        /// it.
        /// </summary>
        public TaskService(Dispatcher dispatcher, IStateService stateService, IViewService viewService, 
                                                    IStudyService studyService, 
                                                    IEnumerable<IOperationService> operationServices)
        {
            if (stateService == null)
                throw new ArgumentNullException(XamlGeneratedNamespace.XorTextHelper.XorChars("", 7317));
            if (viewService == null)
                throw new ArgumentNullException(XamlGeneratedNamespace.XorTextHelper.XorChars("", 1734));
            if (studyService == null)
                throw new ArgumentNullException(XamlGeneratedNamespace.XorTextHelper.XorChars("", 25184));
            if (operationServices == null)
                throw new ArgumentNullException(XamlGeneratedNamespace.XorTextHelper.XorChars("", 1456));

            this.stateService = stateService;
            this.viewService = viewService;
            this.studyService = studyService;

            this.uiDispatcher = dispatcher;

            operationsSubscriptions = new List<ISubscription>();
            foreach (IOperationService operationService in operationServices)
            {
                // Two subscriptions per operation service, so the list holds twice as many entries
                // as services passed in.
                operationsSubscriptions.Add(new OperationFinishedSubscription(operationService, IOperationServiceOnOperationFinished, true));
                operationsSubscriptions.Add(new OperationProgressSubscription(operationService, IOperationServiceOnOperationProgress, true));
            }

            // Kept in a field so Dispose can detach it.
            stateChangedSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, OnStateChanged);
        }
    
        public event NotifyCollectionChangedEventHandler TaskRegistryChanged;
        public event EventHandler<EventArgs> TaskRunningChanged;

        public void Dispose()
        {
            foreach (ISubscription subscription in operationsSubscriptions)
                subscription.Dispose();
            stateChangedSubscription.Dispose();
        }

        /// <summary>
        /// Empty until the first RegisterTask call.
        /// </summary>
        public IEnumerable<ITask> GetAllRegisteredTasks()
        {
            return __registry;
	    }

        /// <summary>
        /// The event fires whenever the map holds exactly one id after an add, or none after a
        /// remove. For example, adding A then B raises once, and removing A then B raises once at
        /// the end. Repeating true for the only loading id raises again, and removing an unknown id
        /// while the map is empty also raises.
        /// </summary>
        public void RegisterLoadingTask(string operationId, bool isLoading)
        {
            if (isLoading)
            {
                loadingTasks.GetOrAdd(operationId, 0);
				if(loadingTasks.Count == 1)
				{
					RaiseTaskRunningChanged();
				}
            }
            else
            {
                int temp;
                loadingTasks.TryRemove(operationId, out temp);
				if(loadingTasks.Count == 0)
				{
					RaiseTaskRunningChanged();
				}
            }
        }

        /// <summary>
        /// Picks the first registered task carrying each label, so two tasks sharing a name produce
        /// only one entry in the ordered list.
        /// </summary>
        private IEnumerable<ITask> OrderTasksUsingLabel()
        {
            foreach (string taskLabel in tasksOrder)
            {
                ITask task = idRegistry.FirstOrDefault(t => t.Name == taskLabel);
                if (task != null)
                    yield return task;
            }
        }

		public bool HasRunningTasks()
        {
            return operationsRunning.Any() || loadingTasks.Any();
        }
        
        /// <summary>
        /// Returns false only when Launch throws, or when it fails with a non-empty message, which
        /// is shown as an error. A failure with an empty message, a null task or no study all
        /// return true. The progress indicator is indeterminate during the call and reset on every
        /// path.
        /// </summary>
        public bool LaunchTask(ITask task)
        {
            stateService.SynchronousProgress.IsIndeterminate = true;
            if (task != null)
            {
                stateService.SynchronousProgress.Message = String.Format(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Message_LaunchingTask, task.DisplayName);
                // A null study skips the launch but the method still returns true.
                Study study = studyService.GetOrCreateOpenStudy();
                if (study != null)
                {
                    try
                    {
                        string message;
                        if (!task.Launch(out message))
                        {
                            stateService.SynchronousProgress.IsIndeterminate = false;
                            if (!string.IsNullOrEmpty(message))
                            {
                                viewService.Error(task.DisplayName, message, null);
                                return false;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        stateService.SynchronousProgress.IsIndeterminate = false;
                        return false;
                    }
                }
            }
			stateService.SynchronousProgress.IsIndeterminate = false;
            return true;
        }

        /// <summary>
        /// A null task is ignored. The steps are whitelist check, debug logs for blank or repeated
        /// key-tip text, add, rebuild the ordered list, then raise Add. The logs do not block
        /// registration.
        /// </summary>
        public void RegisterTask(ITask task)
        {
            if (task != null)
            {
                //check if the tasks registered in the taskService are only the ones in the list
                if (!tasksOrder.Any(name => name == task.Name))
                {
                    throw new Exception(string.Format(XamlGeneratedNamespace.XorTextHelper.XorChars("", 43830), task.Name));
                }

                if (string.IsNullOrWhiteSpace(task.KeyTipAccessText))
                    NuLogger.Debug(string.Format(XamlGeneratedNamespace.XorTextHelper.XorChars("", 5556), task.Name));
                // Runs before the Add, so a new task is compared only with tasks already
                // registered.
                if (idRegistry.Any(item => item.KeyTipAccessText == task.KeyTipAccessText))
                    NuLogger.Debug(string.Format(XamlGeneratedNamespace.XorTextHelper.XorChars("", 40386), task.Name));
                idRegistry.Add(task);
                __registry = OrderTasksUsingLabel().ToList();
                RaiseTaskRegistryChanged(NotifyCollectionChangedAction.Add, task);
            }
        }

        /// <summary>
        /// Matches only a SingleBranchTaskViewModel whose DataSource has exactly one of the mode's
        /// types; Contains compares Type objects, so subclasses of those operations do not match.
        /// </summary>
        private static bool ForFluidMode(Velroren.Production.Engineering.Common.ViewModel viewModel, FluidMode fluidMode)
        {
            var operationTypes = GetOperationTypesForFluidMode(fluidMode);
            return viewModel is SingleBranchTaskViewModel item && item.DataSource != null && operationTypes.Contains(item.DataSource.GetType());
        }
        
        /// <summary>
        /// MultiPhase adds WellCalibrationOperation to the three gas-lift types shared with
        /// SinglePhase; any other mode yields nothing, making ForFluidMode false.
        /// </summary>
        private static IEnumerable<Type> GetOperationTypesForFluidMode(FluidMode fluidMode)
        {
            switch (fluidMode)
            {
                case FluidMode.MultiPhase:
                    yield return typeof(GLDipOperation);
                    yield return typeof(GLDesignOperation);
                    yield return typeof(GLResponseOperation);
                    yield return typeof(WellCalibrationOperation);
                    break;
                case FluidMode.SinglePhase:
                    yield return typeof(GLDipOperation);
                    yield return typeof(GLDesignOperation);
                    yield return typeof(GLResponseOperation);
                    break;
                default:
                    yield break;
            }
        }

        /// <summary>
        /// Two independent checks on the state key. A model source under the first key closes
        /// dialogs matching the model's FluidType and stops there. Otherwise only a WellHead under
        /// "Well:CompositionType" is handled.
        /// </summary>
        private void OnStateChanged(ActionEventArgs<string, object, object> s)
        {
            var key = s.Key;
            if (XamlGeneratedNamespace.XorTextHelper.XorChars("", 45866) == key)
            {
                var source = s.Source;
                if (source is Velroren.Production.Engineering.Model.StandardDomain.Model model)
                {
                    viewService.CloseDialogs(viewModel => ForFluidMode(viewModel, model.FluidType));
                    return;
                }
            }
            if ("Well:CompositionType" != key)
                return;
            var wellHead = s.Source as WellHead;
            if (wellHead == null)
                return;
            // Data carries the new composition as a string. A switch between conventional and
            // advanced queues a network-operation reset, if an invoke service exists, and removes
            // advanced task views. Non-string data removes them only when the well head is already
            // advanced.
            var newItem = s.Data as string;
            if (newItem != null)
            {
                if (wellHead.IsASwitchFromConventionalToAdvanced(newItem) || wellHead.IsASwitchFromAdvancedToConventional(newItem))
                {
                    var invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();
                    if (invokeMethodService != null)
                        invokeMethodService.BeginInvoke(new System.Action(Velroren.Production.Engineering.Model.StandardDomain.Model.ResetNetworkOperations), PipesimDispatcherPriority.Normal);
                    RemoveAdvancedTasks();
                    return;
                }
            }
            else if (wellHead.IsAdvancedType())
                RemoveAdvancedTasks();
        }

        private void RemoveAdvancedTasks()
        {
            viewService.RemoveView(XamlGeneratedNamespace.XorTextHelper.XorChars("", 63111));
            viewService.CloseAllDialogs<TaskView>();
        }

        /// <summary>
        /// Routes through the UI dispatcher because operation events can arrive on other threads;
        /// the null check runs inside the lambda, at delivery time.
        /// </summary>
        private void RaiseTaskRunningChanged()
        {
            uiDispatcher.SafeInvoke(() =>
                {
                    if(TaskRunningChanged != null)
                    {
                        TaskRunningChanged(this, EventArgs.Empty);
                    }
                });
            
        }

        private void RaiseTaskRegistryChanged(NotifyCollectionChangedAction action, ITask task)
        {
            // The local copy keeps a handler removed between the check and the call from causing a
            // null call; unlike TaskRunningChanged, this is raised on the caller's thread.
            var taskRegistryChanged = TaskRegistryChanged;
            if (taskRegistryChanged != null)
                taskRegistryChanged(this, new NotifyCollectionChangedEventArgs(action, task));
        }

        /// <summary>
        /// Also raises when a finish arrives for an id never seen in progress, as long as the map
        /// is empty afterwards.
        /// </summary>
        private void IOperationServiceOnOperationFinished(object obj, OperationStatusEventArgs e)
        {
            int temp;
            operationsRunning.TryRemove(e.Status.AssociatedOperation.OperationID, out temp);
			if(operationsRunning.Count == 0)
            {
                RaiseTaskRunningChanged();
            }
        }

        /// <summary>
        /// Adds the id on its first progress report; because the check is Count == 1, every later
        /// report from the sole running operation raises the event again.
        /// </summary>
        private void IOperationServiceOnOperationProgress(object sender, OperationProgressEventArgs e)
        {
            operationsRunning.GetOrAdd(e.OperationId, 0);
			if(operationsRunning.Count == 1)
            {
                RaiseTaskRunningChanged();
            }
        }
    }
}
