/*
 * Routes a selected validation issue on an operation to the view that can show it. Navigate drops
 * issues that should not move the user, sends some issues to an item's context view, and otherwise
 * looks up the root item's exact runtime type in a table of per-operation activators. Each
 * activator asks the view service to activate a TaskView whose view model of one given type has
 * the issue's root item as its data source, and the matching view model is told which issue was
 * picked. The boolean result reports whether a view was shown or an activator reported success.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Gaslift;
using Velroren.Production.Engineering.Simulation.Gaslift.Design;
using Velroren.Production.Engineering.Simulation.ModelCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.Simulation.NetworkSimulation;
using Velroren.Production.Engineering.Simulation.NodalAnalysis;
using Velroren.Production.Engineering.Simulation.PTProfile.ViewModels;
using Velroren.Production.Engineering.Simulation.SystemAnalysis;
using Velroren.Production.Engineering.Simulation.SystemPerformance;
using Velroren.Production.Engineering.Simulation.VFPTable.ViewModels;
using Velroren.Production.Engineering.Simulation.WellCurves;
using Velroren.Production.Engineering.Simulation.WellOptimizer;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.Simulation
{
    class OperationValidationIssueNavigator : IValidationIssueNavigator
    {
        /// <summary>
        /// Keyed by exact runtime type, because the lookup in Navigate uses GetType(), so a
        /// subclass of a listed operation finds no entry. The activators are static, so the service
        /// reference is passed to them as an argument rather than read from the instance.
        /// </summary>
        private readonly Dictionary<Type, Func<ValidationIssue, ServiceReference<IViewService>, bool>> _operationToActiveViewMap
            = new Dictionary<Type, Func<ValidationIssue, ServiceReference<IViewService>, bool>>
                {
                    { typeof (NetworkSimOperation), ActivateNetworkSimulation },
                    { typeof (NodalAnalysisOperation), ActivateNodalAnalysis },
                    { typeof (PressureTempProfileOperation), ActivatePTProfile },
                    { typeof(SystemAnalysisOperation), ActivateSystemAnalysis},
                    { typeof(VFPTablesOperation), ActivateVFPTables},
                    { typeof(GLDesignOperation), ActivateGlDesign},
                    { typeof(GLDipOperation), ActivateGlDip},
                    { typeof(GLResponseOperation), ActivateGlResponse},
                    { typeof(GLDiagnosticsOperation), ActivateGlDiagnostics},
                    { typeof(DataMatchingOperation), ActivateDataMatching },
                    { typeof(DataComparisonOperation), ActivateDataComparison },
                    { typeof(WellCurvesOperation), ActivateWellCurves },
                    { typeof(WellOptimizerOperation), ActivateWellOptimizer },
                    { typeof(SystemPerformanceOperation), ActivateSystemPerformanceSimulation },
                };

        /// <summary>
        /// Only the second constructor attaches a view service here; the parameterless one leaves
        /// the reference as created.
        /// </summary>
        private readonly ServiceReference<IViewService> _viewService = new ServiceReference<IViewService>();

        /// <summary>
        /// SimulationModule registers its navigator through this constructor.
        /// </summary>
        public OperationValidationIssueNavigator()
        {
        }

        /// <summary>
        /// Rejects null up front, so Attach never receives a null service.
        /// </summary>
        public OperationValidationIssueNavigator(IViewService viewService)
        {
            if (viewService == null)
                throw new ArgumentNullException("viewService");

            _viewService.Attach(viewService);
        }


        /// <summary>
        /// The branches run in a fixed order and the first match wins, so moving a branch changes
        /// which view an issue opens.
        /// </summary>
        public bool Navigate(ValidationIssue issue)
        {
            var navigated = false;
            if (issue == null)
                return false;

            // An issue that redirects to the whole model never navigates.
            if (issue.RedirectTo is Model.StandardDomain.Model)
                return false;

            // Issues whose root item is not an Operation fall through every branch and return
            // false.
            var operation = issue.RootItem as Operation;
            if (operation != null)
            {
                // A validation warning on a network operation that points at the operation's model
                // under its VPC warning property name is deliberately not navigated.
                if (operation is INetworkOperation && issue.Level == ValidationIssueLevel.ValidationWarning && issue.RedirectTo == operation.Model &&
                    issue.Property == operation.VpcWarningPropertyName)
                    return false;

                // An issue with a null Property on a network simulation does not match here.
                if (operation is NetworkSimOperation && "UpstreamPipeID".Equals(issue.Property) && issue.PropertyOwner != null)
                {
                    // Shows the item that owns the property rather than RedirectTo, so the
                    // upstream pipe reference is shown in its owner's context.
                    _viewService.Get().ShowActiveContextView(issue.PropertyOwner);
                    navigated = true;
                }
                else if (operation is WellOptimizerOperation)
                {
                    // Well optimizer issues always open the optimizer task view, ahead of the
                    // RedirectTo checks below, so even a redirect to a model item lands in the
                    // optimizer.
                    navigated = ActivateWellOptimizer(issue, _viewService);
                }
                else if (issue.RedirectTo is WellHead)
                {
                    // Wellhead redirects yield false, and this test runs before the generic
                    // ModelItem branch so they are not opened there.
                    navigated = false;
                }
                else if (issue.RedirectTo is ModelItem)
                {
                    // Any other model item target is shown in the active context view and counts
                    // as navigated without further checks.
                    _viewService.Get().ShowActiveContextView(issue.RedirectTo);
                    navigated = true;
                }
                else if (issue.RootItem != null && _operationToActiveViewMap.ContainsKey(issue.RootItem.GetType()))
                {
                    // Only reached when RedirectTo is not a model item; an operation type missing
                    // from the table leaves navigated false.
                    navigated = _operationToActiveViewMap[issue.RootItem.GetType()].Invoke(issue, _viewService);
                }
            }

            return navigated;
        }

        /// <summary>
        /// Every Activate method has the same shape: pick the view model type for one operation,
        /// activate the TaskView whose view model passes the predicate built from the issue, and
        /// return the view service's result.
        /// </summary>
        private static bool ActivateGlDesign(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, GLDesignViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateGlDip(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, GLDipViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateGlResponse(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, GLResponseViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateGlDiagnostics(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, GLDiagnosticsViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateVFPTables(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, VFPTableViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateSystemAnalysis(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, SystemAnalysisViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateWellCurves(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, WellCurvesTaskViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        /// <summary>
        /// Also called directly from Navigate, not only through the table.
        /// </summary>
        private static bool ActivateWellOptimizer(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, WellOptimizerTaskViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivatePTProfile(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, PTProfileViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateNodalAnalysis(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, NodalAnalysisViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateDataComparison(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, DataComparisonOperationViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateDataMatching(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, DataMatchingOperationViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateNetworkSimulation(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, NetworkSimulationViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        private static bool ActivateSystemPerformanceSimulation(ValidationIssue issue, ServiceReference<IViewService> viewService)
        {
            var navigated = viewService.Get().ActivateView<TaskView, SystemPerformanceViewModel>(TaskViewModelEqualityComparer(issue));
            return navigated;
        }

        /// <summary>
        /// Returns the predicate used to find the right task view. For a view model whose
        /// DataSource equals the issue's root item, it calls OnValidationIssueSelected before
        /// returning true, so a match both selects the view and notifies it. DataSource is
        /// dereferenced, so each candidate view model is expected to have one.
        /// </summary>
        private static Func<TaskViewModel, bool> TaskViewModelEqualityComparer(ValidationIssue issue)
        {
            return viewModel =>
                {
                    if (!viewModel.DataSource.Equals(issue.RootItem))
                        return false;

                    viewModel.OnValidationIssueSelected(issue);
                    return true;
                };
        }
    }
}
