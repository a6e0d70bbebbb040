namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;


    /// <summary>
    /// Interface for dual string gas lift information (tubing flow path and valves with production in the two strings)
    /// </summary>
    public interface IDualStringGlvInfo
    {
        /// <summary>
        /// Gets the first tubing string gas lift valve flow path nodes.
        /// </summary>
        IEnumerable<GasLiftInjectionValvePathNode> FirstTubingGlvFlowPathNodes { get; }

        /// <summary>
        /// Gets the second tubing string gas lift valve flow path nodes.
        /// </summary>
        IEnumerable<GasLiftInjectionValvePathNode> SecondTubingGlvFlowPathNodes { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is valid dual glv system.
        /// </summary>
        bool IsValidDualGlvSystem { get; }
    }
}
