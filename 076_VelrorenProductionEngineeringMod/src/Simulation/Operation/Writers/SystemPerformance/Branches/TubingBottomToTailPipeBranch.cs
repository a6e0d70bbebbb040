/*
 * Models a branch between a tubing bottom depth and a tail-pipe top depth, with both end nodes
 * placed on the casing string. The constructor builds the two end nodes. GetFlowPath and
 * EquipmentMapForResults each merge those ends with the inherited perforation-to-junction nodes
 * and sort them by measured depth: GetFlowPath to fill a fresh flow path, EquipmentMapForResults
 * to map each node to the equipment reporting its results. In dual-string wells, IsBranchValid
 * rejects a branch whose bottom node is named for the second tubing string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal class TubingBottomToTailPipeBranch : SystemBranch
    {
        /// <summary>
        /// Exposed through TubingBottomNode.
        /// </summary>
        private readonly TubingNode tailPipeNode;
        /// <summary>
        /// Exposed through TailPipeTopNode.
        /// </summary>
        private readonly TubingNode casingNode;

        public TubingNode TubingBottomNode
        {
            get { return tailPipeNode; }
        }

        private TubingNode TailPipeTopNode
        {
            get { return casingNode; }
        }

        public TubingBottomToTailPipeBranch(FlowPath flowPath, FlowDirectionType flowDirection, TubingNode tubingBottom, TubingNode tailPipeTop, TubingBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            TubingSectionsType = Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType.Casing;
            SystemBranchType = SystemBranchType.TubingBottomToTailPipe;

            // Only MD and Name come from the passed node; the new node has a null first argument,
            // sits on the casing string and is tied to this branch's collection.
            tailPipeNode = new TubingNode(null, tubingBottom.MD, tubingBottom.Name, flowPath.ParentString.Borehole.CasingWellString, this.Branches);

            casingNode = new TubingNode(null, tailPipeTop.MD, tailPipeTop.Name, flowPath.ParentString.Borehole.CasingWellString, this.Branches);
        }

        public override bool IsBranchValid(TubingBranchCollection sysPerformanceBranchCollection)
        {
            // Non-dual-string configurations go straight to the base check.
            if (flowPath.CasingString.Borehole.TubingConfig != TubingConfigType.DualString)
            {
                return base.IsBranchValid(sysPerformanceBranchCollection);
            }

            WellString tubingTwoString = flowPath.TubingTwoString;
            // In dual-string wells the branch is rejected when the bottom node's name begins with
            // the second tubing string's keyword-writer stream name.
            if (this.TubingBottomNode.Name.StartsWith(tubingTwoString.StreamNameForKeywordWriter))
            {
                return false;
            }

            return base.IsBranchValid(sysPerformanceBranchCollection);
        }

        public override FlowPath GetFlowPath(TubingBranchCollection sysPerformanceBranchCollection)
        {
            // A clone is cleared and refilled with only this branch's nodes, instead of editing
            // this.flowPath.
            var flowPath = this.flowPath.Clone();

            flowPath.Clear();

            var flowPathNodes = (new List<FlowPathNode> { this.TubingBottomNode, this.TailPipeTopNode });

            flowPathNodes.AddRange(this.PerfNodesToJunctionNodes);

            // The order depends on direction and on FromMd against ToMd. For example, production
            // with FromMd 3000, ToMd 2500 and a node at 2800 gives 3000, 2800, 2500. Injection
            // takes the opposite order for the same depths.
            if (this.FlowDirection == FlowDirectionType.Production)
            {
                flowPathNodes = this.FromMd > this.ToMd ? flowPathNodes.OrderByDescending(n => n.MD).ToList() : flowPathNodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                flowPathNodes = this.FromMd > this.ToMd ? flowPathNodes.OrderBy(n => n.MD).ToList() : flowPathNodes.OrderByDescending(n => n.MD).ToList();
            }

            flowPath.AddRange(flowPathNodes);

            return flowPath;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // Nodes that resolve to the same equipment collapse into one entry.
                HashSet<INamedExtension> resultAnnulusPressure = new HashSet<INamedExtension>();

                // The constructor sets TubingSectionsType to Casing, so this picks the casing
                // string unless the type is changed later.
                var typeString = this.TubingSectionsType == TubingSectionsType.Casing ? this.flowPath.CasingString : this.flowPath.TubingWellString;

                var flowPathNodes = new List<FlowPathNode> { this.TubingBottomNode, this.TailPipeTopNode };
                flowPathNodes.AddRange(this.PerfNodesToJunctionNodes);

                // Unlike GetFlowPath, this order depends only on flow direction, not on FromMd and
                // ToMd.
                flowPathNodes = this.FlowDirection == FlowDirectionType.Production ?
                    flowPathNodes.OrderByDescending(n => n.MD).ToList() :
                    flowPathNodes.OrderBy(n => n.MD).ToList();

                foreach (var flowNode in flowPathNodes)
                {
                    // A node tied to equipment reports that object. Otherwise the section at or
                    // nearest its depth is used, and a node with no such section adds nothing.
                    if (flowNode.ParentObject != null)
                    {
                        resultAnnulusPressure.Add(flowNode.ParentObject);
                        continue;
                    }

                    var tsec = typeString.GetTubingAtDepth(flowNode.MD, includeNearest: true);
                    if (tsec != null)
                    {
                        resultAnnulusPressure.Add(tsec);
                    }
                }

                return resultAnnulusPressure;
            }
        }
    }
}
