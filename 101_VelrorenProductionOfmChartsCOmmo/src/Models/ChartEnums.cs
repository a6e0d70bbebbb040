// Written for this build: the first commit uses these enums of the chart common library but no
// part holds them. Only the members that their callers use.
namespace Velroren.Production.Ofm.Charts.Common.Models
{
    /// <summary>
    /// Horizontal places of a box on a chart, stored by name.
    /// </summary>
    public enum ChartHorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Chart types of a Y axis, stored by name.
    /// </summary>
    public enum OfmCartesianChartType
    {
        Bar
    }

    /// <summary>
    /// Orders of a bar chart's bars, stored by name.
    /// </summary>
    public enum BarChartSortType
    {
        None
    }
}
