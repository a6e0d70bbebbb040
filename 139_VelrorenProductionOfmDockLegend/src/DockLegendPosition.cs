// Written for this build: the dock legend library is used by the chart plug-ins and tested by part
// 114, but no part of the first commit holds it. Only the members that its callers use.
namespace Velroren.Production.Ofm.DockLegend
{
    /// <summary>
    /// Where the legend sits: docked at a side of the chart, or floating over it (Center).
    /// </summary>
    public enum DockLegendPosition
    {
        Left,
        Top,
        Right,
        Bottom,
        Center
    }

    /// <summary>
    /// Which edge of the floating legend the mouse is resizing.
    /// </summary>
    public enum StretchType
    {
        None,
        Right,
        Bottom,
        BottomRight
    }
}
