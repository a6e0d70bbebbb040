/*
 * Builds the list of result views shown for a system performance task. It reads the
 * ShowSimulationOutput setting and whether auxiliary results must be shown, and from these derives
 * a result-type number passed to SystemPerformanceResult. Runs without sensitivities get a
 * SystemPerformanceResult built at once and shared by the profile and file views. Sensitivity runs
 * get views that are filled later, when the result service populates all results in a background
 * dispatcher call. When auxiliary results are required, the network profile view is appended last.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance;
using Velroren.Production.Engineering.Results.AuxiliaryResults;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public class SystemPerformanceSimulationResultsProvider : IResultViewProvider
    {
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            // A missing settings service or a value that does not parse as a boolean both mean no
            // simulation output views.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out bool showSimulationOutput))
            {
                showSimulationOutput = false;
            }

            // Set which results to populate
            int resultTypes = showSimulationOutput ? 3 : 1;

            // Adding 2 turns 1 into 3 without output views, or 3 into 5 with them.
            var displaySpecificResults = MapDisplayContext.MustShowAuxiliaryResults(taskExecution);

            if (displaySpecificResults)
            {
                resultTypes += 2;
            }            

            var viewModels = new Collection<ViewModel>();
            SystemPerformanceResult systemPerformanceResult = null;
            // Picks one of two view sets; only the branch without sensitivities creates
            // systemPerformanceResult, which the auxiliary block below checks.
            var hasSensitivities = SystemPerformanceOperation.GetHasSensitivityInResults(taskExecution);

            if (!hasSensitivities)
            {
                systemPerformanceResult = new SystemPerformanceResult(taskExecution, ServiceDirectory.GetService<IResultService>(),
                    ServiceDirectory.GetService<IOutputVariableCatalogService>(), resultTypes);
                viewModels.Add(new SystemPerformanceResultsViewModel(taskExecution));
                viewModels.Add(new SystemPerformanceProfileResultsViewModel(taskExecution, systemPerformanceResult));

                if (showSimulationOutput)
                {
                    viewModels.Add(new ResultsSummaryFileViewModel(systemPerformanceResult));
                    viewModels.Add(new ResultsOutputFileViewModel(systemPerformanceResult));
                }
            }
            else
            {
                // Dont populate results when the simulation is still running
                if (taskExecution.IsRunning)
                {
                    // An empty collection is returned while a sensitivity run is still executing,
                    // so no auxiliary view is added either.
                    return viewModels;
                }


                viewModels.Add(new SystemPerformanceResultsViewModel(taskExecution));

                // The sensitivity plot view is only added when the operation uses permuted cases.
                if (SystemPerformanceOperation.UsePermutedCases(taskExecution))
                    viewModels.Add(new SystemPerformanceSensitivityPlotViewModel(taskExecution));

                // The profile view gets null instead of a result object; its data comes from the
                // background population below.
                viewModels.Add(new SystemPerformanceSensitivityProfileResultsViewModel(taskExecution, null));

                if (showSimulationOutput)
                {
                    viewModels.Add(new SystemPerformanceSummaryViewModel());
                    viewModels.Add(new SystemPerformanceOutputViewModel());
                }

                var invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();
                var systemPerformanceResultService = ServiceDirectory.GetService<ISystemPerformanceResultService>();

                // Without an invoke service nothing is queued here, so these views receive no
                // populated results from this call.
                if (invokeMethodService != null)
                    invokeMethodService.BeginInvoke(() =>
                    {
                        systemPerformanceResultService.PopulateAllResults(taskExecution);
                    }, PipesimDispatcherPriority.Background);
            }

            if (displaySpecificResults)
            {
                // Only a sensitivity run reaches here with no result object, so it is created now
                // with the same resultTypes.
                if (systemPerformanceResult == null)
                {
                    systemPerformanceResult = new SystemPerformanceResult(taskExecution, ServiceDirectory.GetService<IResultService>(),
                        ServiceDirectory.GetService<IOutputVariableCatalogService>(), resultTypes);
                }

                // Add auxiliary results view with network profiles
                viewModels.Add(new NetworkAuxiliaryResultsViewModel(taskExecution, systemPerformanceResult, systemPerformanceResult, CoreStrings.PTProfile, ProfileTypes.Branch));
            }
            return viewModels;            
        }
    }
}
