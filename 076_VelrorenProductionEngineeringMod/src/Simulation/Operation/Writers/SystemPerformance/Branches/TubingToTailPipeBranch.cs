/*
 * Models a tubing branch between a top and a bottom node whose flow direction is taken from a
 * perforation's boundary condition rather than fixed. GetSortedFlowNodes gathers the filtered
 * branch nodes and adds a node at each tail tubing section top. It adds the two end nodes only
 * where no node already sits at their depth, then sorts by direction. GetFlowPath and
 * EquipmentMapForResults both build on that list. UpdateFlowDirection sets the direction and the
 * from/to ends, and the direction it leaves decides the node order used by the other members.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class TubingToTailPipeBranch : SystemBranch
    {
        private readonly TubingNode topNode;
        private readonly TubingNode bottomNode;

        public TubingNode TopNode { get { return topNode; } }
        public TubingNode BottomNode { get { return bottomNode; } }

        public TubingToTailPipeBranch(FlowPath flowPath, FlowDirectionType flowDirection, TubingNode topNode, TubingNode bottomNode, TubingBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            TubingSectionsType = TubingSectionsType.Tubing;
            SystemBranchType = SystemBranchType.TailPipeToTailPipe;
            this.topNode = topNode;
            this.bottomNode = bottomNode;
        }

        public override FlowPath GetFlowPath(TubingBranchCollection sysPerformanceBranchCollection)
        {
            var flowPath = this.flowPath.Clone();

            flowPath.Clear();

            // GetSortedFlowNodes already orders by direction, but this re-sort puts the deepest
            // node first whatever the direction.
            var allNodes = GetSortedFlowNodes().OrderByDescending(n => n.MD);

            flowPath.AddRange(allNodes);

            return flowPath;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                HashSet<INamedExtension> resultAnnulusPressure = new HashSet<INamedExtension>();
                // Unlike GetFlowPath, this keeps the direction-dependent order.
                var flowPathNodes = GetSortedFlowNodes();
                WellString typeString = flowPath.TubingWellString;

                foreach (var flowNode in flowPathNodes)
                {
                    if (flowNode.ParentObject != null)
                    {
                        resultAnnulusPressure.Add(flowNode.ParentObject);
                        continue;
                    }

                    // A node without equipment is matched to the tubing section at or nearest its
                    // depth; a node with no section adds nothing.
                    var tsec = typeString.GetTubingAtDepth(flowNode.MD, includeNearest: true);
                    if (tsec != null)
                    {
                        resultAnnulusPressure.Add(tsec);
                    }
                }

                return resultAnnulusPressure;
            }
        }

        /// <summary>
        /// True because UpdateFlowDirection derives the direction from perforations on all wellhead
        /// flow paths, not from this branch alone.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches
        {
            get { return true; }
        }
        public override void UpdateFlowDirection(TubingBranchCollection branches)
        {
            double tailPipeTopDepth = this.TopNode.MD;

            var allFlowpaths = branches.DataProvider.WellHead.FlowPaths;

            // Collects perforations that have equipment, come from any wellhead flow path and lie
            // at or below the top node within DataHelper's tolerance, shallowest first.
            var perfs = allFlowpaths.SelectMany(f => f.OfType<PerforationFlowPathNode>().Where(n => n.ParentObject != null))
                .Where(n => DataHelper.AlmostGreaterThanOrEqualTo(n.MD, tailPipeTopDepth))
                .OrderBy(n => n.MD);

            // With no such perforation, the existing direction and end nodes are kept.
            if (!perfs.Any())
            {
                return;
            }

            // Defaults to the shallowest candidate. With several candidates, the first lying
            // strictly deeper than BottomNode wins: top 2000, bottom 2200 and perforations at
            // 2100, 2300, 2400 give 2300. If none lies below 2200, the shallowest stays.
            PerforationFlowPathNode validPerf = perfs.First();
            if (perfs.Count() > 1)
            {
                perfs = perfs.OrderBy(p => p.MD);
                PerforationFlowPathNode lowestPerfInBranch = perfs.FirstOrDefault(p => DataHelper.AlmostGreaterThan(p.MD, this.BottomNode.MD));
                if (lowestPerfInBranch != null)
                {
                    validPerf = lowestPerfInBranch;
                }
            }

            // The chosen perforation's equipment must match some boundary condition's
            // BoundaryNode; otherwise a NullReferenceException with a localized message is thrown.
            BoundaryPair boundary = branches.DataProvider.BoundaryConditions.FirstOrDefault(b => validPerf.ParentObject == b.BoundaryNode) ?? throw new NullReferenceException(Language.invalid_perf_node_file_corrupted);
            // Injection flows top to bottom. Every other boundary type is treated as production,
            // flowing bottom to top.
            if (boundary.FlowDirectionType == FlowDirectionType.Injection)
            {
                this.SetFromNode(TopNode.Name, TopNode.MD);
                this.SetToNode(BottomNode.Name, BottomNode.MD);
                this.FlowDirection = FlowDirectionType.Injection;
            }
            else
            {
                this.SetFromNode(BottomNode.Name, BottomNode.MD);
                this.SetToNode(TopNode.Name, TopNode.MD);
                this.FlowDirection = FlowDirectionType.Production;
            }
        }

        private IEnumerable<FlowPathNode> GetSortedFlowNodes()
        {
            // Starts from this flow path's nodes minus those that NotAcceptedForFlowPath rejects.
            var nodes = FilterBranchNodes(flowPath, NotAcceptedForFlowPath).ToList();
            var tubingString = flowPath.TubingWellString;

            var tailPipes = tubingString.TailTubingSectionsOnly.ToList();
            // Each tail section's top gets a node on the tubing string, with no check for an
            // existing node at that depth.
            foreach (var tailPipe in tailPipes)
            {
                TubingNode tailPipeTopNode = new TubingNode(null, tailPipe.TopMeasuredDepth, tailPipe.Name, tubingString, this.Branches);
                nodes.Add(tailPipeTopNode);
            }

            // The end nodes are added as clones moved onto the tubing string, and only when no
            // node lies at almost the same depth, so an end depth is not listed twice.
            if (!nodes.Any(q => DataHelper.AlmostEqual(q.MD, topNode.MD)))
            {
                FlowPathNode tailPipeTop = this.topNode.Clone();
                tailPipeTop.ParentString = tubingString;
                nodes.Add(tailPipeTop);
            }

            if (!nodes.Any(j => DataHelper.AlmostEqual(j.MD, bottomNode.MD)))
            {
                FlowPathNode tailPipeBottom = this.bottomNode.Clone();
                tailPipeBottom.ParentString = tubingString;
                nodes.Add(tailPipeBottom);
            }

            // Production puts the deepest node first; injection puts the shallowest first.
            nodes = (this.FlowDirection == FlowDirectionType.Production)
                ? nodes.OrderByDescending(n => n.MD).ToList()
                : nodes.OrderBy(n => n.MD).ToList();

            return nodes;
        }
    }
}
