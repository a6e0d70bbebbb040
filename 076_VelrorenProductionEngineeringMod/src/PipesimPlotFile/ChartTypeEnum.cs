namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    /// <summary>
    /// The type of a chart.
    /// </summary>
    public enum ChartTypeEnum
    {
        /// <summary>
        /// A line chart.
        /// </summary>
        Line = 0,
        /// <summary>
        /// An area chart.
        /// </summary>
        Area = 1,
        XY,
        Margin,
    }
}
