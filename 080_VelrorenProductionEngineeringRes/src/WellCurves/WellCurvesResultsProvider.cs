/*
 * Builds the result view models for a well curves task. The curves chart view model is always
 * returned. Summary and output file view models are added when the ShowSimulationOutput setting is
 * true. All of them share one WellCurvesResult, created with an expected item count of 4 or 2.
 * That result also receives a default profile plot taken from the task's configuration.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.SingleBranchResults;

namespace Velroren.Production.Engineering.Results.WellCurves
{
    /// <summary>
    /// Well curves results provider
    /// </summary>
    public class WellCurvesResultsProvider : IResultViewProvider
    {
        /// <summary>
        /// Gets the result view models.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <returns></returns>
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            IOutputVariableCatalogService outputVariableCatalogService = ServiceDirectory.GetService<IOutputVariableCatalogService>();

            ISettingsService settingsService = ServiceDirectory.GetService<ISettingsService>();

            bool showOutput;

            // A missing service, or a value that does not parse as a boolean, means no output. A
            // parsed "false" also leaves showOutput false.
            if(settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out showOutput))
            {
                showOutput = false;
            }

            // The expected item count is 4 when output is shown and 2 otherwise. The two extra
            // items correspond to the summary and output view models added below. The ESP
            // sub-operation type is always passed as Unknown.
            WellCurvesResult wellCurvesResult = new WellCurvesResult(taskExecution, resultService, outputVariableCatalogService, showOutput ? 4 : 2, this.GetDefaultProfilePlot(taskExecution), Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPSubOperationType.Unknown);
            ICollection<ViewModel> resultViewModels = new Collection<ViewModel>();
            // The chart view model comes first and is given a plot bar and a legend with
            // checkboxes.
            resultViewModels.Add(new WellCurvesResultsViewModel(taskExecution, wellCurvesResult, CoreStrings.WellCurvesTask, CoreStrings.SystemResults) { ShowPlotBar = true, ChartLegendHasCheckBoxes = true });

            if (showOutput)
            {
                resultViewModels.Add(new ResultsSummaryFileViewModel(wellCurvesResult));
                resultViewModels.Add(new ResultsOutputFileViewModel(wellCurvesResult));
            }

            return resultViewModels;
        }

        /// <summary>
        /// Returns MeasuredDepth unless the configuration is a pressure–temperature profile
        /// operation. In that case its own default plot option is used.
        /// </summary>
        private DefaultProfilePlot GetDefaultProfilePlot(TaskExecution taskExecution)
        {
            DefaultProfilePlot profileType = DefaultProfilePlot.MeasuredDepth;

            // Without a configuration reference nothing is resolved, and MeasuredDepth is
            // returned.
            if (taskExecution.ConfigurationReference != null)
            {
                SingleBranchOperation taskConfiguration = FacadeAccessor.Resolve<SingleBranchOperation>(new DurableId(taskExecution.ConfigurationReference));

                // The as-cast yields null when the resolved configuration is not a profile
                // operation, or when nothing resolved. Either way MeasuredDepth is kept.
                PressureTempProfileOperation profileOperation = taskConfiguration as PressureTempProfileOperation;
                if (profileOperation != null)
                {
                    profileType = profileOperation.DefaultProfilePlotOption;

                    // Only a MeasuredDepth choice is remapped. For example, MeasuredDepth with a
                    // WellHead producer becomes WellHeadDepth, while any other configured option
                    // is returned as it stands.
                    if (profileType == DefaultProfilePlot.MeasuredDepth && profileOperation.Producer is WellHead)
                    {
                        profileType = DefaultProfilePlot.WellHeadDepth;
                    }
                }
            }

            return profileType;
        }
    }
}
