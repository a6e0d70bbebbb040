/*
 * Produces the result views for one calibration task execution. It resolves the calibration
 * operation from the execution's configuration reference and wraps the execution in a
 * ModelCalibrationResult source. Subclasses then supply the calibration-specific views from that
 * same operation and source. The summary-file and output-file views are added only when the
 * ShowSimulationOutput setting parses as true, and they come after the subclass views.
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
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.Results.Controls;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
    public abstract class ModelCalibrationResultProvider : IResultViewProvider
    {
        protected ModelCalibrationResultProvider()
        {
        }
        
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            bool showSimulationOutput;
            // If the settings service is missing, the value is missing, or the value does not
            // parse as a boolean, the output views stay hidden; "True" and "true" both enable
            // them.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out showSimulationOutput))
            {
                showSimulationOutput = false;
            }
            var operation = FacadeAccessor.Resolve<ModelCalibrationOperation>(new DurableId(taskExecution.ConfigurationReference));
            // A single result source is created per call and shared by the subclass views and the
            // optional file views.
            var resultSource = new ModelCalibrationResult(
                taskExecution,
                ServiceDirectory.GetService<IResultService>(),
                ServiceDirectory.GetService<IOutputVariableCatalogService>(),
                2,
                operation.DefaultProfilePlotOption);
            var viewModels = new Collection<ViewModel>();
            // The subclass views are added first, which keeps them ahead of the optional file
            // views.
            viewModels.AddRange(GetModelCalibrationViewModels(taskExecution, operation, resultSource));
            if (showSimulationOutput)
            {
                viewModels.Add(new ResultsSummaryFileViewModel(resultSource));
                viewModels.Add(new ResultsOutputFileViewModel(resultSource));
            }
            return viewModels;
        }
        protected abstract IEnumerable<ViewModel> GetModelCalibrationViewModels(TaskExecution taskExecution, ModelCalibrationOperation operation, IProfileResultSource resultSource);
    }
}
