namespace Velroren.Production.Ofm.Charts.CustomSeries.Common
{
    /// <summary>
    /// The running figures of one X value of a percent chart: the total of the curves' values
    /// there, and the top of the last curve stacked on it.
    /// </summary>
    public class DatePoint
    {
        public double Total { get; set; }

        public double LastValue { get; set; }
    }
}
