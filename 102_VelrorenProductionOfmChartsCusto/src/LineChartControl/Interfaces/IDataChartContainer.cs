/*
 * Pairs a DataChartControl with a data context object, both read-only.
 */
namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Interfaces
{
	public interface IDataChartContainer
	{
		DataChartControl ChartControl { get; }

		object DataContext { get; }
	}
}
