/*
 * Routes a selected validation issue to the screen where it can be corrected: VPC warnings on
 * network operations, fluid problems, and problems in each simulation settings section. Navigate
 * tries the VPC check first. It then resolves a model from the issue and matches fixed resource
 * strings against the issue's Property and Path in a fixed order, so the first matching branch
 * wins. Each settings branch opens the settings at one section, then activates the settings view
 * and hands the issue to its view model. A false result means no branch here handled the issue.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Simulation.Settings.Views;
using CoreResourceStrings = Velroren.Production.Engineering.Model.StandardDomain.CoreResourceStrings;
using IViewService = Velroren.Production.Engineering.Common.Services.IViewService;
using static Velroren.Production.Engineering.Simulation.Commands;
using static Velroren.Production.Engineering.Views.Fluid.Commands;

namespace Velroren.Production.Engineering.Desktop
{
    public class ModelIssueNavigator : IValidationIssueNavigator
    {
        /// <summary>
        /// Returns true once a window has been opened for the issue. Matching uses substring
        /// Contains, so a Property or Path that merely includes one of the resource strings also
        /// matches. For example, a Path containing both the erosion and corrosion section names
        /// goes to erosion, because that test comes first.
        /// </summary>
        public bool Navigate(ValidationIssue issue)
        {
            if (TryNavigateToVpcWarningIssue(issue)) { return true; }
            // The model is taken from RootItem when that is a Model, otherwise from RedirectTo;
            // when neither is a Model, no branch below runs and the method returns false.
            var model = issue.RootItem as Model.StandardDomain.Model;
            if (model == null)
            {
                model = issue.RedirectTo as Model.StandardDomain.Model;
            }
            if (model != null)
            {
                // Fluid checks look at Property rather than Path, and they run before every
                // settings check, so a fluid issue opens the fluid manager even if its Path also
                // names a settings section.
                if (issue.Property.Contains(FluidsResourceStrings.Property_Fluids) || 
                    issue.Property.Contains(FluidsResourceStrings.Property_FluidCharacterization) ||
                    issue.Property.Contains(SimulationResourceStrings.Validation_FluidManager_Fluid) ||
                    issue.Property.Contains(SimulationResourceStrings.Validation_FluidManager_CharacterizationMethodsUsed))
                {
                    LaunchFluidManagerCommand.Execute(model);
                    return true;
                }

                // Both the default and the per-item flow correlation entries open the same
                // settings section, keyed by the default correlation string; the heat transfer
                // block below follows the same pattern.
                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_DefaultFlowCorrelation) ||
                    issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_FlowCorrelation))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_DefaultFlowCorrelation);
                    // Runs after the launch command and passes the issue itself to the settings
                    // view model, so the view model can react to the selected issue.
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_DefaultHeatTransferOptions) ||
                    issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_HeatTransferOptions))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_DefaultHeatTransferOptions);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_ErosionOptions))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_ErosionOptions);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_CorrosionOptions))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_CorrosionOptions);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_MAOPOptions))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_MAOPOptions);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_EnvironmentalData))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_EnvironmentalData);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_UserExtensions))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_UserExtensions);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }

                if (issue.Path.Contains(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions))
                {
                    LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions);
                    this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                        viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                    return true;
                }
            }
            // Reached when no model was found or no string matched.
            return false;
        }

        /// <summary>
        /// Handles VPC warnings whose root is a network operation. It runs before the model lookup
        /// in Navigate, so such warnings open the advanced options section before any other check.
        /// </summary>
        private bool TryNavigateToVpcWarningIssue(ValidationIssue issue)
        {
            var networkOperation = issue.RootItem as INetworkOperation;
            // All three conditions must hold: the root is an INetworkOperation, the issue is a
            // warning, and Property equals the operation's VPC warning property name exactly, not
            // by substring.
            if (networkOperation != null && issue.Level == ValidationIssueLevel.ValidationWarning && issue.Property == networkOperation.VpcWarningPropertyName)
            {
                LaunchSimulationSettings.Execute(Model.StandardDomain.CoreResourceStrings.Validation_SimulationSettings_AdvancedOptions);
                this.viewService.Get().ActivateView<SimulationSettingsView, Simulation.Settings.ViewModels.SimulationSettingsViewModel>(
                    viewModel => { viewModel.OnValidationIssueSelected(issue); return true; });
                return true;
            }
            return false;
        }

        /// <summary>
        /// The view service is fetched through Get at each navigation rather than held directly.
        /// </summary>
        private readonly ServiceReference<IViewService> viewService = new ServiceReference<IViewService>();
    }
}
