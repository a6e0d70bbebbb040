namespace Velroren.Production.Ofm.Common.Series
{
    public enum OfmSeriesType
    {
        /// <summary>
        /// Values are implicit, so inserting a member renumbers the ones after it.
        /// </summary>
        Line,
        StepLine,

        // The name the chart library gives a plain line series.
        Default = Line,

        // No type set (a container series before its curves set one), and the time-depth plot;
        // both draw as a plain line.
        None = 2,
        TimeDepth = 3
    }
}
