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
        Default = Line
    }
}
