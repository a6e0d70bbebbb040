using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    /// <summary>
    /// Axis and drawing helpers of the curve series' chart types.
    /// </summary>
    public static class CurveSeriesExtensions
    {
        private static readonly Pen InvisiblePen = CreateInvisiblePen();

        /// <summary>The round step the calculator found for its range.</summary>
        public static double CalculateInterval(AxisNumericScaleCalculator calculator)
        {
            return calculator.Interval;
        }

        public static void FindCommonScaleGridlines(this IList<IYAxisViewModel> yAxes, bool lockZeroMin)
        {
            YAxisViewModel.FindCommonScaleGridlines(yAxes, lockZeroMin);
        }

        /// <summary>A pen that draws nothing (an outline the user switched off).</summary>
        public static Pen GetInvisiblePen()
        {
            return InvisiblePen;
        }

        public static void SetIsNumericFlagOnYAxis(IYAxisViewModel yAxisViewModel)
        {
            YAxisExtensions.SetIsNumericFlagOnYAxis(yAxisViewModel);
        }

        private static Pen CreateInvisiblePen()
        {
            var pen = new Pen(Brushes.Transparent, 0);
            pen.Freeze();
            return pen;
        }
    }
}
