/*
 * Plugs the results feature into the host. Initialize registers the results-manager main view and
 * its view-model factory. IntegratePresentation builds the ribbon controls, registers the results
 * view providers and a per-task results-viewer command, and subscribes to task-registry and
 * state-change events. Subscriptions and ribbon elements are collected through RegisterContent,
 * and Dispose releases them. Ribbon check states come from boolean options in the current
 * workspace model, refreshed when the workspace root becomes ready or when Commands raises a
 * bool-valued results event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Results;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.ModelCalibration;
using Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.Results.NetworkSimulation;
using Velroren.Production.Engineering.Results.NodalAnalysis;
using Velroren.Production.Engineering.Results.PTProfile;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.Results.SystemAnalysis;
using Velroren.Production.Engineering.Results.SystemPerformance;
using Velroren.Production.Engineering.Results.VFPTable;
using Velroren.Production.Engineering.Results.WellCurves;
using Velroren.Production.Engineering.Results.WellOptimizer;
using Velroren.Production.Engineering.Results.Gaslift;


using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.UI.Ribbon;


namespace Velroren.Production.Engineering.Results
{
    /// <summary>
    /// The module for results
    /// </summary>
    public class ResultsModule : IPipesimModule, IDisposable
    {
        #region Fields
        /// <summary>
        /// A store of objects who's lifetime should be managed by this component
        /// </summary>
        private readonly List<IDisposable> _disposableContent = new List<IDisposable>();

        /// <summary>
        /// Assigned in SetupRibbon and later updated from stored options and state events.
        /// </summary>
        private CheckboxDefinition _flowDirection;
        private DropDownButtonDefinition _annotations;
        /// <summary>
        /// Model item types for which the results commands are registered, passed as an array to
        /// each RegisterCommand call.
        /// </summary>
        private static readonly List<ModelItemType> ResultsViewersSupportedTypes = new List<ModelItemType>
         {
             ModelItemType.Plant,
             ModelItemType.Network,
             ModelItemType.Well,
             ModelItemType.PipelineEquipment,
             ModelItemType.WellBranch,
             ModelItemType.GasliftOperation,
             ModelItemType.ExternalHeat,
             ModelItemType.HeatTransfer,
             ModelItemType.Connection,
             ModelItemType.Equipment,
             ModelItemType.ProcessModelEquipment,
             ModelItemType.WellConnection,
             ModelItemType.InjectionPointConnection,
             ModelItemType.ProductionPointConnection,
             ModelItemType.Device,
             ModelItemType.TubularItem,
             ModelItemType.NodalAnalysisSensitivityNode,
             ModelItemType.NodalAnalysisSensitivity,
             ModelItemType.Catchment
         };

        #endregion

        #region Methods

        public void Initialize()
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService != null)
            {
                // Registers a factory, a deserializer for saved ResultsManagerModelContext data, a
                // callback that returns false for every context and view-model pair, and the flag
                // true.
                viewService.RegisterMainView<IModelContext, ResultsManagerViewModel, ResultsManagerView>(
                    ViewModelFactory,
                    StreamSerializer.Deserialize<ResultsManagerModelContext>,
                    (context, viewModel) => { return false; },
                    true);
            }
        }

        /// <summary>
        /// Returns null when the context is not a ResultsManagerModelContext. Otherwise it copies
        /// the context's current-context flag and task-type filter into the view model.
        /// </summary>
        private static ResultsManagerViewModel ViewModelFactory(IModelContext modelContext)
        {
            ResultsManagerViewModel result = null;
            var context = modelContext as ResultsManagerModelContext;

            if (context != null)
            {
                result = new ResultsManagerViewModel(context.IsCurrentContextOnly, context.TaskTypeFilter);
            }
            return result;
        }

        /// <inheritdoc />
        public void Integrate()
        {
        }

        public void IntegratePresentation()
        {
            // The ribbon is built before the state subscription is added near the end of this
            // method.
            SetupRibbon();

            RegisterViewProviders();

            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            if (presentationService != null)
            {
                // Registers the general Results command with a null command and the 16-pixel
                // results image, for all supported item types.
                presentationService.RegisterCommand(
                    CoreStrings.Results, null,
                    ImageKey.Results.ToImageSource(ImageSizes.Size16),
                    null, ResultsViewersSupportedTypes.ToArray());
            }

            //Results Viewer links
            var taskService = ServiceDirectory.GetService<ITaskService>();
            if (taskService != null)
            {
                // The subscription is stored so Dispose can end it. Tasks registered later arrive
                // through TaskService_TaskRegistryChanged.
                RegisterContent(new TaskRegistryChangedSubscription(taskService, TaskService_TaskRegistryChanged));
                // Adds commands for the tasks already registered at this point.
                AddResultsViewerCommand(taskService.GetAllRegisteredTasks());
            }


            //Get callback when data from the outside is changed
            var stateService = ServiceDirectory.GetService<IStateService>();
            if (stateService != null)
            {
                // Routes state-change events into StateService_Changed, which keeps the ribbon
                // check marks current.
                RegisterContent(new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, StateService_Changed));
            }
        }

        /// <inheritdoc />
        public void Disintegrate()
        {
        }

        #region IDisposable Members
        /// <summary>
        /// IDisposable implementation
        /// </summary>
        public void Dispose()
        {
            // Locking matches RegisterContent. Clearing after disposal means a second Dispose call
            // finds nothing left.
            lock (_disposableContent)
            {
                _disposableContent.ForEach(x => x.Dispose());
                _disposableContent.Clear();
            }
        }
        #endregion

        /// <summary>
        /// Adds one command per task, named by the task's display name and shown under the Results
        /// heading. A null sequence adds nothing.
        /// </summary>
        private static void AddResultsViewerCommand(IEnumerable<ITask> tasks)
        {
            if (tasks != null)
            {
                var presentationService = ServiceDirectory.GetService<IPresentationService>();
                if (presentationService != null)
                {
                    foreach (ITask task in tasks)
                    {
                        // Since C# 5 a foreach variable is fresh on each pass, so each lambda
                        // keeps its own task. Launching filters the manager by that task's display
                        // name, and the enabled state depends on the selected item.
                        presentationService.RegisterCommand(task.DisplayName, new RelayCommand(
                            (item) => OnLaunchResultsManager(task.DisplayName),
                            (item) => OnCanLaunchResultsViewer(item, task)),
                            task.SmallImage, CoreStrings.Results, ResultsViewersSupportedTypes.ToArray()
                       );
                    }
                }
            }
        }

        private static void OnLaunchResultsManager(string taskTypeDisplayName)
        {
            using (Utilities.NewWaitCursorScope())
            {
                var viewService = ServiceDirectory.GetService<IViewService>();
                if (viewService != null)
                {
                    // The first argument is true only for a non-blank display name. The ribbon
                    // button passes null, giving false and a null filter, while per-task commands
                    // pass the task's name.
                    viewService.AddOrActivateView<IModelContext, ResultsManagerViewModel>(new ResultsManagerModelContext(!string.IsNullOrWhiteSpace(taskTypeDisplayName), taskTypeDisplayName));
                }
            }
        }

        /// <summary>
        /// This function checks if it is possible to launch the results for the given task
        /// </summary>
        private static bool OnCanLaunchResultsViewer(object parameter, ITask task)
        {
            WorkspaceDataRoot root = ResultsUtils.GetWorkspaceDataRoot();

            if (root != null)
            {
                Study study = root.OpenStudy;
                if (study != null && study.TaskExecutions != null)
                {
                    // Executions are matched by substring. For example, a task named "VFPTable"
                    // matches any execution whose TaskName contains "VFPTable".
                    IEnumerable<TaskExecution> tasks = study.TaskExecutions.Where(te => te.TaskName.Contains(task.Name));

                    // For workflow tasks, any matching execution is enough. For every other task,
                    // the parameter must be a ModelItem whose DurableId.Instance appears among one
                    // execution's involved entity ids.
                    if (task.TaskCategory == TaskCategory.WorkflowTask)
                    {
                        return tasks.Any();
                    }
                    else
                    {
                        ModelItem modelItem = parameter as ModelItem;
                        if (modelItem != null)
                        {
                            foreach (var taskExecution in tasks)
                            {
                                if (taskExecution.InvolvedEntities != null)
                                {
                                    if (taskExecution.InvolvedEntities.Any(ie => ie.EntityId == modelItem.DurableId.Instance))
                                        return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when there is no current model. Otherwise it returns the stored option,
        /// defaulting to false when the option is absent.
        /// </summary>
        private static bool GetDisplaySettings(string key)
        {
            Model.StandardDomain.Model model = DataHelper.GetCurrentWorkspaceModel();
            return model == null || model.GetBoolOption(key, false);
        }

        /// <summary>
        /// Registers fifteen result view providers, each under a fixed string key.
        /// </summary>
        private static void RegisterViewProviders()
        {
            var resultViewProvideService = ServiceDirectory.GetService<IResultViewProviderService>();
            if (resultViewProvideService != null)
            {
                resultViewProvideService.Register("NodalAnalysis", new NodalAnalysisResultsProvider());
                resultViewProvideService.Register("NetworkSimulation", new NetworkSimulationResultsProvider());
                resultViewProvideService.Register("SystemPerformance", new SystemPerformanceSimulationResultsProvider());
                resultViewProvideService.Register("PressureTemperatureProfile", new PTProfileResultsProvider());
                resultViewProvideService.Register("VFPTable", new VFPTableResultsProvider());
                resultViewProvideService.Register("SystemAnalysis", new SystemAnalysisResultsProvider());
                resultViewProvideService.Register("Data comparison", new DataComparisonResultsProvider());
                resultViewProvideService.Register("FCMatchingTaskName", new DataMatchingResultsProvider());
                resultViewProvideService.Register("gas lift diagnostics", new GasliftResultsProvider());
                resultViewProvideService.Register("gas lift design", new GLDesignResultsViewProvider());
                resultViewProvideService.Register("gas lift dip", new GLDipResultsViewProvider());
                resultViewProvideService.Register("gas lift response", new GLResponseResultsViewProvider());
                resultViewProvideService.Register("Well performance curve", new WellCurvesResultsProvider());
                resultViewProvideService.Register("Well Optimizer", new WellOptimizerResultsProvider());
                resultViewProvideService.Register("Well calibration", new WellCalibrationResultsProvider());
            }
        }

        /// <summary>
        /// This function sets all the Ribbon specific
        /// </summary>
        private void SetupRibbon()
        {
            IRibbonService ribbonService = ServiceDirectory.GetService<IRibbonService>();
            if (ribbonService != null)
            {

                var tabGroup = ribbonService.GetElement(WellKnownTabGroup.Results);

                ButtonDefinition resultsManager = new ButtonDefinition(CoreStrings.ResultsManager,
                   new RelayCommand((item) => OnLaunchResultsManager(null), (obj) => CanOpenResultManager(obj)), null, ImageKey.Results, CoreStrings.Results_Tooltip)
                   {
                       KeyTipAccessText = "J",
                   };

                _flowDirection = new CheckboxDefinition(CoreStrings.FlowDirection, Commands.ShowHideResultsFlowDirections, null, CoreStrings.FlowDirection)
                {
                    KeyTipAccessText = "H",
                    SupportedWorkspaceTypes = new[] { WorkspaceType.Simulation },
                };

                // The drop-down's own command is the annotations command. AllowSelectionClear is
                // enabled on it.
                _annotations = new DropDownButtonDefinition(CoreStrings.NetworkAnnotations, Commands.ShowHideResultsAnnotations, null, CoreStrings.NetworkAnnotations_Tooltip)
                {
                    KeyTipAccessText = "I",
                    AllowSelectionClear = true,
                    SupportedWorkspaceTypes = new[] { WorkspaceType.Simulation }
                };

                // Adds one menu item for each AnnotationType except None. Each item carries its
                // enum value as CommandParameter, and UpdateRibbonState turns that value back into
                // the option key.
                foreach (AnnotationType item in Enum.GetValues(typeof(AnnotationType)))
                {
                    if (item != AnnotationType.None)
                    {
                        var displayValue = new EnumResource(item).DisplayValue;
                        _annotations.Add(this.RegisterContent(new MenuItemDefinition(displayValue, Commands.ShowHideResultsAnnotations, item, ImageKey.Empty, displayValue, true)));
                    }
                }

                ButtonDefinition hideButton = new ButtonDefinition(CoreStrings.ResultsHide, Commands.HideResults, null, ImageKey.ShowHide, null, ButtonSize.Small)
                {
                    KeyTipAccessText = "D",
                    SupportedWorkspaceTypes = new[] { WorkspaceType.Simulation },
                };

                // All four elements share the flow-direction checkbox's Id as their group key.
                resultsManager.GroupKey = _flowDirection.Id;
                _flowDirection.GroupKey = _flowDirection.Id;
                _annotations.GroupKey = _flowDirection.Id;
                hideButton.GroupKey = _flowDirection.Id;

                // Elements are added in this order: flow direction, annotations, hide, results
                // manager. Each is registered for disposal as it is added.
                tabGroup.Elements.Add(this.RegisterContent(_flowDirection));
                tabGroup.Elements.Add(this.RegisterContent(_annotations));
                tabGroup.Elements.Add(this.RegisterContent(hideButton));
                tabGroup.Elements.Add(this.RegisterContent(resultsManager));
            }
        }
        #endregion

        private static bool CanOpenResultManager(object obj)
        {
            // The manager opens only when the system is in the Opened state and the workspace and
            // its default root exist, are ready and are good.
            if (NuSystem.State != Model.Infrastructure.System.NuSystemState.Opened)
            {
                return false;
            }


            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;

            if (workspace == null || workspace.DefaultWorkspaceRoot == null)
            {
                return false;
            }

            if (!workspace.IsReady || !workspace.DefaultWorkspaceRoot.IsGood)
            {
                return false;
            }

            if (NuSystem.State != Model.Infrastructure.System.NuSystemState.Opened)
            {
                return true;
            }

            // Running task. Don't show results that would refresh on task start. This would cause a Pipesim crash.
            ITaskService taskService = ServiceDirectory.GetService<ITaskService>();

            // With no task service available, opening is allowed.
            return taskService == null || !taskService.HasRunningTasks();
        }

        /// <summary>
        /// Rebuilds every check mark from the model's stored options, using the same keys that
        /// Commands writes. With no current model, all of them show as checked.
        /// </summary>
        private void UpdateRibbonState()
        {
            if (_flowDirection != null)
            {
                this._flowDirection.IsChecked = GetDisplaySettings("topic://ResultsFlowDirections");
            }

            if (_annotations != null)
            {
                this._annotations.IsChecked = GetDisplaySettings("topic://ResultsAnnotations");
                foreach (MenuItemDefinition item in _annotations.Items)
                {
                    if (item.CommandParameter is AnnotationType)
                    {
                        // The key is the enum member's name, matching what SaveDisplaySettings
                        // stored for that annotation type.
                        item.IsChecked = GetDisplaySettings((item.CommandParameter).ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns its argument, so a call can wrap an element inline while also queueing it for
        /// disposal.
        /// </summary>
        private T RegisterContent<T>(T content) where T : IDisposable
        {
            lock (_disposableContent)
            {
                _disposableContent.Add(content);
            }

            return content;
        }

        private void TaskService_TaskRegistryChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added items are handled, and OfType drops any entry that is not an ITask.
            if (e.NewItems != null)
            {
                AddResultsViewerCommand(e.NewItems.OfType<ITask>());
            }
        }

        private void StateService_Changed(ActionEventArgs<string, object, object> e)
        {
            // When the workspace root becomes ready, every check mark is reloaded from the model.
            // The two results keys update their control directly, but only when the payload is a
            // bool; AnnotationType and KeyValuePair payloads fall through unchanged.
            if (e.Key == "topic://WorkspaceRootReady")
            {
                this.UpdateRibbonState();
            }
            else if (e.Key == "topic://ResultsAnnotations" && e.Data is bool)
            {
                _annotations.IsChecked = (bool)e.Data;
            }
            else if (e.Key == "topic://ResultsFlowDirections" && e.Data is bool)
            {
                _flowDirection.IsChecked = (bool)e.Data;
            }
        }
    }
}
