/*
 * One plotted series: X and Y value arrays, axis titles and measurements, and point and line
 * styling, with legend settings.
 */
namespace Velroren.Production.Engineering.UI.MultiChart
{
    using System.Windows;
    using System.Windows.Media;
    using Velroren.Production.Engineering.UI.Chart;

    public interface IMultiChartSeries
    {
        double[] X { get; }

        double[] Y { get; }

        string Description { get; }

        string XMeasurement { get; }

        string YMeasurement { get; }

        string XTitle { get; }

        string YTitle { get; }

        SeriesPointStyle PointStyle { get; }

        SeriesStyleType StyleType { get; }

        bool PointsVisible { get; }

        Color PointColor { get; }

        Color LineColor { get; }

        int PointSize { get; }

        /// <summary>
        /// HideInLegend and LegendDisplayName together control the series' legend entry.
        /// </summary>
        bool HideInLegend { get; }

        string LegendDisplayName { get; }
    }
}
