#region Using Directives

using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using static Velroren.Production.Ofm.Charts.Common.Constants;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common;
#endregion

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
	/// <summary>
	/// Strategy for one curve chart kind; a container series delegates range, hit testing and
	/// rendering to it.
	/// </summary>
	public interface ICurveType
	{
		#region Properties

		/// <summary>Gets a value indicating whether is aggregate series.</summary>
		bool IsAggregateSeries { get; }

		/// <summary>Gets a value indicating whether is series stacked.</summary>
		bool IsStackedSeries { get; }

		/// <summary>
		/// Full opacity, as opposed to translucent drawing used by some chart kinds.
		/// </summary>
		bool IsFullOpacity { get; }

		/// <summary>Gets the title.</summary>
		string Title { get; }

		/// <summary>
		/// Gets a value indicating whether has data.
		/// </summary>
		bool HasData { get; }
		#endregion
		#region Methods

		/// <summary>Initializes the specified ofm line series.</summary>
		/// <param name="ofmLineSeries">The ofm line series.</param>
		void Initialize(CurveContainerSeries ofmLineSeries);

		/// <summary>
		/// Flag used to tell whether chart data must be recomputed; callers set and clear it.
		/// </summary>
		bool ChartDataChanged { get; set; }

		/// <summary>Adds the legend badge.</summary>
		/// <param name="ofmLineSeries">The ofm line series.</param>
		void AddLegendBadge(CurveContainerSeries ofmLineSeries);

		/// <summary>
		/// Gets the Y axis range.
		/// </summary>
		AxisRange GetYAxisRange(CurveContainerSeries ofmSeries);

		/// <summary>Gets the value under mouse.</summary>
		/// <param name="position">The position.</param>
		/// <param name="series">The series.</param>
		/// <returns>The value under mouse.</returns>
		Point GetValueUnderMouse(Infragistics.Controls.Charts.Series series, Point position, bool allowMouseAbovePoint);

		/// <summary>Gets the item under mouse.</summary>
		/// <param name="position">The position.</param>
		/// <param name="series">The series.</param>
		/// <returns>The ofm data value item under mouse</returns>
		ICurveSeriesItem GetItemUnderMouse(Infragistics.Controls.Charts.Series series, Point position, bool allowMouseAbovePoint);

		/// <summary>Gets the min distance from mouse.</summary>
		/// <param name="position">The position.</param>
		/// <param name="series">The series.</param>
		/// <returns>The distance as a double.</returns>
		double GetMinDistanceFromMouse(Infragistics.Controls.Charts.Series series, Point position);

		/// <summary>
		/// Gets the item from point.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <param name="cursorPoint">The cursor point.</param>
		/// <param name="curveSeries">The curve series.</param>
		/// <returns>object or null</returns>
		object GetItemFromPoint(Infragistics.Controls.Charts.Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries);

		/// <summary>
		/// Renders the visuals.
		/// </summary>
		/// <param name="ofmLineSeries">The ofm line series.</param>
		/// <param name="scalerParams">The scaler params.</param>
		/// <param name="renderType">Type of the render.</param>
		/// <param name="dc">The dc.</param>
		void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge);

		/// <summary>
		/// Bitmap path for large data sets; curveIndex selects which curve of the container series
		/// is drawn.
		/// </summary>
		void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType);

		/// <summary>
		/// Builds the per-series visuals; highlightChanged lets implementations restyle without
		/// rebuilding data.
		/// </summary>
		void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged);
		#endregion
	}
}
