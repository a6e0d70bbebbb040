namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    /// <summary>
    /// Bar label direction; Auto lets layout decide.
    /// </summary>
    public enum BarChartLabelOrientation
    {
        Auto,
        Horizontal,
        Vertical
    }
}
