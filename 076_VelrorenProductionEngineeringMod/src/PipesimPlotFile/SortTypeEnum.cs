namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    /// <summary>
    /// The chart sorting order.
    /// </summary>
    public enum SortTypeEnum
    {
        /// <summary>
        /// No sorting.
        /// </summary>
        None = 0,
        /// <summary>
        /// Sort by X axis value.
        /// </summary>
        X = 1,
        /// <summary>
        /// Sort by Y axis value.
        /// </summary>
        Y = 2
    }
}
