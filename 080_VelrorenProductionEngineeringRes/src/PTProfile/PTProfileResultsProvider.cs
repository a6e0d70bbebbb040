/*
 * Builds the result view models for a pressure-temperature profile task execution around one
 * shared SystemAnalysisResult. The ShowSimulationOutput setting and the map display context decide
 * which optional views are appended and the graph-and-filter count given to the result. The
 * default profile plot comes from the task's PressureTempProfileOperation. It falls back to
 * measured depth for a WellHead context or elevation above sea otherwise, and to NotApplicable
 * when the task has no such operation. The auxiliary view gets a second result object built with a
 * smaller count.
 */
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Common;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Results.ResultsViewer;
using System.Collections.Generic;
using Velroren.Production.Engineering.Results.AuxiliaryResults;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.SingleBranchResults;
using Velroren.Production.Engineering.Results.Gaslift;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.PTProfile
{
    /// <summary>
    /// The profile manager for PT Profiles
    /// </summary>
    public class PTProfileResultsProvider : IResultViewProvider
    {
        #region IResultViewProvider Related

        public ICollection<Common.ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            ISettingsService settings = ServiceDirectory.GetService<ISettingsService>();

            bool showOutputFiles;
            // A missing settings service or an unparseable value keeps output files hidden.
            if (settings == null || !bool.TryParse(settings.GetValue("ShowSimulationOutput"), out showOutputFiles))
            {
                showOutputFiles = false;
            }

            bool showAuxiliaryResults = MapDisplayContext.MustShowAuxiliaryResults(taskExecution);
            bool showDiagnosticPlots = MapDisplayContext.HasDiagnosticPlots(taskExecution);

            // The count starts at 2, or 4 with output files, plus 2 each for auxiliary results and
            // diagnostics. With all three flags set, 4 + 2 + 2 = 8.
            SystemAnalysisResult systemResult = new SystemAnalysisResult(taskExecution,
                ServiceDirectory.GetService<IResultService>(),
                ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                (showOutputFiles ? 2 + 2 : 2) + (showAuxiliaryResults ? 2 : 0) + (showDiagnosticPlots ? 2 : 0), // Graphs and filters
                GetDefaultProfilePlotType(taskExecution), ESPSubOperationType.NotApplicable);

            // Both fixed views share systemResult and come first. Optional views are appended
            // after them in diagnostics, output files, auxiliary order.
            ICollection<Common.ViewModel> viewModels = new Collection<Common.ViewModel>
            {
                new SingleBranchSystemResultsViewModel(taskExecution, systemResult, CoreStrings.PTProfile, CoreStrings.SystemResults)
                {
                    ShowPlotBar = true,
                    ChartLegendHasCheckBoxes = true
                },

                new ProfileResultsViewModel(taskExecution,
                    systemResult,
                    CoreStrings.PTProfile,
                    CoreStrings.Header_TaskProfileResults,
                    ProfileTypes.Case)
                {
                    ShowPlotBar = true,
                    ChartLegendHasCheckBoxes = true
                }
            };

            if (showDiagnosticPlots)
            {
                viewModels.Add(new GLDiagnosticsPlotsViewModel(taskExecution, systemResult, CoreStrings.GLDiagnosticsPlotsTabLabel, CoreStrings.Header_DiagnosticsResults, ProfileTypes.Case));
            }

            if (showOutputFiles)
            {
                viewModels.Add(new ResultsSummaryFileViewModel(systemResult));
                viewModels.Add(new ResultsOutputFileViewModel(systemResult));
            }

            if (showAuxiliaryResults)
            {
                // This result's count leaves out the auxiliary and diagnostic terms, so it is 2,
                // or 4 with output files. The auxiliary view takes it alongside the main
                // systemResult.
                var systemResultAux = new SystemAnalysisResult(taskExecution,
                    ServiceDirectory.GetService<IResultService>(),
                    ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                    showOutputFiles ? 2 + 2 : 2, // Graphs and filters
                    GetDefaultProfilePlotType(taskExecution), ESPSubOperationType.NotApplicable);
                viewModels.Add(new AuxiliaryResultsViewModel(taskExecution, systemResultAux, systemResult, CoreStrings.PTProfile, ProfileTypes.Case));
            }

            return viewModels;
        }

        /// <summary>
        /// Returns NotApplicable when the task has no configuration reference, or when its
        /// configuration is not a PressureTempProfileOperation. The as cast also yields null if the
        /// resolve returns null.
        /// </summary>
        private static DefaultProfilePlot GetDefaultProfilePlotType(TaskExecution taskExecution)
        {
            if (taskExecution.ConfigurationReference == null)
            {
                return DefaultProfilePlot.NotApplicable;
            }

            SingleBranchOperation operation = FacadeAccessor.Resolve<SingleBranchOperation>(
                new DurableId(taskExecution.ConfigurationReference));
            var ptOperation = operation as PressureTempProfileOperation;
            return ptOperation == null ? DefaultProfilePlot.NotApplicable : GetDefaultProfilePlotType(ptOperation);
        }

        /// <summary>
        /// Gets the type of the default profile plot.
        /// </summary>
        /// <value>
        /// The type of the default profile plot.
        /// </value>
        public static DefaultProfilePlot GetDefaultProfilePlotType(PressureTempProfileOperation operation)
        {
            // An explicitly chosen option is returned unchanged. Only NotApplicable falls back to
            // a plot chosen by whether the operation's context is a WellHead.
            DefaultProfilePlot defaultPlotToShow = operation.DefaultProfilePlotOption;

            // default to depth if nothing is set
            if (defaultPlotToShow == DefaultProfilePlot.NotApplicable)
            {
                return operation.Context is WellHead ? DefaultProfilePlot.TotalMeasuredDepth : DefaultProfilePlot.ElevationAboveSea;
            }
            else
            {
                return defaultPlotToShow;
            }
        }

        #endregion
    }
}
