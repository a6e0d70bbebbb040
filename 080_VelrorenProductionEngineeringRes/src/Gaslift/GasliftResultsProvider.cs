/*
 * Builds the result tabs for a gas lift task, in this order: system results, case profiles and
 * diagnostic plots. When the ShowSimulationOutput setting parses as true, it also adds the summary
 * and output file views. A single SystemAnalysisResult is created and shared by every view model,
 * so all tabs read the same task data.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.SingleBranchResults;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GasliftResultsProvider : IResultViewProvider
    {
        /// <summary>
        /// Get the result viewmodels that will be used as tab contents
        /// </summary>
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            ISettingsService settingsService = ServiceDirectory.GetService<ISettingsService>();
            bool showOutputFileResults;
            // A missing settings service, a missing value, or text that bool.TryParse does not
            // accept as true or false (case-insensitive) all leave the output file tabs hidden.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out showOutputFileResults))
            {
                showOutputFileResults = false;
            }
            // The last argument is 6 when the output file tabs are shown and 4 otherwise, so it
            // follows the same flag that adds those tabs.
            var sar = new SystemAnalysisResult(taskExecution,
                ServiceDirectory.GetService<IResultService>(), 
                ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                showOutputFileResults ? 6 : 4);
            // The Collection keeps insertion order, so the order of these initializers and of the
            // later Add calls sets the order of the tabs.
            ICollection<ViewModel> viewModels = new Collection<ViewModel>
            {
                new SingleBranchSystemResultsViewModel(taskExecution, sar, CoreStrings.PTProfile, CoreStrings.SystemResults, true)
                {
                    SortNodesBasedOnMd = true, ChartLegendHasCheckBoxes = true, ShowPlotBar = true
                },
                new ProfileResultsViewModel(taskExecution, sar, CoreStrings.PTProfile,
                    CoreStrings.Header_TaskProfileResults, ProfileTypes.Case)
                {
                    ChartLegendHasCheckBoxes = true, ShowPlotBar = true
                },
                new GLDiagnosticsPlotsViewModel(taskExecution, sar, CoreStrings.GLDiagnosticsPlotsTabLabel, CoreStrings.Header_DiagnosticsResults, ProfileTypes.Case)
            };
            if (showOutputFileResults)
            {
                // These views are built from the shared SystemAnalysisResult, not from the task
                // execution directly.
                viewModels.Add(new ResultsSummaryFileViewModel(sar));
                viewModels.Add(new ResultsOutputFileViewModel(sar));
            }
            return viewModels;
        }
    }
}
