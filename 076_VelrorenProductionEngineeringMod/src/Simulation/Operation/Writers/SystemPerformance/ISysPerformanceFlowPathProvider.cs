namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension;
    using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

    /// <summary>
    /// Interface class to hold SP-specific method for retrieving model/op data
    /// </summary>
    public interface ISysPerformanceFlowPathProvider
    {
        /// <summary>
        /// Gets the flow paths.
        /// </summary>
        IEnumerable<FlowPath> FlowPaths { get; }
    }
}
