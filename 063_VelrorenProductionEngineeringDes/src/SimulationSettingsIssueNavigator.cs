/*
 * Handles a validation issue only when it belongs to the default options and its path contains the
 * simulation settings marker. In that case it opens the simulation settings on the advanced
 * options page, then activates the settings view and hands the issue to its view model. Returns
 * true when it handled the issue and false otherwise.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Settings.ViewModels;
using Velroren.Production.Engineering.Simulation.Settings.Views;
using static Velroren.Production.Engineering.Simulation.Commands;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// Allows for navigation based on validation issues triggered from validation services.
    /// </summary>
    class SimulationSettingsIssueNavigator : IValidationIssueNavigator
    {
        /// <summary>
        /// Resolves the view service through a ServiceReference each time Get is called, rather
        /// than at construction.
        /// </summary>
        readonly ServiceReference<IViewService> _viewService = new ServiceReference<IViewService>();
        public bool Navigate(ValidationIssue issue)
        {
            if (issue.RootItem is DefaultOption && issue.Path.Contains(CoreResourceStrings.Validation_SimulationSettings))
            {
                // Launches the settings first so that the view exists before ActivateView looks
                // for it.
                LaunchSimulationSettings.Execute(CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions);
                // The view model callback passes the issue on and returns true.
                _viewService.Get().ActivateView<SimulationSettingsView, SimulationSettingsViewModel>(viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                return true;
            }
            return false;
        }
    }
}
