using System.Collections.Generic;

namespace NORVOTOR.Data.Reporting
{
	/// <summary>
	/// Serves as the base interface for a chart. Charts group together a series of variables that are related
	/// to one another and lay them out in coordinate space where the series from <code>DataSeries</code> are
	/// associated with the left and bottom axis while <seealso cref="IChart.Axis2DataSeries"/> with the top and right.
	/// </summary>
	public interface IChart
	{
		/// <summary>
		/// Title to display above the chart.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Indicates whether the chart can be edited.
		/// </summary>
		bool IsReadOnly { get; }

		/// <summary>
		/// Determines whether data series on the first or second axis can be highlighted.
		/// </summary>
		bool AllowAxisHighlighting { get; }

		/// <summary>
		/// Indicates whether outliers in the <code>DataSeries</code> should be detected and
		/// drawn differently than other points.
		/// </summary>
		bool DetectOutliers { get; }

		/// <summary>Defines the charted data for the primary axis.</summary>
		ICollection<IChartDataSeries> DataSeries { get; }

		/// <summary>
		/// Defines the charted data (optional) for the secondary axis, which is located on the top and right of the
		/// associated visualization.
		/// </summary>
		ICollection<IChartDataSeries> Axis2DataSeries { get; }

		/// <summary>
		/// Describes the variable plotted along the X axis.
		/// </summary>
		IChartVariable XVariable { get; }
	}
}
