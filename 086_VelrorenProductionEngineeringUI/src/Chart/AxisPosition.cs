/*
 * Lists the placements an axis can take on a chart area.
 */
namespace Velroren.Production.Engineering.UI.Chart
{
    public enum AxisPosition
    {
        Top,
        Bottom,
        Left,
        Right,
        Custom,
        UnSpecified,
        None,
        SecondRightAxis,
        /// <summary>
        /// These three aliases share the numeric values of Bottom, Left and Right, so they compare
        /// equal to them.
        /// </summary>
        BottomAxis = Bottom,
        LeftAxis = Left,
        RightAxis = Right,
    }
}
