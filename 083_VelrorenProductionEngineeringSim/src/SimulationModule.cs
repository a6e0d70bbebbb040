/*
 * Plugs the simulation features into the host application in stages. Initialize registers the plot
 * variable service, the output variable catalog and the validation issue navigators. Integrate
 * subscribes to state service actions, IntegratePresentation adds the ribbon button, the tasks and
 * a context command, and Disintegrate drops the subscription. The catalog service is initialized
 * from the plot variable service looked up in the service directory, so that service has to be
 * registered first. State actions may arrive on another thread and are moved to the dispatcher
 * captured at construction before simulation views are removed on workspace changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Threading;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.Simulation.Services;
using Velroren.Production.Engineering.Simulation.Tasks;
using Velroren.Production.Engineering.Simulation.WellCurves;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Ribbon;

namespace Velroren.Production.Engineering.Simulation
{
    public class SimulationModule : IPipesimModule, IDisposable
    {
        /// <summary>
        /// Dispatcher of the constructing thread; action callbacks from other threads are re-posted
        /// to it.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// Item types on which the flow correlation command is offered; filled once by the static
        /// constructor.
        /// </summary>
        private static List<ModelItemType> _flowCorrelationSupportedTypes;
        /// <summary>
        /// Set in Integrate and disposed and cleared in Disintegrate; Dispose does not touch it.
        /// </summary>
        private ISubscription stateChangedSubscription;

        static SimulationModule()
        {
            _flowCorrelationSupportedTypes = new List<ModelItemType>();
            _flowCorrelationSupportedTypes.Add(ModelItemType.Pipe);
            _flowCorrelationSupportedTypes.Add(ModelItemType.WellSegment);
            _flowCorrelationSupportedTypes.Add(ModelItemType.WellDownholeEquipmentSection);
        }

        public SimulationModule()
        {
            // Dispatcher.CurrentDispatcher belongs to the calling thread, so the module should be
            // built on the thread that owns the UI.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public void Initialize()
        {
            RegisterPlotVariableService();
            RegisterOutputVariableCatalogService();

            // The generic navigator is keyed on Operation, and nodal analysis and well calibration
            // operations get navigators of their own.
            ServiceDirectory.AddService(typeof(Operation), typeof(IValidationIssueNavigator), new OperationValidationIssueNavigator());
            ServiceDirectory.AddService(typeof(NodalAnalysisOperation), typeof(IValidationIssueNavigator), new NodalAnalysisValidationIssueNavigator());
            ServiceDirectory.AddService(typeof(WellCalibrationOperation), typeof(IValidationIssueNavigator), new WellCalibrationOperationIssueNavigator());
        }

        private static void RegisterOutputVariableCatalogService()
        {
            var service = new OutputVariableCatalogService();
            // Depends on RegisterPlotVariableService having run, which Initialize ensures by
            // calling it first.
            service.Initialize(ServiceDirectory.GetService<IPlotVariableService>());
            ServiceDirectory.AddService(typeof (IOutputVariableCatalogService), service);
        }

        private static void RegisterPlotVariableService()
        {
            IPlotVariableService plotVariableService = new PlotVariableService();

            // Catalogs are read from a Catalogs folder beside the executing assembly.
            plotVariableService.CatalogLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                                                               "Catalogs");

            ServiceDirectory.AddService(typeof (IPlotVariableService), plotVariableService);
        }

        public void Integrate()
        {
            // The callback is the one-argument overload, which forwards to the two-argument
            // handler with this module as sender.
            stateChangedSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(ServiceDirectory.GetService<IStateService>(), StateService_OnActionFired);
        }

        public void IntegratePresentation()
        {
            SetupRibbon();
            RegisterTasks();

            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            if (presentationService != null)
            {
                // The header is passed as a method, so the presentation service can rebuild the
                // text later; the command appears only for the three types in
                // _flowCorrelationSupportedTypes.
                presentationService.RegisterCommand(GetFlowCorrelationsHeader, Commands.LaunchSimulationSettings, ImageKey.SimulationSettings.ToImageSource(), null, _flowCorrelationSupportedTypes.ToArray());
            }
        }

        public void Disintegrate()
        {
            // The null check makes a call before Integrate, or a second call, do nothing.
            if (stateChangedSubscription != null)
            {
                stateChangedSubscription.Dispose();
                stateChangedSubscription = null;
            }
        }

        private string GetFlowCorrelationsHeader()
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            string correlationUse = string.Empty;
            if (model != null)
            {
                bool? useGlobal = model.GetBoolOption("UseGlobalFlowCorrelation");
                // A missing option counts as global: with useGlobal null the header becomes the
                // flow correlations text followed by two spaces and the Global text in brackets;
                // with no current model, the plain header text is returned.
                correlationUse = string.Format("  [{0}]", useGlobal ?? true ? CoreStrings.InputSource_Global : CoreStrings.InputSource_Local);
            }

            return string.Format("{0}{1}", CoreStrings.MenuItem_FlowCorrelations_Header, correlationUse);
        }

        /// <summary>
        /// Nothing to release here; the subscription is released in Disintegrate.
        /// </summary>
        public void Dispose()
        {
        }

        private static void SetupRibbon()
        {
            var ribbonService = ServiceDirectory.GetService<IRibbonService>();
            if (ribbonService != null)
            {
                // Shares Commands.LaunchSimulationSettings with the context command registered in
                // IntegratePresentation, and it is reached by the key tip G.
                var button = new ButtonDefinition(CoreStrings.SimulationSettings, Commands.LaunchSimulationSettings, null,
                                                    ImageKey.SimulationSettings, CoreStrings.Tooltip_SimulationSettings)
                {
                    KeyTipAccessText = "G"
                };

                ribbonService.GetElement(WellKnownTabGroup.Configure).Elements.Add(button);
            }
        }

        private void RegisterTasks()
        {
            var taskService = ServiceDirectory.GetService<ITaskService>();
            // With no task service available, no tasks are registered and no error is raised.
            if (taskService != null)
            {
                taskService.RegisterTask(new NetworkSimulationTask());
                taskService.RegisterTask(new PressureTemperatureProfileTask());
                taskService.RegisterTask(new NodalAnalysisTask());
                taskService.RegisterTask(new SystemAnalysisTask());
                taskService.RegisterTask(new DataComparisonTask());
                taskService.RegisterTask(new DataMatchingTask());
                taskService.RegisterTask(new WellCalibrationTask());
                taskService.RegisterTask(new VFPTableTask());
                taskService.RegisterTask(new GasliftDeepestInjPointTask());
                taskService.RegisterTask(new GasliftResponseCurvesTask());
                taskService.RegisterTask(new GasliftDesignTask());
                taskService.RegisterTask(new GasliftDiagnosticsTask());
                taskService.RegisterTask(new WellCurvesTask());
                taskService.RegisterTask(new WellOptimizerTask());
                taskService.RegisterTask(new SystemPerformanceTask());
            }
        }

        private void StateService_OnActionFired(ActionEventArgs<string, object, object> e)
        {
            StateService_OnActionFired(this, e);
        }

        private void StateService_OnActionFired(object sender, ActionEventArgs<string, object, object> e)
        {
            // Off the dispatcher thread, the same handler is queued asynchronously on the
            // dispatcher and this call returns at once, so the view removal below always runs on
            // the UI thread.
            if (_dispatcher != null && !_dispatcher.CheckAccess())
            {
                _dispatcher.BeginInvoke(new Action<object, ActionEventArgs<string, object, object>>(StateService_OnActionFired), sender, e);
                return;
            }

            // Only a workspace type change or a ready workspace root triggers the cleanup; every
            // other action key is ignored.
            if (e.Key == "topic://WorkspaceTypeChanged" || e.Key == "topic://WorkspaceRootReady")
            {
                var viewService = ServiceDirectory.GetService<IViewService>();
                if (viewService != null)
                {
                    var workspaceRoot = WorkspaceDataRoot.Current;
                    if (workspaceRoot != null)
                    {
                        // Views are removed by name, and only when a current workspace root
                        // exists, so a workspace switch drops these simulation views.
                        viewService.RemoveView("NetworkSimulationView");
                        viewService.RemoveView("NodalAnalysisView");
                        viewService.RemoveView("PTProfileView");
                        viewService.RemoveView("VFPTableView");
                        viewService.RemoveView("SystemAnalysisView");
                    }
                }
            }
        }
    }
}
