namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <summary>
    /// Flow directions of the tubing flow path.
    /// </summary>
    public enum FlowDirectionEnum
    {
        /// <summary>
        /// From top to bottom
        /// </summary>
        TopToBottom = 0,

        /// <summary>
        /// From bottom to top
        /// </summary>
        BottomToTop = 1
    }
}
