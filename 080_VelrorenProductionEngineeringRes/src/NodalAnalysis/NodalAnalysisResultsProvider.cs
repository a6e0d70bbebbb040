/*
 * Builds the result view models shown for a nodal analysis task execution. It reads the
 * ShowSimulationOutput setting and two display-context flags, resolves the task's
 * NodalAnalysisOperation from its configuration reference, and creates one NodalAnalysisResult
 * that the system, profile, output-file and auxiliary views share. The operation's flow-rate
 * limits, or a trilinear gas-completion check on the results, choose which output variable the
 * system view opens on. Optional views are appended only when their flag is set, and the same
 * flags set the count passed to the result objects.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Results.AuxiliaryResults;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.Gaslift;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.NodalAnalysis
{
    /// <summary>
    /// The profile manager for Nodal Analyses
    /// </summary>
    public class NodalAnalysisResultsProvider : IResultViewProvider
    {
        #region IResultViewProvider Related

        public ICollection<Common.ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            // A missing settings service and a value that does not parse as a boolean both leave
            // output files hidden.
            ISettingsService settings = ServiceDirectory.GetService<ISettingsService>();

            bool showOutputFiles;
            if (settings == null || !bool.TryParse(settings.GetValue("ShowSimulationOutput"), out showOutputFiles))
            {
                showOutputFiles = false;
            }

            // Both flags gate the auxiliary and diagnostic views appended below and add to the
            // count passed into the result objects.
            bool showAuxiliaryResults = MapDisplayContext.MustShowAuxiliaryResults(taskExecution);
            bool showDiagnosticPlots = MapDisplayContext.HasDiagnosticPlots(taskExecution);

            // The operation may resolve to null. Every later use checks for it, so a null
            // operation gives elevation-above-sea profiles and no default system graph.
            NodalAnalysisOperation nodalAnalysisOperation =
                FacadeAccessor.Resolve<NodalAnalysisOperation>(new DurableId(taskExecution.ConfigurationReference));
            // The count starts at 3, or 5 with output files, and adds 2 each for auxiliary results
            // and diagnostic plots. For example, output files plus diagnostics gives 5 + 0 + 2 =
            // 7. Profiles plot against total measured depth for a WellHead producer and against
            // elevation above sea otherwise.
            NodalAnalysisResult nodalAnalysisResult = new NodalAnalysisResult(taskExecution,
                ServiceDirectory.GetService<IResultService>(),
                ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                (showOutputFiles ? 2 + 3 : 3) + (showAuxiliaryResults ? 2 : 0)
                + (showDiagnosticPlots ? 2 : 0), // Graphs and filters
                nodalAnalysisOperation != null && nodalAnalysisOperation.Producer is WellHead ? DefaultProfilePlot.TotalMeasuredDepth : DefaultProfilePlot.ElevationAboveSea, ESPSubOperationType.NotApplicable);

            // Stays null unless a case below picks an output variable key for the system view to
            // open on.
            string defaultSystemGraph = null;

            if (nodalAnalysisOperation != null)
            {
                (bool isGasCompletionInTrilinearMode, bool showGasOrLiquidGraphOnNapoint) =
                    NodalAnalysisResult.IsGasCompletionInTrilinearMode(taskExecution, ServiceDirectory.GetService<IResultService>());

                // In trilinear mode the second tuple value chooses gas or liquid at the NA point,
                // and the flow-rate limits are not consulted.
                if (isGasCompletionInTrilinearMode)
                {
                    defaultSystemGraph = showGasOrLiquidGraphOnNapoint ? Model.StandardDomain.OutputVariables.StocktankGasatNApoint.VariableKey : Model.StandardDomain.OutputVariables.StocktankLiquidatNApoint.VariableKey;
                }
                else
                {
                    // At most one of these three checks can match, since each tests a different
                    // MaxFlowRateType. The matching limit must also be above zero, so a zero limit
                    // or any other rate type leaves the graph null.
                    if (nodalAnalysisOperation.Limits.MaxFlowRateType == FlowRateType.StockTankGasRate && nodalAnalysisOperation.Limits.MaxGasRate > 0)
                    {
                        defaultSystemGraph = Model.StandardDomain.OutputVariables.StocktankGasatNApoint.VariableKey;
                    }

                    if (nodalAnalysisOperation.Limits.MaxFlowRateType == FlowRateType.MassRate && nodalAnalysisOperation.Limits.MaxMassRate > 0)
                    {
                        defaultSystemGraph = Model.StandardDomain.OutputVariables.MassFlowrateatNApoint.VariableKey;
                    }

                    if (nodalAnalysisOperation.Limits.MaxFlowRateType == FlowRateType.StockTankLiquidRate && nodalAnalysisOperation.Limits.MaxLiquidRate > 0)
                    {
                        defaultSystemGraph = Model.StandardDomain.OutputVariables.StocktankLiquidatNApoint.VariableKey;
                    }
                }
            }

            // The system and profile views are always present and come first. Optional views
            // follow in diagnostics, output files, auxiliary order.
            IList<Common.ViewModel> viewModels = new List<Common.ViewModel>
            {
                new NodalAnalysisSystemResultsViewModel(taskExecution, nodalAnalysisOperation, nodalAnalysisResult, defaultSystemGraph),
                new ProfileResultsViewModel(taskExecution, nodalAnalysisResult, CoreStrings.NodalAnalysis, CoreStrings.Header_TaskProfileResults, ProfileTypes.Case)
                {
                    ShowPlotBar = true,
                    ChartLegendHasCheckBoxes = true
                }
            };

            if (showDiagnosticPlots)
            {
                // Diagnostics get their own SystemAnalysisResult with no default profile plot. Its
                // count always carries the +2 for diagnostics because it is built only in this
                // branch.
                var systemResultDiag = new SystemAnalysisResult(taskExecution, ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(), (showOutputFiles ? 2 + 3 : 3) + (showAuxiliaryResults ? 2 : 0) + 2, DefaultProfilePlot.NotApplicable, ESPSubOperationType.NotApplicable);
                viewModels.Add(new GLDiagnosticsPlotsViewModel(taskExecution, systemResultDiag, CoreStrings.GLDiagnosticsPlotsTabLabel, CoreStrings.Header_DiagnosticsResults, ProfileTypes.Case));
            }

            if (showOutputFiles)
            {
                viewModels.Add(new ResultsSummaryFileViewModel(nodalAnalysisResult));
                viewModels.Add(new ResultsOutputFileViewModel(nodalAnalysisResult));
            }

            if (showAuxiliaryResults)
            {
                viewModels.Add(new AuxiliaryResultsViewModel(taskExecution, nodalAnalysisResult, nodalAnalysisResult, CoreStrings.NodalAnalysis, ProfileTypes.Case));
            }

            return viewModels;
        }
        #endregion
    }
}
