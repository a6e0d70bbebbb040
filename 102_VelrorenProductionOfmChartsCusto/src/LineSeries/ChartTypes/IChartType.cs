#region Using Directives

using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Series;

#endregion

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
	/// <summary>
	/// Specifies the <see cref="OfmLineSeries"/> interface for chart type.
	/// </summary>
	public interface IChartType
	{
		/// <summary>
		/// Initializes the specified bar series.
		/// </summary>
		/// <param name="ofmLineSeries">The bar series.</param>
		void Initialize(OfmLineSeries ofmLineSeries);

		/// <summary>
		/// Renders the specified ofm line series.
		/// </summary>
		/// <param name="ofmLineSeries">The ofm line series.</param>
		/// <returns>
		/// A hosted visual list.
		/// </returns>
		IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries);

		/// <summary>
		/// Renders the specified ofm line series.
		/// </summary>
		/// <param name="ofmLineSeries">The ofm line series.</param>
		/// <param name="series">The series.</param>
		/// <returns>
		/// A hosted visual list.
		/// </returns>
		IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries series);

		/// <summary>
		/// Adds the legend badge.
		/// </summary>
		/// <param name="ofmLineSeries">The ofm line series.</param>
		void AddLegendBadge(OfmLineSeries ofmLineSeries);

		/// <summary>
		/// Gets a value indicating whether this instance is aggregate series.
		/// </summary>
		/// <value>
		/// True if this instance is aggregate series; otherwise, false.
		/// </value>
		bool IsAggregateSeries { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is stacked series.
		/// </summary>
		/// <value>
		/// True if this instance is stacked series; otherwise, false.
		/// </value>
		bool IsStackedSeries { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is full opacity.
		/// </summary>
		/// <value>
		/// True if this instance is full opacity; otherwise, false.
		/// </value>
		bool IsFullOpacity { get; }

		/// <summary>
		/// Gets the title.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has data.
		/// </summary>
		/// <value>
		/// True if this instance has data; otherwise, false.
		/// </value>
		bool HasData { get; }

		/// <summary>
		/// Gets the Y axis range of the OFM series based on the y values.
		/// </summary>
		/// <param name="ofmSeries">The OFM series.</param>
		/// <returns>The axis range.</returns>
		Infragistics.Controls.Charts.AxisRange GetYAxisRange(OfmLineSeries ofmSeries);

		/// <summary>
		/// Gets the value under mouse.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="position">The position.</param>
		/// <returns>The value under mouse.</returns>
		Point GetValueUnderMouse(Infragistics.Controls.Charts.Series series, Point position);
		
		/// <summary>
		/// Gets the min distance from mouse.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="position">The position.</param>
		/// <returns>A double.</returns>
		double GetMinDistanceFromMouse(Infragistics.Controls.Charts.Series series, Point position);

		/// <summary>
		/// Gets the item from the point.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="cursorPoint">The cursor point.</param>
		/// <returns>The found OFM-item, or null.</returns>
		object GetItemFromPoint(Infragistics.Controls.Charts.Series series, Point cursorPoint);
	}
}
