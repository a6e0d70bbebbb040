/*
 * Supplies the view models shown for a data comparison run of model calibration as a lazily
 * evaluated sequence. A case profile result view and a comparison summary come first. An auxiliary
 * results view follows only when MapDisplayContext says auxiliary results must be shown for the
 * task execution. Because the method is an iterator, services are resolved and view models built
 * only as the caller enumerates.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
	public class DataComparisonResultsProvider : ModelCalibrationResultProvider
	{
		protected override IEnumerable<ViewModel> GetModelCalibrationViewModels(TaskExecution taskExecution, ModelCalibrationOperation operation, IProfileResultSource resultSource)
		{
			bool showAuxiliaryResults = MapDisplayContext.MustShowAuxiliaryResults(taskExecution);
			yield return new ModelCalibrationProfileResultViewModel(taskExecution, resultSource, CoreStrings.TaskDataMatching, CoreStrings.Header_TaskProfileResults, ProfileTypes.Case);
			yield return new DataComparisonResultsSummaryViewModel(taskExecution, ServiceDirectory.GetService<IResultService>(), CoreStrings.Header_TaskResultsSummary, operation);
			// Stopping here leaves the sequence with two items; otherwise a third, auxiliary view
			// is appended.
			if (!showAuxiliaryResults)
			{
				yield break;
			}
			SystemAnalysisResult systemAnalysis = new SystemAnalysisResult(taskExecution, ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(), 2);
			// The same analysis object is passed as both the second and the third argument.
			yield return new AuxiliaryResults.AuxiliaryResultsViewModel(taskExecution, systemAnalysis, systemAnalysis, CoreStrings.PTProfile, ResultsViewer.ProfileTypes.Case);
		}
	}
}
