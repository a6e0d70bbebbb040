/*
 * Lists the label styles an axis can use, including Auto and None.
 */
namespace Velroren.Production.Engineering.UI.Chart
{
    public enum AxisLabelStyle
    {
        Auto,
        None,
        Value,
        Mark,
        Text,
        PointValue,
    }
}
