/*
 * Builds one system-performance branch between a tubing-bottom or tail-bottom junction node and a
 * sliding-sleeve junction node, and settles its flow direction, endpoint order, owning well string
 * and validity. UpdateFlowDirection takes the direction from the tubing string, from the boundary
 * condition of a perforation below the tail pipe, or from branches connected at the tubing node.
 * The connected-branch route can mark the branch invalid and reassign ParentString on this branch
 * and on a sibling. BranchNodes, built through FilterBranchNodes, feeds both GetFlowPath and
 * EquipmentMapForResults, so both depend on the FromMd, ToMd and ParentString that the direction
 * update leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    // Branch from SlidingSleeveJunctionNode to tubingBottom or to tailBottom
    internal class TubingBottomToSlidingSleeveBranch : SysPerformanceBranch
    {
        public TubingBottomToSlidingSleeveBranch(FlowPath flowPath, FlowDirectionType flowDirection,
            BranchJunctionNode tubingNode, BranchJunctionNode sNode, SysPerformanceBranchCollection branches) : base(flowPath, flowDirection, branches)
        {
            SystemBranchType = SystemBranchType.TubingBottomToSlidingSleeve;
            this.tubingNode = tubingNode;
            slidingSleeveJunctionNode = sNode;
            // TubingSectionsType always comes from the sleeve's string, whichever kind of bottom
            // node the tubing end is.
            this.TubingSectionsType = SlidingSleeveJunctionNode.ParentString.TubingSectionsType;
            // A tail-bottom end puts the branch on the sleeve's string and a tubing-bottom end
            // puts it on the tubing node's string; UpdateFlowDirectionFromConnectedBranches may
            // later replace this with the casing string.
            ParentString = TubingNode.IsTailBottomNode
                ? SlidingSleeveJunctionNode.ParentString
                : TubingNode.ParentString;
        }

        public BranchJunctionNode SlidingSleeveJunctionNode { get { return slidingSleeveJunctionNode; } }

        private readonly BranchJunctionNode slidingSleeveJunctionNode;
        private WellString parentString;
        public WellString ParentString
        {
            get { return parentString; }
            set { parentString = value; }
        }

        private BranchJunctionNode TubingNode { get { return tubingNode; } }
        /// <summary>
        /// Stays None unless set through the property, which keeps the branch on the simple
        /// direction logic and the base validity check.
        /// </summary>
        private DirectionCalcType directionCalculationType;
        private readonly BranchJunctionNode tubingNode;

        private ISysPerformanceDataProvider PerformanceDataProvider { get { return Branches.DataProvider; } }

        /// <summary>
        /// None takes the direction from the tubing string or a perforation boundary condition.
        /// UseOtherBottomBranch mirrors a sibling sleeve branch sharing the tubing node.
        /// UseDistributedPerfBranch follows a connected distributed perforation branch and may drop
        /// to UseOtherBottomBranch.
        /// </summary>
        public enum DirectionCalcType
        {
            None,
            UseOtherBottomBranch,
            UseDistributedPerfBranch
        }

        public DirectionCalcType DirectionCalculationType
        {
            get { return directionCalculationType; }
            set { directionCalculationType = value; }
        }

        private bool UsesConnectedBranches
        {
            get { return DirectionCalculationType != DirectionCalcType.None; }
        }

        /// <summary>
        /// Read only when a connected-branch mode is active, and written only by
        /// UpdateFlowDirectionFromConnectedBranches.
        /// </summary>
        bool branchIsValid = true;

        public override bool IsBranchValid(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            if(!UsesConnectedBranches)
            {
                return base.IsBranchValid(sysPerformanceBranchCollection);
            }
            return branchIsValid;
        }

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // The clone is emptied so that it holds only the branch nodes added below.
            var result = flowPath.Clone();
            result.Clear();
            var newNodes = BranchNodes;
            // Injection lists nodes from FromMd toward ToMd and production the other way. Example:
            // with FromMd 3000 and ToMd 2500, injection gives descending MD (3000 first) and
            // production gives ascending MD (2500 first).
            if(this.FlowDirection == FlowDirectionType.Injection)
            {
                newNodes = FromMd > ToMd
                        ? newNodes.OrderByDescending(n => n.MD).ToList()
                        : newNodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                newNodes = FromMd > ToMd
                        ? newNodes.OrderBy(n => n.MD).ToList()
                        : newNodes.OrderByDescending(n => n.MD).ToList();
            }

            // ParentString is set on the clones, not on the nodes returned by BranchNodes.
            foreach(var newNode in newNodes.Select(pathNode => pathNode.Clone()))
            {
                newNode.ParentString = ParentString;
                result.Add(newNode);
            }
            return result;
        }
        private IEnumerable<FlowPathNode> BranchNodes
        {
            get
            {
                // Perforation and ESP nodes are filtered out here; a single ESP can be added back
                // below.
                var nodes = FilterBranchNodes(flowPath, new[] { FlowPathNodeType.Perforation, FlowPathNodeType.Esp }).ToList();
                // Only when the sleeve is shallower than the tubing node, within tolerance, is the
                // ESP at the tubing bottom of the sleeve equipment's string appended.
                if(DataHelper.AlmostLessThan(SlidingSleeveJunctionNode.MD, TubingNode.MD))
                {
                    if(SlidingSleeveJunctionNode.OriginalNode != null)
                    {
                        var equipment = SlidingSleeveJunctionNode.OriginalNode.ParentObject as Equipment;
                        if(equipment != null)
                        {
                            var espNode = GetEspAtTubingBottom(equipment.WellString);
                            if(espNode != null)
                            {
                                nodes.Add(espNode);
                            }
                        }
                    }
                }
                
                // Only injection is sorted here, and production keeps the set's enumeration order.
                // GetFlowPath sorts both directions again.
                if(this.FlowDirection == FlowDirectionType.Injection)
                {
                    nodes = FromMd > ToMd
                        ? nodes.OrderByDescending(n => n.MD).ToList()
                        : nodes.OrderBy(n => n.MD).ToList();
                }
                return nodes;
            }
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // A set, so equipment reached through several nodes is reported once.
                var retval = new HashSet<INamedExtension>();
                var wellStr = flowPath.TubingWellString;

                var nodes = BranchNodes;
                // When an ESP node is present, sleeve nodes are dropped from the map. Without one,
                // sleeves map to the tubing at their depth.
                var isFullPath = nodes.Any(n => n.ParentObject is ESP);
                foreach(var newNode in nodes.Select(pathNode => pathNode.Clone()))
                {
                    if( !isFullPath || newNode.FlowPathNodeType != FlowPathNodeType.SlidingSleeve)
                    {
                        newNode.ParentString = flowPath.TubingWellString;
                        // Nodes that have an object and are not sleeves report that object. The
                        // rest report the tubing found at their MD, or nothing when no tubing is
                        // found there.
                        if(newNode.ParentObject != null && newNode.FlowPathNodeType != FlowPathNodeType.SlidingSleeve)
                        {
                            retval.Add((INamedExtension)newNode.ParentObject);
                        }
                        else
                        {
                            var tubing = wellStr.GetTubingAtDepth(newNode.MD, true);
                            if(tubing != null)
                            {
                                retval.Add((INamedExtension)tubing);
                            }
                        }
                    }
                }
                return retval;
            }
        }

        protected override IEnumerable<FlowPathNode>
                FilterBranchNodes(IList<FlowPathNode> nodes, IEnumerable<FlowPathNodeType> filter)
        {
            // When mirroring another bottom branch, the endpoint junctions go on the casing
            // string; otherwise they go on the tubing string.
            var wellStringObject = flowPath.TubingWellString;
            if(DirectionCalculationType == DirectionCalcType.UseOtherBottomBranch)
            {
                wellStringObject = flowPath.CasingString;
            }
            // Both endpoint junctions are always included, as new wrapper nodes, whatever the
            // filter or depth range.
            var flowPathNodes = new HashSet<FlowPathNode>
            {
                new BranchJunctionNode(TubingNode, Branches) {ParentString = wellStringObject},
                new BranchJunctionNode(SlidingSleeveJunctionNode, Branches) {ParentString = wellStringObject}
            };
            var validDepthRange = new DoubleRange(FromMd, ToMd);
            for(var i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                var nextNode = i == nodes.Count - 1 ? null : nodes[i + 1];
                // A node is kept only if its type is not filtered, it has a parent string, it is
                // not virtual, its MD lies in the FromMd–ToMd range and it is not a sleeve.
                if(!filter.Contains(node.FlowPathNodeType) && node.ParentString != null && !node.IsVirtualNode &&
                    validDepthRange.IsWithin(node.MD) && node.FlowPathNodeType != FlowPathNodeType.SlidingSleeve)
                {
                    flowPathNodes.Add(node);
                    // After a kept node, the next node is skipped when it has no string or belongs
                    // to a different string, so only the first node at a string change is taken.
                    // Example: kept A on tubing followed by B on casing skips B. For the last node
                    // the increment just ends the loop.
                    if(nextNode == null || nextNode.ParentString == null || node.ParentString != nextNode.ParentString)
                    {
                        i++;
                    }
                }
            }
            return flowPathNodes;
        }

        /// <summary>
        /// Always true, so UpdateFlowDirection always goes on to compute a direction.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches 
        { 
            get { return true; }
        }

        public override void UpdateFlowDirection(SysPerformanceBranchCollection branches)
        {
            if(!FlowDirectionDependsOnOtherBranches)
            {
                return;
            }
            if(UsesConnectedBranches)
            {
                UpdateFlowDirectionFromConnectedBranches(branches);
                return;
            }
            // For a tubing-bottom end, the branch copies the tubing string's direction directly.
            if(TubingNode.IsTubingBottomNode)
            {
                this.FlowDirection = flowPath.TubingOneString.FlowDirectionType;
            }
            else
            {
                // For a tail-bottom end, the shallowest perforation at or below the tail pipe top
                // decides. With no such perforation the method returns, leaving FlowDirection and
                // endpoint order unchanged.
                var tailPipeTopDepth = flowPath.TubingOneString.FirstTailPipe.TopMeasuredDepth;
                var perfNode =
                    flowPath
                    .Where(n => n.FlowPathNodeType == FlowPathNodeType.Perforation && n.ParentObject != null
                    && DataHelper.AlmostGreaterThanOrEqualTo(n.MD, tailPipeTopDepth))
                    .OrderBy(n => n.MD);
                if(!perfNode.Any())
                {
                    return;
                }
                var perf = perfNode.First().ParentObject as Perforation;
                var perfBranch = PerformanceDataProvider.BoundaryConditions.FirstOrDefault(b => perf == b.BoundaryNode);
                // Every such perforation must have a boundary condition; a missing one throws.
                if(perfBranch == null)
                {
                    throw new ArgumentException("");
                }
                this.FlowDirection = perfBranch.FlowDirectionType;
            }

            // ReverseNodes is called when the endpoints disagree with the direction: for injection
            // when FromMd is at or deeper than ToMd, and for production when it is at or
            // shallower. Equal depths trigger it either way.
            if(this.FlowDirection == FlowDirectionType.Injection)
            {
                if(DataHelper.AlmostGreaterThanOrEqualTo(FromMd, ToMd))
                {
                    ReverseNodes();
                }
            }
            else if(DataHelper.AlmostLessThanOrEqualTo(FromMd, ToMd))
            {
                ReverseNodes();
            }
        }

        /// <summary>
        /// Returns false if any perforation bottom on any of the borehole's flow paths, or any
        /// active tubing plug, lies between the tubing node and the sleeve.
        /// </summary>
        private bool CanUseOtherBottomBranch()
        {
            var perforationNodes =
                flowPath.ParentString.Borehole.FlowPaths.SelectMany(f => f).OfType<PerforationFlowPathNode>();
            var validRange = new DoubleRange(TubingNode.MD, SlidingSleeveJunctionNode.MD);

            if(perforationNodes.Any(p => validRange.IsWithin(p.BottomPerf)))
            {
                return false;
            }

            var plugs = flowPath.WellStringTopBottomHelper.Well.AllEquipments<TubingPlug>().Where(t => t.IsActive);

            return !plugs.Any(t => validRange.IsWithin(t.Location.Depth));
        }

        private void UpdateFlowDirectionFromConnectedBranches(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var connectedPerfBranches =
                    sysPerformanceBranchCollection.GetConnectedBranchesInfo(this, TubingNode.Name,
                        branch => branch.GetType() == typeof(DistributedPerforationBranch));


            // With no connected perforation branch, the mode drops to mirroring the other bottom
            // branch, but only when nothing lies between the two nodes.
            if(connectedPerfBranches.IsInvalid && DirectionCalculationType == DirectionCalcType.UseDistributedPerfBranch
                && CanUseOtherBottomBranch())
            {
                DirectionCalculationType = DirectionCalcType.UseOtherBottomBranch;
            }
            
            if(DirectionCalculationType == DirectionCalcType.UseOtherBottomBranch)
            {
                var connectedSlidingSleeveBranches =
                    sysPerformanceBranchCollection.GetConnectedBranchesInfo(this, TubingNode.Name,
                        branch => branch.GetType() == typeof(TubingBottomToSlidingSleeveBranch));
                
                // Without a valid sibling sleeve branch at the same tubing node, this branch
                // becomes invalid and keeps its previous direction.
                if(connectedSlidingSleeveBranches.IsInvalid)
                {
                    branchIsValid = false;
                    return;
                }

                var slidingSleeveBranches =
                    connectedSlidingSleeveBranches.ConnectedBranches.OfType<TubingBottomToSlidingSleeveBranch>().ToList();
                // This branch moves to the casing, and only the first sibling is reassigned: to
                // the second tubing for a short tubing bottom node, otherwise to the first tubing.
                ParentString = flowPath.CasingString;
                var slidingSleeveBranch = slidingSleeveBranches[0];
                slidingSleeveBranch.ParentString = flowPath.WellStringTopBottomHelper.FirstTubing;
                if(TubingNode.IsShortTubingBottomNode)
                {
                    slidingSleeveBranch.ParentString = flowPath.WellStringTopBottomHelper.SecondTubing;
                }
                // Runs opposite to the sibling: if the sibling starts at the tubing node, this
                // branch flows from sleeve to tubing node and is treated as injection.
                if(slidingSleeveBranch.FromLabel == TubingNode.Name)
                {
                    this.FlowDirection = FlowDirectionType.Injection;
                    this.SetFromNode(SlidingSleeveJunctionNode.Name, SlidingSleeveJunctionNode.MD);
                    this.SetToNode(TubingNode.Name, TubingNode.MD);
                }
                else
                {
                    this.FlowDirection = FlowDirectionType.Production;
                    this.SetFromNode(TubingNode.Name, TubingNode.MD);
                    this.SetToNode(SlidingSleeveJunctionNode.Name, SlidingSleeveJunctionNode.MD);
                }
                return;
            }

            // In perforation mode the branch stays invalid unless a connected perforation branch
            // has its top perforation shallower than the tubing node.
            branchIsValid = false;
            if(connectedPerfBranches.IsInvalid)
            {
                return;
            }

            var branches = connectedPerfBranches.ConnectedBranches.OfType<DistributedPerforationBranch>();
            foreach(var b in branches)
            {
                if(DataHelper.AlmostLessThan(b.PerforationNode.TopPerf, TubingNode.MD ))
                {
                    branchIsValid = true;
                    // The perforation branch is updated first so the direction and endpoint copied
                    // from it are current. Only the first qualifying branch is used.
                    b.UpdateFlowDirection(sysPerformanceBranchCollection);
                    // Any direction other than injection is mapped to Production.
                    FlowDirection = b.FlowDirection == FlowDirectionType.Injection
                        ? FlowDirectionType.Injection
                        : FlowDirectionType.Production;
                    // The endpoints follow that perforation branch: if it starts at the tubing
                    // node, this branch starts there too.
                    if(b.FromLabel == TubingNode.Name)
                    {
                        this.SetFromNode(TubingNode.Name, TubingNode.MD);
                        this.SetToNode(SlidingSleeveJunctionNode.Name, SlidingSleeveJunctionNode.MD);
                    }
                    else
                    {
                        this.SetFromNode(SlidingSleeveJunctionNode.Name, SlidingSleeveJunctionNode.MD);
                        this.SetToNode(TubingNode.Name, TubingNode.MD);                    
                    }
                    break;
                }
            }
        }
    }
}
