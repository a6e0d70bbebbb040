using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineSeries;

namespace Velroren.Production.Ofm.Charts.CdfChart.Utilities
{
    /// <summary>
    /// Lookups of the CDF chart's series and axes.
    /// </summary>
    public static class CdfChartHelper
    {
        /// <summary>The curve a series shows (its Tag).</summary>
        public static CurveViewModel GetViewModel(Series series)
        {
            return series?.Tag as CurveViewModel;
        }

        /// <summary>The curves (OfmSeries) of every line series of the chart.</summary>
        public static IEnumerable<Series> GetOfmSeries(XamDataChart chart)
        {
            return chart.Series.OfType<OfmLineSeries>().SelectMany(s => s.CurveSeries);
        }

        /// <summary>The room an axis needs for its labels and title.</summary>
        public static double GetChartAxisExtent(StraightNumericAxisBase axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
        {
            return ChartHelper.GetAxisExtent(axis, labelSettings, titleSettings);
        }

        /// <summary>The colour of an axis's labels: its series' colour when they all share one.</summary>
        public static Brush GetLabelBrush(StraightNumericAxisBase axis, Color defaultColor)
        {
            return axis.GetLabelBrush(defaultColor);
        }
    }
}
