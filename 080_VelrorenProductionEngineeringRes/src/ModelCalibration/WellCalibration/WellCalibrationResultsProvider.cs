/*
 * Builds the result views for a well calibration task: one main results view backed by a result
 * manager, plus two raw-output views when a setting asks for them. GetResultViewModels creates a
 * WellCalibrationResultManager from the task execution when the caller passes none, reads the
 * "ShowSimulationOutput" setting, and adds the views in a fixed order, main results first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    public class WellCalibrationResultsProvider : IResultViewProvider
    {
        /// <summary>
        /// Provides a read only view on the extension results
        /// </summary>
        /// <returns>collection of categorized viewModels</returns>
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object? extraInfo = null)
        {
            // A caller-supplied extraInfo takes precedence; a manager is only built here when none
            // was passed and a task execution exists, so a null task with null extraInfo yields a
            // results view with no manager.
            if (extraInfo == null && taskExecution != null)
            {
                extraInfo = new WellCalibrationResultManager(taskExecution);
            }
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            // A missing settings service, a missing value, or any text bool.TryParse rejects (it
            // accepts only "true" or "false", ignoring case) all fall back to hiding the output
            // views.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out var showWellCalibrationStreamResults))
            {
                showWellCalibrationStreamResults = false;
            }

            var views = new Collection<ViewModel>();
            // If extraInfo is not an IWellCalibrationResultManager the cast gives null; the
            // results view is still added, but it subscribes to nothing and stays empty.
            views.AddRange(GetWellCalibrationViewModels(extraInfo as IWellCalibrationResultManager));
            if (showWellCalibrationStreamResults)
            {
                // The summary view and the output view both read from this one result object.
                var wcResult = new WellCalibrationResult(taskExecution, ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(), 2);
                views.Add(new WellCalibrationResultsSummaryFileViewModel(wcResult));
                views.Add(new WellCalibrationResultsOutputFileViewModel(wcResult));
            }
            return views;
        }

        private IEnumerable<ViewModel> GetWellCalibrationViewModels(IWellCalibrationResultManager? wellCalibrationResultManager)
        {
            // Yields exactly one view, even when the manager is null.
            yield return new WellCalibrationResultsViewModel(wellCalibrationResultManager);
        }
    }
}
