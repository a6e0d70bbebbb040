using System;
using System.Windows.Input;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Converters
{
    /// <summary>
    /// Turns positions on a date X axis into dates.
    /// </summary>
    public static class DateAxisCoordinateConverter
    {
        /// <summary>
        /// The date of the X axis under the mouse (where the user clicked); default(DateTime) when
        /// the axis is in no chart or the position is no valid date.
        /// </summary>
        public static DateTime GetPickedDateValue(NumericXAxis xAxis)
        {
            var chart = xAxis?.SeriesViewer;
            if (chart == null)
            {
                return default(DateTime);
            }

            var position = Mouse.GetPosition(chart);
            return ToDate(xAxis.GetUnscaledValue(position.X, new ScalerParams(chart.WindowRect, chart.ViewportRect, xAxis.IsInverted)));
        }

        /// <summary>The OLE Automation date of the value, or default(DateTime) outside that range.</summary>
        internal static DateTime ToDate(double oaDate)
        {
            return double.IsNaN(oaDate) || oaDate <= DateTime.MinValue.ToOADate() || oaDate >= DateTime.MaxValue.ToOADate()
                ? default(DateTime)
                : DateTime.FromOADate(oaDate);
        }
    }
}
