using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// Written for the build (from its callers): a branch between two nodes of a flow path,
    /// made with its flow direction. The branch kinds set their own SystemBranchType; the plain
    /// branch writes no boundary line of its own.
    /// </summary>
    internal class SystemPerformanceBranchBase : Branch
    {
        public SystemPerformanceBranchBase(FlowPath flowPath, FlowDirectionType flowDirection, ISysPerformanceBranchCollection branches)
            : base(flowPath, default(SysPerformanceBranchTypes), branches)
        {
            FlowDirection = flowDirection;
        }

        public override IEnumerable<BoundaryLine.BoundaryLine> BoundaryLines()
        {
            return Enumerable.Empty<BoundaryLine.BoundaryLine>();
        }
    }
}
