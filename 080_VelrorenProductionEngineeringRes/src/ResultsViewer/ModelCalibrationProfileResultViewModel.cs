/*
 * Specialises the profile results view for model calibration. The legend gets checkboxes and a
 * plot bar is shown. Profiles whose names mark them as survey data are drawn as lines with visible
 * points; all other profiles get no series style and hidden points.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.ResultsViewer
{
	internal class ModelCalibrationProfileResultViewModel : ProfileResultsViewModel
	{
		public ModelCalibrationProfileResultViewModel(TaskExecution task, IProfileResultSource resultSource,
			string taskName, string title, ProfileTypes profileType)
			: base(task, resultSource, taskName, title, profileType, false)
		{
			ChartLegendHasCheckBoxes = true;
			ShowPlotBar = true;
		}

		protected override bool IsPointVisible(ResultProfile profile)
		{
			return IsSurveyData(profile);
		}

		protected override SeriesStyleType SpecifySeriesStyleType(ResultProfile profile)
		{
			return IsSurveyData(profile) ? SeriesStyleType.Line : SeriesStyleType.None;
		}

		/// <summary>
		/// Whether a profile counts as survey data depends only on its name, as checked by the
		/// calibration results helper.
		/// </summary>
		private static bool IsSurveyData(ResultProfile profile)
		{
			return ModelCalibrationResultsHelper.IsSurveyResultCaseName(profile.Name);
		}
	}
}
