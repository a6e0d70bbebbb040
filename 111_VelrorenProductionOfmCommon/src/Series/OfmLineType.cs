namespace Velroren.Production.Ofm.Common.Series
{
    public enum OfmLineType
    {
        /// <summary>
        /// None means no line is drawn; keep the explicit values stable.
        /// </summary>
        None = 0,
        Solid = 1,
        Dash = 2,
        Dot = 3,
        DashDot = 4,
        DashDotDot = 5,
        Double = 6,

        // The names the chart library gives the same line types.
        Invisible = None,
        SolidLine = Solid,
        DashLine = Dash
    }
}
