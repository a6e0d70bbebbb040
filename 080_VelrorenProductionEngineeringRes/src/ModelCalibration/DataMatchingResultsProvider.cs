/*
 * Supplies two view models for a data matching run of model calibration: a case profile result
 * view and the results summary. The summary reads its results from the result service resolved
 * when the sequence is enumerated to that point. Unlike the comparison provider, this provider
 * adds no auxiliary results view.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Results.ResultsViewer;

namespace Velroren.Production.Engineering.Results.ModelCalibration
{
	public class DataMatchingResultsProvider : ModelCalibrationResultProvider
	{
		protected override IEnumerable<ViewModel> GetModelCalibrationViewModels(TaskExecution taskExecution, ModelCalibrationOperation operation, IProfileResultSource resultSource)
		{
			yield return new ModelCalibrationProfileResultViewModel(taskExecution, resultSource, CoreStrings.TaskDataMatching, CoreStrings.Header_TaskProfileResults, ProfileTypes.Case);

			yield return new DataMatchingResultsSummaryViewModel(taskExecution, ServiceDirectory.GetService<IResultService>(), CoreStrings.Header_TaskResultsSummary, operation);
		}
	}
}
