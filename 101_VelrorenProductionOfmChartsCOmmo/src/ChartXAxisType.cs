namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Selects how the chart's horizontal axis is treated.
    /// </summary>
    public enum ChartXAxisType
    {
        Date,
        Numeric,
        None
    }
}
