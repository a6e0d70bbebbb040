/*
 * Models a system-performance branch that runs between a sliding-sleeve flow-control node and a
 * perforation node on a flow path. GetFlowPath builds the branch's own path from a junction at the
 * perforated end nearest the sleeve. It adds a sleeve junction only when the sleeve lies outside
 * the perforated interval, and it orders the nodes by flow direction and by how FromMd compares
 * with ToMd. EquipmentMapForResults collects the equipment and tubing sections that the branch's
 * nodes map to. IsBranchValid decides whether a split perforation still belongs to this sleeve,
 * asking the branch collection whether the sleeve's boundary line ends in a split-terminated
 * branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal class SlidingSleeveFcvBranchInfo : JunctionNodeBasedSysBranchInfo
    {
        /// <summary>
        /// The Sliding sleeve path node of this SlidingSleeveFcvBranchInfo.
        /// </summary>
        private readonly SlidingSleevePathNode _fcvPathNode;

        /// <summary>
        /// The Perforation Flow Path Node of this SlidingSleeveFcvBranchInfo.
        /// </summary>
        private readonly PerforationFlowPathNode _perforationFlowPathNode;

        internal SlidingSleevePathNode FcvPathNode => _fcvPathNode;

        internal PerforationFlowPathNode PerforationFlowPathNode => _perforationFlowPathNode;

        public SlidingSleeveFcvBranchInfo(FlowPath flowPath, FlowDirectionType flowDirection, SlidingSleevePathNode fcvPathNode, PerforationFlowPathNode perforationFlowPathNode, SysPerformanceBranchCollection branches) : base(flowPath, flowDirection, branches)
        {
            // The branch type is fixed to FcvToPerf here, after the base constructor has run, so
            // every instance reports the same type regardless of its nodes.
            SystemBranchType = BranchType.FcvToPerf;
            _fcvPathNode = fcvPathNode;
            _perforationFlowPathNode = perforationFlowPathNode;
        }

        /// <summary>
        /// True when the perforation node of this branch is a distributed completion node.
        /// </summary>
        public override bool IsDistributedPerfBranch => _perforationFlowPathNode!=null && _perforationFlowPathNode.IsDistributedCompletionNode;

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Cloning and then clearing gives a path that starts with no nodes, so the only nodes
            // in the result are the ones built below.
            var flowPath = this.flowPath.Clone();
            flowPath.Clear();
            var routeNodes = new List<FlowPathNode>();

            var newPerf = new JunctionFlowPathNode(_perforationFlowPathNode,Branches);

            // The perforation junction is placed at the perforated end facing the sleeve: with a
            // sleeve at 1000 and perforations from 1050 to 1100, it goes to 1050; with the sleeve
            // at 1200 it goes to 1100. A sleeve inside the interval, for example at 1070, also
            // falls through to BottomPerf.
            var depth = DataHelper.AlmostLessThan(_fcvPathNode.MD, _perforationFlowPathNode.TopPerf) ? _perforationFlowPathNode.TopPerf : _perforationFlowPathNode.BottomPerf;
            newPerf.MD = depth;

            routeNodes.Add(newPerf);
            // When the sleeve depth lies inside the perforated interval, the branch gets a single
            // perforation node and no separate sleeve node.
            if (!_perforationFlowPathNode.IsDepthWithin(_fcvPathNode.MD))
            {
                routeNodes.Add(new JunctionFlowPathNode(_fcvPathNode,Branches));    
            }

            // Production keeps the From-to-To sense: for example, with FromMd 1100 and ToMd 1000
            // the nodes run from deepest to shallowest. Injection uses the opposite order for the
            // same From and To.
            routeNodes = FlowDirection == FlowDirectionType.Production
                ? FromMd > ToMd
                    ? routeNodes.OrderByDescending(n => n.MD).ToList()
                    : routeNodes.OrderBy(n => n.MD).ToList()
                : FromMd > ToMd
                    ? routeNodes.OrderBy(n => n.MD).ToList()
                    : routeNodes.OrderByDescending(n => n.MD).ToList();

            foreach (var node in routeNodes)
            {
                // Each node is cloned before it is added. A clone typed as Fcv is wrapped again in
                // a junction node, so that it is added as a junction.
                var clonedNode = node.Clone();
                if (clonedNode.FlowPathNodeType == FlowPathNodeType.Fcv)
                {
                    clonedNode = new JunctionFlowPathNode(clonedNode,Branches);
                }
                // All route nodes are moved onto the perforation's parent string, so the branch
                // path sits on a single string even though the sleeve node comes from its own
                // source.
                clonedNode.ParentString = _perforationFlowPathNode.ParentString;
                flowPath.Add(clonedNode);
            }
            return flowPath;
        }

        /// <summary>
        /// The equipment and tubing sections along this branch, used to map the results.
        /// </summary>
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                //No valid branches - return nothing
                if (_perforationFlowPathNode == null )
                {
                    return Enumerable.Empty<INamedExtension>();
                }
                //If split, but FCV is within the range - then it is not part of this branch return nothing
                if (_perforationFlowPathNode.IsSplit)
                {
                    var parentRange = new DoubleRange(_perforationFlowPathNode.TopPerf, _perforationFlowPathNode.BottomPerf);
                    if (parentRange.IsWithin(_fcvPathNode.MD))
                    {
                        return Enumerable.Empty<INamedExtension>();
                    }
                }
                var foundTubing = new HashSet<INamedExtension>();
                // Casing-type branches resolve depths against the borehole's casing string; any
                // other type uses the sleeve's equipment string.
                var wellString = TubingSectionsType == TubingSectionsType.Casing ? flowPath.ParentString.Borehole.CasingWellString : _fcvPathNode.EquipmentWellString;
           
                var nodes = FilterBranchNodes(flowPath, FlowPathNodeType.Perforation, FlowPathNodeType.Esp, FlowPathNodeType.Fcv, FlowPathNodeType.SlidingSleeve).ToList();
                
                // The sleeve junction is appended so that the sleeve's position is always looked
                // up, even when it is not among the filtered path nodes.
                nodes.Add(new JunctionFlowPathNode(_fcvPathNode,Branches)); //Add fcv node

                // This ordering depends only on flow direction, unlike GetFlowPath, which also
                // compares FromMd with ToMd.
                nodes = FlowDirection == FlowDirectionType.Production
                    ? nodes.OrderByDescending(n => n.MD).ToList()
                    : nodes.ToList().OrderBy(n => n.MD).ToList();
                foreach (var node in nodes)
                {
                    //We ignore all nodes that does not have parent object, except sleeve
                    if (node.ParentObject != null 
                        && node.FlowPathNodeType != FlowPathNodeType.SlidingSleeve) 
                    {
                        foundTubing.Add(node.ParentObject);
                    }
                    else
                    {
                        var tubingSection = wellString.GetTubingAtDepth(node.MD, true, false);
                        if (tubingSection != null)
                        {
                            foundTubing.Add(tubingSection);
                        }
                    }
                }

                return foundTubing;
            }
        }

        public override bool IsBranchValid(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            if (_perforationFlowPathNode == null) return false;

            // Not split - always valid.
            if (!_perforationFlowPathNode.IsSplit) return true;

            // This branch consumes split equipment itself - it is valid.
            if (_perforationFlowPathNode.ContainsSplitEquipment(_fcvPathNode.ParentObject as Equipment)) return true;

            // This branch does not belong to specific boundary lines - always valid.
            if (_perforationFlowPathNode.TopSplitEquipment == null && _perforationFlowPathNode.BottomSplitEquipment == null)
                return true;
            //If only packer specified - then it is valid since it does not have any separation
            if (_perforationFlowPathNode.TopSplitEquipment is Packer)
            {
                return true;
            }

            // Find branch indexes
            var branchIndex = flowPath.GetNodePosition(_perforationFlowPathNode);
            if (branchIndex < 0)
            {
                return false;
            }
            var sleeveIndex = flowPath.GetNodePosition(_fcvPathNode);
            if (sleeveIndex < 0)
            {
                return false;
            }

            // A perforation at position 0 has only its following node probed; otherwise the nodes
            // on both sides are checked.
            var probeIndexes = new[] { 1 };
            if (branchIndex > 0)
            {
                probeIndexes = new[] { branchIndex - 1, branchIndex + 1 };
            }

            // The first neighbour that shares the sleeve's parent object decides the result. If no
            // neighbour shares it, the split separates the sleeve from this perforation.
            foreach (var probeIndex in probeIndexes)
            {
                // Check if the neighbouring node belongs to the same equipment as the sleeve
                if (ReferenceEquals(flowPath[probeIndex].ParentObject, _fcvPathNode.ParentObject))
                {
                    // Terminated by a split - not valid
                    if (NodesAreTerminatedBySplit(sysPerformanceBranchCollection))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        private bool NodesAreTerminatedBySplit(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Only the first boundary line whose name starts with the sleeve's parent-object name
            // is examined. The result is true when any branch connected to that line is a
            // SplitTerminatedBranchInfo.
            var boundaryLines = BoundaryLines();
            foreach (var boundaryLine in boundaryLines)
            {
                if (boundaryLine.Name.StartsWith(_fcvPathNode.ParentObject.Name))
                {
                    var connected = sysPerformanceBranchCollection.GetConnectedBranches(boundaryLine.Name);
                    return connected.OfType<SplitTerminatedBranchInfo>().Any();
                }
            }
            return false;
        }

        protected override IEnumerable<JunctionFlowPathNode> PerfNodesToJunctionNodes
        {
            get
            {
                // For each valid perforation node whose depth lies between FromMd and ToMd, the
                // getter yields a source junction at that depth on the node's parent string, with
                // no parent object. The junctions are produced lazily on enumeration.
                var range = new DoubleRange(FromMd, ToMd);
                foreach (var node in flowPath.ValidNodes.Where(f => f.FlowPathNodeType == FlowPathNodeType.Perforation && range.IsWithin(f.MD)))
                {
                    yield return new JunctionFlowPathNode(null, node.MD, "", node.ParentString, Branches) { IsSource = true };
                }
            }
        }
    }
}
