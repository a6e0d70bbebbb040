/*
 * Builds the ordered list of result tabs for a network simulation task execution. It reads a
 * settings flag and the auxiliary-results check, folds them into one integer mask, and creates a
 * shared NetworkSimulationResult with that mask. That result is passed to the profile, summary and
 * output tabs. The system results tab gets only the task execution. The auxiliary tab gets its own
 * separately built result. The list order is the tab order: system results, profiles, then
 * optional summary and output, then auxiliary.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.NetworkSimulation
{
    using Results.AuxiliaryResults;
    using Results.Controls;
    using Results.ResultsViewer;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class NetworkSimulationResultsProvider : IResultViewProvider
    {
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            ISettingsService settingsService = ServiceDirectory.GetService<ISettingsService>();
            // A missing settings service or a value that bool.TryParse rejects (for example an
            // empty string) both leave the output tabs hidden.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out bool showSimulationOutput))
            {
                showSimulationOutput = false;
            }

            // The mask starts at 3 with output shown or 1 without; adding 2 below for auxiliary
            // results gives 1, 3, 3 or 5 across the four combinations.
            Int32 resultsMask = showSimulationOutput
                ? 3
                : 1;

            Boolean mustShowAuxiliaryResults = MapDisplayContext.MustShowAuxiliaryResults(taskExecution);
            if (mustShowAuxiliaryResults)
            {
                resultsMask += 2;
            }

            // create the result once and then supply the same to all view models. This ensures that the result parser is
            // not executed multiple times and that results can be shared to the views.
            NetworkSimulationResult result = new NetworkSimulationResult(taskExecution,
                ServiceDirectory.GetService<IResultService>(),
                ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                resultsMask);

            // Tabs appear in the order they are added here.
            ICollection<ViewModel> resultViewModels = new Collection<ViewModel>();
            resultViewModels.Add(new NetworkSimulationSystemResultsViewModel(taskExecution, false));
            resultViewModels.Add(new ProfileResultsViewModel(taskExecution, result, CoreStrings.NetworkSimulation,
                CoreStrings.Header_TaskProfileResults, ProfileTypes.Branch, false)
            {
                ShowPlotBar = true,
                ChartLegendHasCheckBoxes = true
            });

            if (showSimulationOutput)
            {
                resultViewModels.Add(new ResultsSummaryFileViewModel(result));
                resultViewModels.Add(new ResultsOutputFileViewModel(result));
            }

            // we need to add the auxiliary result tabs AFTER the summary and output tabs.
            if (mustShowAuxiliaryResults)
            {
                // This second result is built with the same services and mask as the shared one
                // above.
                NetworkSimulationResult auxiliaryResult = new NetworkSimulationResult(taskExecution,
                    ServiceDirectory.GetService<IResultService>(),
                    ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                    resultsMask);

                // The same auxiliary result instance is passed for both result arguments.
                resultViewModels.Add(new NetworkAuxiliaryResultsViewModel(taskExecution, auxiliaryResult, auxiliaryResult, CoreStrings.PTProfile, ProfileTypes.Branch));
            }

            return resultViewModels;
        }
    }
}
