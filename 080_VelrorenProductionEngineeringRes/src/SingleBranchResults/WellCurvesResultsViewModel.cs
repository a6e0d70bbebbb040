/*
 * A single-branch system results view titled as well curves, which plots the default flow-rate
 * variable against system outlet pressure.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.SingleBranchResults
{
	public class WellCurvesResultsViewModel : SingleBranchSystemResultsViewModel
	{
		public WellCurvesResultsViewModel(TaskExecution task, SystemAnalysisResult result, string taskName, string resultTitle, bool displayMdColumn = false)
			: base(task, result, taskName, resultTitle,displayMdColumn)
		{}

		public override string Title
		{
			get
			{
				return CoreStrings.Header_TaskWellCurvesResults;
			}
		}

		protected override string GetXAxisParam(ResultTagCollection tags)
		{
			// The x-axis comes from the result source. That source must be a SingleBranchResult of
			// SystemAnalysisResultStream, or the cast throws InvalidCastException.
			return ((SingleBranchResult<SystemAnalysisResultStream>) this.resultSource).DefaultFlowRateVariable.Name;
		}

		protected override string GetYAxisParam(ResultTagCollection tags)
		{
			// The y-axis is the same fixed pressure variable whatever tags are passed.
			return SystemOutletPressure;
		}

	}
}
