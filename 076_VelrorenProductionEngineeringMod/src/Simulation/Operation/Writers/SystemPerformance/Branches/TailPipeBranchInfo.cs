/*
 * Models a tail-pipe branch between two junction nodes whose flow direction is not set by the
 * branch itself but copied from a neighbour. UpdateFlowDirection acts only when both junction
 * depths lie inside the well string's tail-pipe range. It looks for a connected Perforation or
 * JunctionPerfToJunctionPerf branch at either junction and takes that branch's direction. It then
 * sets the From and To nodes shallowest first and reverses them for production. A re-entrant call
 * flags a circular dependency instead of recursing.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class TailPipeBranchInfo : JunctionNodeBasedSysBranchInfo
    {
        private readonly JunctionFlowPathNode _slidingSleevePortJunction;

        private readonly JunctionFlowPathNode _constantPort;

        private JunctionFlowPathNode SleevePathNode { get { return _slidingSleevePortJunction; } }

        private JunctionFlowPathNode SleeveFlowPathNode { get { return _constantPort; } }

        public TailPipeBranchInfo(FlowPath flowPath, FlowDirectionType flowDirection, JunctionFlowPathNode fcvJunctionNode, JunctionFlowPathNode sleeveFlowPathNode, SysPerformanceBranchCollection branches) : base(flowPath, flowDirection, branches)
        {
            _slidingSleevePortJunction = fcvJunctionNode;
            _constantPort = sleeveFlowPathNode;
            // The tubing-sections type is taken from the parent string of the junction passed as
            // fcvJunctionNode, so casing or tubing lookups follow that string.
            TubingSectionsType = SleevePathNode.ParentString.TubingSectionsType;
        }

        /// <summary>
        /// Flow direction of this branch depends on the neighbour branches.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches => true;

        /// <summary>
        /// Resolves the direction of this branch by inheriting it from a connected neighbour branch.
        /// </summary>
        public override void UpdateFlowDirection(SysPerformanceBranchCollection branches)
        {
            // Re-entrant circular lookup - flag it and bail out.
            if (IsUpdatingFlowDirection)
            {
                HasCircularDependencyOnOtherBranches = true;
                return;
            }

            // Only branches within the tail pipe range are updated.
            if (flowPath.WellStringTopBottomHelper.TailPipeRange == null)
            {
                // Without a tail-pipe range the direction stays as it was before the call.
                return;
            }
            // A branch with either junction outside the tail-pipe range is left unchanged,
            // including one that straddles the range boundary.
            if (!flowPath.WellStringTopBottomHelper.TailPipeRange.IsWithin(SleeveFlowPathNode.MD)
                || !flowPath.WellStringTopBottomHelper.TailPipeRange.IsWithin(SleevePathNode.MD))
            {
                return;
            }

            // Inherit direction from whichever neighbour branch is connected.
            var connectedSleeveBranchInfo = branches.GetConnectedBranchesInfo(this, SleeveFlowPathNode.Name, connection =>
                                                                    new[] {BranchType.JunctionPerfToJunctionPerf.ToLabel(), BranchType.Perforation.ToLabel()}.Contains(connection.ToLabelWithoutWellLabel) ||
                                                                    new[] {BranchType.JunctionPerfToJunctionPerf.ToLabel(), BranchType.Perforation.ToLabel()}.Contains(connection.FromLabelWithoutWellLabel));
            var connectedPerfBranchInfo = branches.GetConnectedBranchesInfo(this, SleevePathNode.Name, connection =>
                                                                    new[] {BranchType.JunctionPerfToJunctionPerf.ToLabel(), BranchType.Perforation.ToLabel()}.Contains(connection.ToLabelWithoutWellLabel) ||
                                                                    new[] {BranchType.JunctionPerfToJunctionPerf.ToLabel(), BranchType.Perforation.ToLabel()}.Contains(connection.FromLabelWithoutWellLabel));
            if (connectedSleeveBranchInfo.IsInvalid && connectedPerfBranchInfo.IsInvalid)
            {
                // No connected neighbour - keep the current direction.
                return;
            }

            // When both lookups succeed, the neighbour found at the SleeveFlowPathNode junction
            // wins over the one at SleevePathNode.
            var connectedBranchInfo = connectedSleeveBranchInfo.IsInvalid ? connectedPerfBranchInfo : connectedSleeveBranchInfo;
            FlowDirection = connectedBranchInfo.OtherBranch.FlowDirection;
            // Example: with SleevePathNode at 2050 and SleeveFlowPathNode at 2000, the top is the
            // 2000 node and the bottom is the 2050 node. When the two depths are almost equal,
            // SleevePathNode is taken as the top.
            var topNode = DataHelper.AlmostGreaterThan(SleevePathNode.MD, SleeveFlowPathNode.MD) ? SleeveFlowPathNode : SleevePathNode;
            var bottomNode = DataHelper.AlmostGreaterThan(SleevePathNode.MD, SleeveFlowPathNode.MD) ? SleevePathNode : SleeveFlowPathNode;
            
            // From is set to the shallower node and To to the deeper one. This order is kept for
            // injection.
            SetFromNode(topNode.Name, topNode.MD);
            SetToNode(bottomNode.Name, bottomNode.MD);

            if (FlowDirection == FlowDirectionType.Production)
            {
                // ReverseNodes is called only for production, so the From/To order set above is
                // flipped when fluid flows up the tail pipe.
                ReverseNodes();
            }
        }
    }
}
