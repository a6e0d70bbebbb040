namespace Velroren.Production.Ofm.Charts.CustomSeries.Common
{
	/// <summary>
	/// Type of chart.
	/// </summary>
	public enum OfmChartType
	{
		/// <summary>
		/// The none.
		/// </summary>
		None = 0,

		/// <summary>
		/// The line.
		/// </summary>
		Line = 1,

		/// <summary>
		/// The stacked.
		/// </summary>
		Stacked = 2,

		/// <summary>
		/// The sum.
		/// </summary>
		Sum = 3,

		/// <summary>
		/// The average.
		/// </summary>
		Average = 4,

		/// <summary>
		/// The percent.
		/// </summary>
		Percent = 5,

		/// <summary>
		/// The bar.
		/// </summary>
		Bar = 6,

		/// <summary>
		/// The stacked bar.
		/// </summary>
		StackedBar = 7,

		/// <summary>
		/// The unstacked bar.
		/// </summary>
		UnstackedBar = 8,

		// The kinds of the CDF chart's curves (the CDF line and its histogram bars) and of its
		// scatter and range bar axes; they draw as lines.
		Cdf = 9,

		ScatterChart = 10,

		RangeBar = 11
	}
}
