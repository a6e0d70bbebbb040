namespace Velroren.Production.Engineering.UI.MultiChart
{
    using System.Windows.Media;
    using Velroren.Production.Engineering.UI.Chart;

    /// <summary>A series of a multi-chart that keeps what is set on it: its points, titles, measurements and style.</summary>
    public class MultiChartSeries : IMultiChartSeries
    {
        public double[] X { get; set; }

        public double[] Y { get; set; }

        public string Description { get; set; }

        public string XMeasurement { get; set; }

        public string YMeasurement { get; set; }

        public string XTitle { get; set; }

        public string YTitle { get; set; }

        public SeriesPointStyle PointStyle { get; set; }

        public SeriesStyleType StyleType { get; set; }

        public bool PointsVisible { get; set; }

        public Color PointColor { get; set; }

        public Color LineColor { get; set; }

        public int PointSize { get; set; }

        public bool HideInLegend { get; set; }

        public string LegendDisplayName { get; set; }
    }
}
