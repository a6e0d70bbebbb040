/*
 * Custom spot report. The constructor takes the report's comma-separated custom keyword list and
 * adds each piece as a property through the base class.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Auxiliary;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
namespace Velroren.Production.Engineering.Results.AuxiliaryResults.SpotReport
{
	internal class SpotReportResultCustom : SpotReportResultViewModel
	{
		public SpotReportResultCustom(ResultProfile resultProfile, IAuxiliaryReportObject reportObject, PlotParser parser, int profileIndex, SpotReportType type) : base(resultProfile, reportObject, parser, profileIndex, type)
		{
			// The as-cast yields null when Equipment is not a SpotReport, and the next line then
			// throws.
			Velroren.Production.Engineering.Model.StandardDomain.SpotReport spotReport = _reportObject.Equipment as Velroren.Production.Engineering.Model.StandardDomain.SpotReport;
			// Pieces are neither trimmed nor filtered, so "A, B" adds "A" and " B", and an empty
			// keyword string adds one empty name.
			string[] array = spotReport.CustomKeywords.Split(',');
			foreach (string propertyName in array)
			{
				AddProperty(propertyName);
			}
		}
	}
}
