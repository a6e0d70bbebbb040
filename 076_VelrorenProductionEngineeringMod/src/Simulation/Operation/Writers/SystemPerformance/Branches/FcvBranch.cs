/*
 * Models a branch across a flow control valve, held as a sliding sleeve path node. It reports two
 * pressure-only boundary lines, both built from FcvJunctionName for the sleeve's parent object,
 * one with the default argument and one with false. Its flow path holds just the sleeve node,
 * results map to the sleeve's parent object, and the branch is always valid.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// Represents a fcv branch of a SystemPerformance
    /// </summary>
    internal class FcvBranch : SimulatableBranch
    {
        private readonly SlidingSleevePathNode _fcvNode;

        private SlidingSleevePathNode FcvNode
        {
            get { return _fcvNode; }
        }

        public FcvBranch(FlowPath flowPath, SlidingSleevePathNode fcvNode, FlowDirectionType flowDirection, SysPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            _fcvNode = fcvNode;
        }

        public override IEnumerable<SimulationBoundaryTagFlowNodeBase> BoundaryLines()
        {
            // Both lines use the same parent name; the false argument passed on the next line
            // selects the other junction name from the collection.
            yield return new PressureDropReportPressureOnly(Branches.FcvJunctionName(FcvNode.ParentObject.Name), null, FlowDirection);
            yield return new PressureDropReportPressureOnly(Branches.FcvJunctionName(FcvNode.ParentObject.Name, false), null, FlowDirection);
        }

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Clearing the clone drops every copied node, so the sleeve is the only node in the
            // path.
            var flowPath = this.flowPath.Clone();
            flowPath.Clear();
            flowPath.Add(this.FcvNode);
            return flowPath;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults => new NamedItem[] { FcvNode.ParentObject };

        /// <summary>
        /// Validity ignores the collection and is always true.
        /// </summary>
        public override bool IsBranchValid(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            return true;
        }
    }
}
