/*
 * Builds the result view models shown for a System Analysis task execution. It reads the
 * ShowSimulationOutput setting and whether auxiliary results apply, and folds both into a feature
 * profile number for a single SystemAnalysisResult that every view model shares. The system
 * results and case profile view models are always created. The summary and output file views and
 * the auxiliary results view are added only when their matching flag is set. The opening profile
 * plot comes from the operation that the execution's configuration reference points to.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.AuxiliaryResults;
using Velroren.Production.Engineering.Results.Controls;
using Velroren.Production.Engineering.Results.ResultsViewer;
using Velroren.Production.Engineering.Results.SingleBranchResults;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Results.SystemAnalysis;

/// <summary>
/// Generates the results ViewModels that are applicable for System Analysis.
/// </summary>
public class SystemAnalysisResultsProvider : IResultViewProvider
{
    /// <inheritdoc/>
    public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object? extraInfo = null)
    {
        var settingsService = ServiceDirectory.GetService<ISettingsService>();
        // A missing settings service and a value that bool.TryParse rejects both leave log detail
        // off; "True" or "false" in any letter case parses.
        if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out var showLogDetail))
        {
            showLogDetail = false;
        }

        var showAuxiliaryResults = MapDisplayContext.MustShowAuxiliaryResults(taskExecution);

        // Initialize the result source
        var featureProfile = (showLogDetail ? 4 : 2)
                             + (showAuxiliaryResults ? 2 : 0);

        // The feature profile is 4 with log detail or 2 without, plus 2 when auxiliary results are
        // shown. With both flags on this gives 4 + 2 = 6, and with neither it gives 2.
        var resultSource = new SystemAnalysisResult(
            taskExecution,
            ServiceDirectory.GetService<IResultService>(),
            ServiceDirectory.GetService<IOutputVariableCatalogService>(),
            featureProfile,
            GetDefaultProfilePlot(taskExecution),
            ESPSubOperationType.Unknown);

        // Add available viewmodels to the collection
        ICollection<ViewModel> viewModels = new Collection<ViewModel>
            {
                new SingleBranchSystemResultsViewModel(taskExecution, resultSource, CoreStrings.SystemAnalysis, CoreStrings.SystemResults, false)
                {
                    ShowPlotBar = true,
                    ChartLegendHasCheckBoxes = true
                },
                new ProfileResultsViewModel(
                    taskExecution,
                    resultSource,
                    CoreStrings.SystemAnalysis,
                    CoreStrings.Header_TaskProfileResults,
                    ProfileTypes.Case,
                    false)
                {
                    ShowPlotBar = true,
                    ChartLegendHasCheckBoxes = true
                }
            };

        // If show log details is toggled on by the user in settings, show the log and summary files.
        if (showLogDetail)
        {
            // The file views read from the same result source as the grid and profile views, so
            // they describe the same simulation run.
            viewModels.Add(new ResultsSummaryFileViewModel(resultSource));
            viewModels.Add(new ResultsOutputFileViewModel(resultSource));
        }

        // If auxiliary results should be available, add the corresponding ViewModel.
        if (showAuxiliaryResults)
        {
            // resultSource fills two parameters of the auxiliary view model, so both refer to the
            // same object.
            viewModels.Add(new AuxiliaryResultsViewModel(taskExecution, resultSource, resultSource, CoreStrings.SystemAnalysis, ProfileTypes.Case));
        }

        return viewModels;
    }

    /// <summary>
    /// Returns Pressure unless the execution references a PressureTempProfileOperation. In that
    /// case the operation's own plot option is used, and Pressure is switched to Response when its
    /// producer is a WellHead.
    /// </summary>
    private DefaultProfilePlot GetDefaultProfilePlot(TaskExecution taskExecution)
    {
        var defaultProfilePlot = DefaultProfilePlot.Pressure;
        if (taskExecution.ConfigurationReference != null)
        {
            var facility = FacadeAccessor.Resolve<SingleBranchOperation>(new DurableId(taskExecution.ConfigurationReference));
            // A null or differently typed operation fails this pattern match and leaves the
            // default at Pressure.
            if (facility is PressureTempProfileOperation pressureTempProfileFacility)
            {
                defaultProfilePlot = pressureTempProfileFacility.DefaultProfilePlotOption;
                if (defaultProfilePlot == DefaultProfilePlot.Pressure && pressureTempProfileFacility.Producer is WellHead)
                {
                    defaultProfilePlot = DefaultProfilePlot.Response; // Default to curves based on vertical pressure drop to identify holdup in case of well deliverability.
                }
            }
        }

        return defaultProfilePlot;
    }
}
