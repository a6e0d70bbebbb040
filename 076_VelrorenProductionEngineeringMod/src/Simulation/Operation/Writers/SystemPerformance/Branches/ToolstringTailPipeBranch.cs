/*
 * Detects and models a tail-pipe branch that joins the inner and outer tubing of a dual-string
 * well around an ESP. CreateInstanceIfNeeded adds a branch only when an ESP branch exists, its
 * depth lies between the ends of the long and short strings, the outer tubing has a section there,
 * and plugs are found on exactly one of the two strings. The branch runs from an outer-tubing node
 * 0.3 above the ESP to an inner-tubing node at the inner string's bottom. GetFollowingFlowPath
 * gathers every node between those two depths, and GetFlowPath and EquipmentMapForResults both
 * build on it, so all three see the same node set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class ToolstringTailPipeBranch : SysPerfoBranch
    {
        private readonly PerforationBottomPathNode _innerBottomNode;
        private readonly PerforationBottomPathNode _bottomNode;
        private PerforationBottomPathNode ProductionBottomNode { get { return _innerBottomNode; } }
        private PerforationBottomPathNode DownHoleControllerBottomNode { get { return _bottomNode; } }

        /// <summary>
        /// Each guard that fails returns without adding anything; when every check passes, exactly
        /// one branch is added to branches.
        /// </summary>
        public static void CreateInstanceIfNeeded(FlowPath flowPath, EspBranch espBranch, IBranchesCollection branches)
        {
            var wellStringTopBottomHelper = flowPath.WellStringTopBottomHelper;

            if (espBranch == null)
                return;

            // A non-concentric layout whose inner string is shorter than the outer one gets no
            // tail-pipe branch.
            if (!wellStringTopBottomHelper.IsConcentricString &&
                wellStringTopBottomHelper.InnerIsShorterThanOuter)
                return;

            if (!wellStringTopBottomHelper.IsWithinLongAndShort(espBranch.EspNode.MD))
                return;

            // The outer section that contains the ESP depth supplies the name of the outer
            // connection node.
            var tubingSection = wellStringTopBottomHelper.OuterTubing.GetTubingAtDepth(espBranch.EspNode.MD);

            if (tubingSection == null)
                return;
            var innerPlugsOnRangeField =
                wellStringTopBottomHelper.InnerTubing.ActiveEquipmentsInRange(wellStringTopBottomHelper.InnerTubingRange)
                    .OfType<TubingPlug>();
            var outerPlugsOnRangeField =
                wellStringTopBottomHelper.OuterTubing.ActiveEquipmentsInRange(wellStringTopBottomHelper.OuterTubingRange)
                    .OfType<TubingPlug>();
            // Exactly one string must carry plugs: plugs on both strings, or on neither, makes
            // both flags false and stops here.
            var innerPlugsExists = innerPlugsOnRangeField.Any() && !outerPlugsOnRangeField.Any();
            var outerPlugsExists = !innerPlugsOnRangeField.Any() && outerPlugsOnRangeField.Any();
            if (!innerPlugsExists && !outerPlugsExists)
            {
                return;
            }
            var tubingJunctionName = ModelHelper.GetTubingJunctionName(branches, wellStringTopBottomHelper.InnerTubing);
            // The inner connection node sits at the bottom of the inner tubing, named after the
            // junction.
            var innerConnTubingNode = new PerforationBottomPathNode(null, wellStringTopBottomHelper.BottomInnerTubing, tubingJunctionName,
                wellStringTopBottomHelper.OuterTubing, branches);
            // the tubing node should be a small bit above the junction in order to make sure that
            // the sorting of the nodes will be in the right direction
            var md = espBranch.EspNode.MD - 0.3;
            // With the ESP at 1500 this node lands at 1499.7, inside the outer section found
            // above.
            var outerConnTubingNode = new PerforationBottomPathNode(null,
                md, tubingSection.Name,
                wellStringTopBottomHelper.OuterTubing, branches);

            // The branch takes the inner tubing's flow direction, not the ESP branch's.
            var flowDirection = wellStringTopBottomHelper.InnerTubing.FlowDirectionType;
            var sysPerfBranch = new ToolstringTailPipeBranch(flowPath, flowDirection, innerConnTubingNode, outerConnTubingNode, branches);
            // From is the outer node and to is the inner node for production; injection swaps them
            // with ReverseNodes.
            sysPerfBranch.SetFromNode(outerConnTubingNode.Name, outerConnTubingNode.MD);
            sysPerfBranch.SetToNode(innerConnTubingNode.Name, innerConnTubingNode.MD);

            if (flowDirection == FlowDirectionType.Injection)
                sysPerfBranch.ReverseNodes();

            branches.Add(sysPerfBranch);
        }

        /// <summary>
        /// Private, so branches are made only through CreateInstanceIfNeeded after its checks.
        /// </summary>
        private ToolstringTailPipeBranch(FlowPath flowPath, FlowDirectionType flowDirection,
                                    PerforationBottomPathNode innerBottomNode,
                                    PerforationBottomPathNode bottomNode, ISysPerfomanceBranchesCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            TubingSectionsType = TubingSectionsType.Tubing;
            SystemBranchType = SystemBranchType.TailPipeToTailPipe;
            _innerBottomNode = innerBottomNode;
            _bottomNode = bottomNode;
        }

        public override bool IsBranchValid(ISysPerfomanceBranchesCollection sysPerformanceBranchCollection)
        {
            return true;
        }

        /// <summary>
        /// Builds a new array on each read.
        /// </summary>
        protected IEnumerable<FlowPathNodeType> NotAcceptableNodeTypes
        {
            get
            {
                return new[] { FlowPathNodeType.Perforation, FlowPathNodeType.Fcv, FlowPathNodeType.GasLiftValve };
            }
        }

        /// <summary>
        /// The result is ordered by descending MD whatever the flow direction, replacing the
        /// direction-based order GetFollowingFlowPath returns.
        /// </summary>
        public override FlowPath GetFlowPath(ISysPerfomanceBranchesCollection sysPerformanceBranchCollection)
        {
            var flowPath = this.flowPath.Clone();
            flowPath.Clear();
            var newFlowPath = GetFollowingFlowPath().OrderByDescending(n => n.MD);
            flowPath.AddRange(newFlowPath);
            return flowPath;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // A HashSet, so objects reached from several nodes appear once.
                var equipmentList = new HashSet<INamedExtension>();
                var nodes = GetFollowingFlowPath();
                var outerWellString = flowPath.TubingWellString;

                foreach (var node in nodes)
                {
                    if (node.ParentObject != null)
                    {
                        // not is we already added it to the collection
                        equipmentList.Add(node.ParentObject);
                    }
                    else
                    {
                        // Nodes without a parent object are looked up on
                        // flowPath.TubingWellString; if no section covers the depth, the node adds
                        // nothing.
                        var tubingSection = outerWellString.GetTubingAtDepth(node.MD);
                        if (tubingSection != null)
                            // not is we already added it to the collection
                            equipmentList.Add(tubingSection);
                    }
                }

                return equipmentList;
            }
        }

        public override bool FlowDirectionDependsOnOtherBranches
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gathers the connection nodes, the outer sections, the endpoints and the active outer
        /// equipment between the two branch ends, then orders them by flow direction.
        /// </summary>
        private IEnumerable<FlowPathNode> GetFollowingFlowPath()
        {
            //get the good nodes from the inner tubing (inner is the long inner string)
            var notGoodNodes = FilterBranchNodes(flowPath, NotAcceptedForFlowPath).ToList();
            var outerTubing = flowPath.WellStringTopBottomHelper.OuterTubing;

            // get all the nodes on the outer tubing that connect with the inner tubing nodes
            var outerTubingSections = outerTubing.TubingSectionsOnly.ToList();
            var connectedNotGoodNodes = new List<FlowPathNode>();
            foreach (var section in outerTubingSections)
            {
                // A section is kept when it overlaps the open interval between the two end depths.
                // With ends at 1200 and 1499.7, a 1000–1300 section gives a node at 1200, a
                // 1300–1600 section gives one at 1300, and a 1600–1800 section is skipped.
                if (!DataHelper.AlmostLessThanOrEqualTo(section.BottomMeasuredDepth, ProductionBottomNode.MD) &&
                    !DataHelper.AlmostGreaterThanOrEqualTo(section.TopMeasuredDepth, DownHoleControllerBottomNode.MD))
                {
                    var md = Math.Max(ProductionBottomNode.MD, section.TopMeasuredDepth);
                    var node = new PerforationBottomPathNode(null, md, section.Name, outerTubing, Branches);
                    connectedNotGoodNodes.Add(node);
                }
            }

            notGoodNodes.AddRange(connectedNotGoodNodes);

            // Each endpoint is added only if no node already sits at almost its depth. It is added
            // as a clone, so reparenting to the outer tubing leaves the stored field unchanged.
            if (!notGoodNodes.Any(n => DataHelper.AlmostEqual(n.MD, ProductionBottomNode.MD)))
            {
                var node = ProductionBottomNode.Clone();
                node.ParentString = outerTubing;
                notGoodNodes.Add(node);
            }

            if (!notGoodNodes.Any(n => DataHelper.AlmostEqual(n.MD, DownHoleControllerBottomNode.MD)))
            {
                var node = DownHoleControllerBottomNode.Clone();
                node.ParentString = outerTubing;
                notGoodNodes.Add(node);
            }

            // The extra 0.3 undoes the offset used when the end node was built, so equipment at
            // the ESP depth itself, for example 1499.7 + 0.3 = 1500, falls inside the range.
            var interval = new DoubleRange(ProductionBottomNode.MD, DownHoleControllerBottomNode.MD + 0.3);
            var equipments = WellStringTopBottomHelper.OuterTubing.ActiveEquipmentsInRange(interval);
            var hasGlvEquipments = WellStringTopBottomHelper.Well.UseGasliftValve;
            // ReSharper disable once LoopCanBeConvertedToQuery : keep the code readable
            foreach (var equipment in equipments)
            {
                // In case the well have GLV but in reports it is using other valves (like packers etc that we don't fully support right now) -
                // ignore this equipment since it will be written as tubing (otherwise it will cause crash in simuilation, since that equipment
                // is still displayed as equipment in UI, though we don't simulate it because we don't support it)
                if (hasGlvEquipments && equipment is GasLiftInjection)
                    continue;
                // Every remaining active equipment item becomes a node on the outer tubing.
                var node = new OtherEquipmentFlowPathNode(equipment, outerTubing, null);
                notGoodNodes.Add(node);
            }

            // Production orders nodes deepest first, and injection orders them shallowest first.
            notGoodNodes = FlowDirection == FlowDirectionType.Production
                ? notGoodNodes.OrderByDescending(n => n.MD).ToList()
                : notGoodNodes.OrderBy(n => n.MD).ToList();

            return notGoodNodes;
        }
    }
}
