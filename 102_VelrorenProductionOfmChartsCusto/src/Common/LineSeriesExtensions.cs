namespace Velroren.Production.Ofm.Charts.CustomSeries.Common
{
    public static class LineSeriesExtensions
    {
        /// <summary>
        /// True for the chart types that draw one curve made of all the curves (sum, average).
        /// </summary>
        public static bool IsAggregateSeries(this string chartType)
        {
            return chartType == OfmChartType.Sum.ToString() || chartType == OfmChartType.Average.ToString();
        }

        /// <summary>True for the sum and average types.</summary>
        public static bool IsAggregateSeries(this OfmChartType chartType)
        {
            return chartType == OfmChartType.Sum || chartType == OfmChartType.Average;
        }
    }
}
