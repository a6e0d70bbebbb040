/*
 * Builds the result view models for a VFP table task. It first works out how many result items to
 * expect from a user setting and the task configuration. It then creates one VFPResult with that
 * count and passes it to every view model it returns. The bottom-hole-pressure table view model is
 * always returned. A temperature table is added only for a bottom-hole, non-injection table with
 * temperature included. Summary and output file views are added only when the ShowSimulationOutput
 * setting is true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.Controls;

namespace Velroren.Production.Engineering.Results.VFPTable
{
    /// <summary>
    /// VFP Table Results Provider
    /// </summary>
    public class VFPTableResultsProvider : IResultViewProvider
    {
        /// <summary>
        /// This is true only when the settings service exists and "ShowSimulationOutput" parses as
        /// the boolean true. A missing service, a missing value or an unparseable value such as
        /// "yes" gives false. The setting is read again on every access.
        /// </summary>
        private bool IsSimulationOutputEnabled
        {
            get
            {
                bool showOutput;
                ISettingsService settingsService = ServiceDirectory.GetService<ISettingsService>();
                return (settingsService != null && bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out showOutput) && showOutput);
            }
        }

        private bool IsTemperatureIncluded(TaskExecution taskExecution)
        {
            // The operation is resolved from the execution's configuration reference. If nothing
            // resolves, the method returns false without checking the other conditions.
            VFPTablesOperation taskConfiguration = FacadeAccessor.Resolve<VFPTablesOperation>(new DurableId(taskExecution.ConfigurationReference));
            return taskConfiguration != null && taskConfiguration.IncludeTemperature && taskConfiguration.TableType == ReservoirTableType.BottomHole && taskConfiguration.GenerateInjectionTable == false;
        }

        /// <summary>
        /// Gets the result view models.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <returns></returns>
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            // The count starts at 1 for the plain table. With output enabled and temperature
            // included it becomes 1 + 2 + 1 = 4, which matches the four view models added below.
            int expectedItemCount = 1;
            bool simulationOutputEnabled = this.IsSimulationOutputEnabled;
            if (simulationOutputEnabled)
            {
                expectedItemCount += 2;
            }

            bool includeTemperature = this.IsTemperatureIncluded(taskExecution);
            if (includeTemperature)
            {
                expectedItemCount += 1;
            }

            IResultService resultService = ServiceDirectory.GetService<IResultService>();
            IOutputVariableCatalogService outputVariableCatalogService = ServiceDirectory.GetService<IOutputVariableCatalogService>();

            // This single result object is shared by every view model below, so all of them read
            // from the same stream.
            VFPResult vfpResult = new VFPResult(taskExecution, resultService, outputVariableCatalogService, expectedItemCount);
            ICollection<ViewModel> resultViewModels = new Collection<ViewModel>();

            // The collection is always ordered as: plain table, temperature table, summary file,
            // output file.
            resultViewModels.Add(new VFPTableWithoutTemperatureResultsViewModel(vfpResult));

            if (includeTemperature)
            {
                resultViewModels.Add(new VFPTableWithTemperatureResultsViewModel(vfpResult));
            }

            if (simulationOutputEnabled)
            {
                resultViewModels.Add(new ResultsSummaryFileViewModel(vfpResult));
                resultViewModels.Add(new ResultsOutputFileViewModel(vfpResult));
            }

            return resultViewModels;
        }
    }
}
