namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Selects how the chart's horizontal axis is treated.
    /// </summary>
    public enum ChartXAxisType
    {
        Date,
        Numeric,
        None,

        // The decline curve analysis's names: its time (date) and cumulative (numeric) axes, and an
        // axis the user defines.
        UserDefined,
        Time = Date,
        Cumulative = Numeric
    }
}
