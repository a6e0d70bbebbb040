namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

    /// <summary>
    /// Interface for something that will determine the flow path that is associates with the tubing at its bottom
    /// most depth.
    /// </summary>
    public interface ITubingBottomProvider
    {
        /// <summary>
        /// Gets the tubing at bottom depth.
        /// </summary>
        /// <param name="flowPath">The flow path.</param>
        /// <param name="modifyForMultipleTubings">if set to <c>true</c> [modify for multiple tubings].</param>
        (WellString, double) GetTubingAtBottomDepth(FlowPath flowPath, bool modifyForMultipleTubings = false);
    }
}
