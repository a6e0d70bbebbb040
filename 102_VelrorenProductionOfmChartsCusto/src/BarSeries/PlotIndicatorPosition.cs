namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    /// <summary>
    /// Where a bar's value label stands: inside the bar, or on top of it.
    /// </summary>
    public enum PlotIndicatorPosition
    {
        Inside,
        Top
    }
}
