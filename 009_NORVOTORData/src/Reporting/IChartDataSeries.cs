/*
 * A chart series pairs its Y and X variables with a visibility flag.
 */
namespace NORVOTOR.Data.Reporting
{
	public interface IChartDataSeries
	{
		IChartVariable YVariable { get; }
		IChartVariable XVariable { get; }
		bool IsVisible { get; }
	}
}
