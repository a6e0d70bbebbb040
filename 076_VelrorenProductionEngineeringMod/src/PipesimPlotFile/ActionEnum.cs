namespace Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile
{
    /// <summary>
    /// Allowed actions in a filter.
    /// </summary>
    public enum ActionEnum
    {
        /// <summary>
        /// Keep and continue evaluating remaining filters.
        /// </summary>
        Go = 0,
        /// <summary>
        /// Stop processing and remove the case from consideration.
        /// (notrun, undefined projection, Y out of range)
        /// </summary>
        NoGo = 1
    }
}
