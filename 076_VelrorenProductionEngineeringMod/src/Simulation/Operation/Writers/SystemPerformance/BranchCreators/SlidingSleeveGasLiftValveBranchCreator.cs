/*
 * Builds two-node branches between neighbouring sliding sleeves and between neighbouring gas-lift
 * valves along a flow path. CreateBranches filters the path's nodes and feeds them to two
 * FlowUnitContainer trackers. Each time a tracker holds two nodes, GetUnits checks that the pair
 * is connected on one string, labels both ends with one upstream flag from IsUpstream, builds the
 * branch in CreateUnit and has the direction helper fix its orientation. RemoveCollidingUnits then
 * appends extra outer-tubing valve branches for concentric wells with tubing plugs. The IsUpstream
 * methods derive that flag from string flow directions, well flow flags and, in the first tail
 * pipe, perforation boundary conditions.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
#endregion
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators
{
    /// <summary>
    /// Keeps only what the constructor receives, so each CreateBranches call starts from an empty
    /// list; every branch it creates is given the same _nodes object.
    /// </summary>
    internal class SlidingSleeveGasLiftValveBranchCreator
    {
        /// <summary>
        /// Holds the same FlowPath object as _flowPath, used only as its node sequence;
        /// GetRelevantNodes walks it in path order.
        /// </summary>
        private readonly IEnumerable<FlowPathNode> _flowPathNodes;
        private readonly FlowPath _flowPath;
        /// <summary>
        /// Passed to every container and created branch; its DataProvider, flow flags and
        /// WellTubingInfo feed the upstream decisions.
        /// </summary>
        private readonly tsmf3sjr9ythhe6j8pnc2rp3ulalbaz _nodes;
        private readonly conxn7at3n3hexr6lbo_0vlt4v3pug7j9xslt3o _directionHelper;
        private readonly ISysPerformanceDataProvider _data;
        private ISysPerformanceDataProvider Data
        {
            get
            {
                return _data;
            }
        }
        public SlidingSleeveGasLiftValveBranchCreator(FlowPath flowPath, conxn7at3n3hexr6lbo_0vlt4v3pug7j9xslt3o directionHelper, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches, ISysPerformanceDataProvider dataProvider)
        {
            _data = dataProvider;
            // FlowPath is itself a sequence of FlowPathNode, so one object fills both fields.
            _flowPathNodes = flowPath;
            _nodes = branches;
            _flowPath = flowPath;
            _directionHelper = directionHelper;
        }
        public IEnumerable<h4wns8qkkpzpjzog9nogjeezha9t> CreateBranches()
        {
            //Create Branch for SDV-SSDV and SV-SSV pair around top and bottom of SSd and SV
            UniqueList<h4wns8qkkpzpjzog9nogjeezha9t> branches = new UniqueList<h4wns8qkkpzpjzog9nogjeezha9t>();
            // Materialized once so the loop can index it. The index i counts only filtered nodes;
            // adjacency on the real path is checked later through GetNodePosition.
            var list = GetRelevantNodes().ToList();
            // Two independent trackers run over one list. The as casts give null for every other
            // node type, and a null resets a tracker, so one tracker sees only runs of sleeves and
            // the other only runs of valves.
            FlowUnitContainer possibleSdv = new FlowUnitContainer(-1, _nodes);
            FlowUnitContainer possibleSv = new FlowUnitContainer(-1, _nodes);
            // Example: filtered valves A, B, C in a row on one string with different parents give
            // pairs (A,B) and (B,C), because the second node of each valid pair is re-added as the
            // first of the next. A sleeve between B and C resets the valve tracker and gives only
            // (A,B).
            for (int i = 0; i < list.Count; i++)
            {
                FlowPathNode node = list[i];
                possibleSdv.AddNode(i, node as SlidingSleevePathNode, true);
                possibleSv.AddNode(i, node as GasLiftInjectionValvePathNode, true);
                if (possibleSdv.IsValid)
                {
                    var newBranches = GetUnits(possibleSdv);
                    branches.AddRange(newBranches);
                    // Reset followed by AddNode with checkIndex false seeds the next pair with
                    // this node; without the reset the next add would find two nodes and throw.
                    possibleSdv.Reset(i);
                    possibleSdv.AddNode(i, node as SlidingSleevePathNode, false);
                }

                if (possibleSv.IsValid)
                {
                    var newBranches = GetUnits(possibleSv);
                    branches.AddRange(newBranches);
                    possibleSv.Reset(i);
                    possibleSv.AddNode(i, node as GasLiftInjectionValvePathNode, false);
                }
            }

            // Runs only after all pairs exist, because it looks up opposite labels among the
            // branches already created.
            RemoveCollidingUnits(branches, _nodes);
            return branches;
        }

        /// <summary>
        /// Only appends to branches; nothing is removed. It acts for concentric wells whose inner
        /// tubing is shorter than the outer, that use gas-lift valves with injection through the
        /// outer string and have active plugs in the outer tubing over the inner tubing's range.
        /// For valve branches above the last plug with no branch for the opposite junction label
        /// and no plug between the valves, it adds a matching branch on the outer tubing.
        /// </summary>
        private void RemoveCollidingUnits(UniqueList<h4wns8qkkpzpjzog9nogjeezha9t> branches, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz nodes)
        {
            var topBottom = _flowPath.WellStringTopBottomHelper;
            if (!topBottom.IsConcentricString)
            {
                return;
            }

            if (!topBottom.InnerIsShorterThanOuter)
            {
                return;
            }

            if (!topBottom.Well.UseGasliftValve)
            {
                return;
            }

            if (!topBottom.Well.InjectionThroughWellString.IsOuterString)
            {
                return;
            }

            // The query stays lazy, so it is re-evaluated at each Any and at Last.
            var tubingPlugs = topBottom.OuterTubing.ActiveEquipmentsInRange(topBottom.InnerTubingRange, true).OfType<TubingPlug>();
            if (!tubingPlugs.Any())
            {
                return;
            }

            // Only branches of this valve-branch type are considered; sleeve branches stay as they
            // are.
            var flowUnits = branches.OfType<fe1v6kb10rbkrh1t2gfkz3s93vt6u_9qi12hxs49qup7k8>();
            if (!flowUnits.Any())
            {
                return;
            }

            // Last follows the order in which the query yields plugs. A branch collides when both
            // its valves have a measured depth almost less than that plug's depth.
            var lastPlug = tubingPlugs.Last();
            var collidingFlowUnits = flowUnits.Where(b => b.FirstGlvNode.MD.AlmostLessThan(lastPlug.Location.Depth) && b.SecondGlvNode.MD.AlmostLessThan(lastPlug.Location.Depth));
            if (!collidingFlowUnits.Any())
            {
                return;
            }

            var newBranches = new UniqueList<h4wns8qkkpzpjzog9nogjeezha9t>();
            foreach (var branch in collidingFlowUnits)
            {
                // The opposite label comes from FromLabel alone; a match on either end of any
                // existing valve branch means the counterpart exists and nothing is added.
                var oppositeFcvLabel = iazevlumq8iwz1bo1e05322n1.OppositeFcvJunctionName(branch.FromLabel);
                var existingOppositeFcv = flowUnits.Where(b => b.FromLabel == oppositeFcvLabel || b.ToLabel == oppositeFcvLabel);
                if (!existingOppositeFcv.Any())
                {
                    var lowerMd = branch.FirstGlvNode.MD;
                    var higherMd = branch.SecondGlvNode.MD;
                    DoubleRange md = new DoubleRange(lowerMd, higherMd);
                    // Adds nothing when any plug depth falls within the range built from the two
                    // valves' measured depths.
                    if (!tubingPlugs.Any(p => md.IsWithin(p.Location.Depth)))
                    {
                        // The upstream flag here comes from the opposite label's name rather than
                        // from IsUpstream, and both new labels share it.
                        var isUpstream = iazevlumq8iwz1bo1e05322n1.IsUpstreamName(oppositeFcvLabel);
                        var newLabel1 = CreateSlidingSleeveOrGasLiftValveBranchLabel(branch.FirstGlvNode, isUpstream);
                        var newLabel2 = CreateSlidingSleeveOrGasLiftValveBranchLabel(branch.SecondGlvNode, isUpstream);
                        // The new nodes reuse each valve's GasLiftInjection but sit on the outer
                        // tubing; the unit takes the outer tubing's flow direction and sections
                        // type.
                        var newNode1 = new GasLiftInjectionValvePathNode(branch.FirstGlvNode.ParentObject as GasLiftInjection, topBottom.OuterTubing, null, false);
                        var newNode2 = new GasLiftInjectionValvePathNode(branch.SecondGlvNode.ParentObject as GasLiftInjection, topBottom.OuterTubing, null, false);
                        var newUnit = new fe1v6kb10rbkrh1t2gfkz3s93vt6u_9qi12hxs49qup7k8(_flowPath, topBottom.OuterTubing.FlowDirectionType, newNode1, newNode2, nodes, topBottom.OuterTubing) { TubingSectionsType = topBottom.OuterTubing.TubingSectionsType };
                        newUnit.SetFromNode(newLabel1, newNode1.MD);
                        newUnit.SetToNode(newLabel2, newNode2.MD);
                        // As in GetUnits, the direction helper sees the unit only after both ends
                        // have labels and depths.
                        _directionHelper.FixBranchDirection(newUnit, new tjtfz4ceq_2hedte08ku(newNode1, _nodes), new tjtfz4ceq_2hedte08ku(newNode2, _nodes));
                        newBranches.Add(newUnit);
                    }
                }
            }

            // Appended only after the loop, because flowUnits and collidingFlowUnits are lazy
            // queries over branches; adding inside the loop would change the sequences being
            // enumerated and checked.
            foreach (var u in newBranches)
            {
                branches.Add(u);
            }
        }

        private int GetNodePosition(FlowPathNode node)
        {
            return _flowPath.GetNodePosition(node);
        }

        private TubingSection GetNodeTubingSection(FlowPathNode node)
        {
            TubingSection tubingSection = node.ParentString.GetTubingAtDepth(node.MD, false, false);
            return tubingSection;
        }

        /// <summary>
        /// Decides whether two nodes may form one branch. It rejects nulls, two sleeves, different
        /// strings, a tail-pipe mismatch on tubing, and a split perforation between the nodes that
        /// belongs to neither node's equipment. The second item is None on every return path, and
        /// GetUnits reads only the first.
        /// </summary>
        private Tuple<bool, UnitConnectionDirection> GetUnitConnectionDirection(FlowPathNode top, FlowPathNode bottom)
        {
            var defaultValue = new Tuple<bool, UnitConnectionDirection>(false, UnitConnectionDirection.None);
            var rhsNode = top;
            var lhsNode = bottom;
            if (rhsNode == null || lhsNode == null)
            {
                return defaultValue;
            }

            if (rhsNode.FlowPathNodeType == FlowPathNodeType.SlidingSleeve && lhsNode.FlowPathNodeType == FlowPathNodeType.SlidingSleeve)
            {
                return defaultValue;
            }

            if (rhsNode.ParentString.Id != lhsNode.ParentString.Id)
            {
                return defaultValue;
            }

            if (rhsNode.ParentString.IsTubingString)
            {
                var rhsTubingSection = GetNodeTubingSection(rhsNode);
                var lhsTubingSection = GetNodeTubingSection(lhsNode);
                // A null section at either depth also rejects the pair, as does one node in tail
                // pipe and the other not.
                if (rhsTubingSection == null || lhsTubingSection == null || rhsTubingSection.IsTailPipe != lhsTubingSection.IsTailPipe)
                {
                    return defaultValue;
                }
            }

            var rhsPosition = GetNodePosition(rhsNode);
            var lhsPosition = GetNodePosition(lhsNode);
            var distance = Math.Abs(rhsPosition - lhsPosition);
            // Nodes at neighbouring or equal positions on the path need no scan.
            if (distance <= 1)
            {
                return new Tuple<bool, UnitConnectionDirection>(true, UnitConnectionDirection.None);
            }

            // Example: positions 4 and 7 check path indexes 5, 6 and 7. Index 7 is one of the pair
            // and is skipped by the reference check, so only 5 and 6 can reject.
            for (int i = Math.Min(rhsPosition, lhsPosition); i < Math.Max(rhsPosition, lhsPosition); i++)
            {
                var other = _flowPath[i + 1];
                if (other == rhsNode || other == lhsNode)
                {
                    continue;
                }

                if (other is PerforationFlowPathNode other2 && (other2.TopSplitEquipment != null || other2.BottomSplitEquipment != null))
                {
                    // A split perforation between the nodes blocks the branch only when neither
                    // node's parent equipment is among its split equipment.
                    if (!other2.ContainsSplitEquipment(rhsNode.ParentObject as Equipment) && !other2.ContainsSplitEquipment(lhsNode.ParentObject as Equipment))
                    {
                        return defaultValue;
                    }
                }
            }

            return new Tuple<bool, UnitConnectionDirection>(true, UnitConnectionDirection.None);
        }

        /// <summary>
        /// Yields at most one unit. A rejected pair yields nothing, and CreateBranches still resets
        /// and re-seeds the tracker.
        /// </summary>
        private IEnumerable<h4wns8qkkpzpjzog9nogjeezha9t> GetUnits(FlowUnitContainer container)
        {
            var node1 = container.FirstNode;
            var node2 = container.SecondNode;
            var pwUnit = GetUnitConnectionDirection(node1, node2);
            if (!pwUnit.Item1)
            {
                yield break;
            }

            // One flag taken from the first node decides both labels, so both ends of a branch use
            // the same upstream side.
            var nodeIsUpstream = IsUpstream(node1, _flowPath, _nodes);
            var label1 = CreateSlidingSleeveOrGasLiftValveBranchLabel(node1, nodeIsUpstream);
            var label2 = CreateSlidingSleeveOrGasLiftValveBranchLabel(node2, nodeIsUpstream);
            var unit = CreateUnit(node1, node2);
            // Sections type comes from the first node's string; GetUnitConnectionDirection has
            // already required both nodes to share a string Id.
            unit.TubingSectionsType = node1.ParentString.TubingSectionsType;
            unit.SetFromNode(label1, node1.MD);
            unit.SetToNode(label2, node2.MD);
            _directionHelper.FixBranchDirection(unit, new tjtfz4ceq_2hedte08ku(node1, _nodes), new tjtfz4ceq_2hedte08ku(node2, _nodes));

            yield return unit;
        }

        /// <summary>
        /// Chooses the branch type from the node types. Each tracker in CreateBranches receives
        /// only one node type, so the mixed case that throws does not arise from there.
        /// </summary>
        private h4wns8qkkpzpjzog9nogjeezha9t CreateUnit(FlowPathNode node1, FlowPathNode node2)
        {
            if (node1 is SlidingSleevePathNode sslNode1 && node2 is SlidingSleevePathNode sslNode2)
            {
                return new u658upace0vka6y34l1dj8x54p1y(_flowPath, node1.ParentString.FlowDirectionType, sslNode1, sslNode2, _nodes);
            }

            if (node1 is GasLiftInjectionValvePathNode valveNode1 && node2 is GasLiftInjectionValvePathNode valveNode2)
            {
                return new fe1v6kb10rbkrh1t2gfkz3s93vt6u_9qi12hxs49qup7k8(_flowPath, node1.ParentString.FlowDirectionType, valveNode1, valveNode2, _nodes, null);
            }

            throw new ArgumentException("", nameof(node1));
        }

        /// <summary>
        /// True only for dual or concentric paths with a tail pipe, when the node's MD lies in the
        /// range from the first tail pipe's top measured depth to the value
        /// CalcTotalLengthTailPipeString returns for the first tubing.
        /// </summary>
        private static bool IsNodeInFirstTailPipe(FlowPathNode node, FlowPath flowPath)
        {
            if (flowPath.IsDualOrConcentric == false || !flowPath.WellStringTopBottomHelper.HasTailPipe)
            {
                return false;
            }

            var topTailPipe = flowPath.WellStringTopBottomHelper.FirstTailPipe.TopMeasuredDepth;
            var tubingPipeLength = flowPath.WellStringTopBottomHelper.FirstTubing.CalcTotalLengthTailPipeString();
            var tailPipeRange = new DoubleRange(topTailPipe, tubingPipeLength);
            return tailPipeRange.IsWithin(node.MD);
        }

        /// <summary>
        /// Dual and concentric paths have their own rules. Otherwise a non-tubing node is upstream
        /// when its string injects, and a tubing node is upstream when the borehole's first tubing
        /// string does not inject. Example: a node on an injecting casing gives true, and a tubing
        /// node whose first borehole tubing produces gives true.
        /// </summary>
        public static bool IsUpstream(FlowPathNode node1, FlowPath flowPath, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches)
        {
            if (node1 == null)
            {
                throw new ArgumentNullException(nameof(node1));
            }

            if (flowPath.IsDualString)
            {
                return IsUpstreamDual(node1, flowPath, branches.DataProvider);
            }

            if (flowPath.IsConcentricString)
            {
                return IsUpstreamConcentric(node1, flowPath, branches);
            }

            var result = node1.ParentString.FlowDirectionType == FlowDirectionType.Injection;
            if (node1.ParentString.TubingSectionsType != TubingSectionsType.Tubing)
            {
                return result;
            }

            // Throws when the borehole has no tubing-type well string.
            var tubing = flowPath.ParentString.Borehole.WellStrings.FirstOrDefault(f => f.TubingSectionsType == TubingSectionsType.Tubing) ?? throw new Exception("There isn't any tubing");
            return tubing.FlowDirectionType != FlowDirectionType.Injection;
        }

        /// <summary>
        /// For a casing node the answer comes from the borehole's first tubing string and is true
        /// when that tubing does not inject; any other node is upstream when its own string
        /// injects. In the first tail pipe, a non-null answer from IsUpstreamInFirstTailPipe
        /// replaces either result.
        /// </summary>
        private static bool IsUpstreamDual(FlowPathNode node, FlowPath flowPath, ISysPerformanceDataProvider dataProvider)
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            var parentString = node.ParentString;
            var result = parentString.FlowDirectionType == FlowDirectionType.Injection;
            if (parentString.IsCasingString)
            {
                var tubing = flowPath.ParentString.Borehole.WellStrings.FirstOrDefault(f => f.TubingSectionsType == TubingSectionsType.Tubing) ?? throw new Exception("There isn't any tubing");
                result = tubing.FlowDirectionType != FlowDirectionType.Injection;
            }

            if (!IsNodeInFirstTailPipe(node, flowPath))
            {
                return result;
            }

            var isUpstream = IsUpstreamInFirstTailPipe(node, flowPath, dataProvider);
            if (isUpstream != null)
            {
                result = isUpstream.Value;
            }

            return result;
        }

        /// <summary>
        /// Resolves the carrying string through GetParentString, then compares its flow direction
        /// with GetDefaultFlowDirection, which looks at the node's own string rather than the
        /// resolved one. When the resolved string is casing, a tubing chosen from the well's flow
        /// flags decides instead.
        /// </summary>
        private static bool IsUpstreamConcentric(FlowPathNode node, FlowPath flowPath, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz nodes)
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            var parentString = GetParentString(node, nodes);
            var wellStringTopBottomHelper = flowPath.WellStringTopBottomHelper;
            var result = parentString.FlowDirectionType == GetDefaultFlowDirection(node, flowPath);
            // All six conditions must hold: a depth IsWithinLongAndShort accepts, flow status
            // CasingAndBothTubings, casing and both tubings producing, and an inner tubing longer
            // than the outer. When it holds, casing results are forced false and all others true.
            var shouldBeProductionParentString = wellStringTopBottomHelper.IsWithinLongAndShort(node.MD)
                                                 && nodes.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings
                                                 && wellStringTopBottomHelper.Casing.FlowDirectionType == FlowDirectionType.Production
                                                 && wellStringTopBottomHelper.OuterTubing.FlowDirectionType == FlowDirectionType.Production
                                                 && wellStringTopBottomHelper.InnerTubing.FlowDirectionType == FlowDirectionType.Production
                                                 && wellStringTopBottomHelper.InnerIsLongerThanOuter;
            if (parentString.IsCasingString)
            {
                var ws = wellStringTopBottomHelper.OuterTubing;
                // Outside the depths IsWithinLongAndShort accepts, the outer tubing decides.
                if (wellStringTopBottomHelper.IsWithinLongAndShort(node.MD))
                {
                    if (wellStringTopBottomHelper.InnerIsShorterThanOuter)
                    {
                        // With casing flow producing, the inner tubing decides; otherwise
                        // secondary flow selects the outer tubing and its absence selects the
                        // inner.
                        if (nodes.WellHasCasingFlow &&
                            wellStringTopBottomHelper.Casing?.FlowDirectionType == FlowDirectionType.Production)
                        {
                            ws = wellStringTopBottomHelper.InnerTubing;
                        }
                        else
                        {
                            ws = nodes.WellHasSecondaryFlow ? wellStringTopBottomHelper.OuterTubing : wellStringTopBottomHelper.InnerTubing;
                        }
                    }
                    else
                    {
                        ws = nodes.WellHasMainFlow ? wellStringTopBottomHelper.InnerTubing : wellStringTopBottomHelper.OuterTubing;
                    }
                }

                if (ws == null)
                {
                    throw new Exception("The tubing is not defined");
                }

                // Example: on a casing node the default is Production, so the result is true if
                // the chosen tubing produces and false if it injects.
                result = ws.FlowDirectionType == GetDefaultFlowDirection(node, flowPath);

                if (shouldBeProductionParentString)
                {
                    result = false;
                }
            }
            else if (shouldBeProductionParentString)
            {
                result = true;
            }

            // The tail-pipe override comes last, so it can replace the forced values above.
            if (!IsNodeInFirstTailPipe(node, flowPath))
            {
                return result;
            }

            var isUpstream = IsUpstreamInFirstTailPipe(node, flowPath, nodes.DataProvider);
            if (isUpstream != null)
            {
                result = isUpstream.Value;
            }

            return result;
        }

        /// <summary>
        /// Casing nodes default to Production, and nodes on every other string default to
        /// Injection.
        /// </summary>
        private static FlowDirectionType GetDefaultFlowDirection(FlowPathNode node, FlowPath flowPath)
        {
            var ws = node.ParentString;
            if (ws.IsCasingString)
            {
                return FlowDirectionType.Production;
            }

            return FlowDirectionType.Injection;
        }

        /// <summary>
        /// When the inner tubing is shorter, an outer-string node at or below the inner tubing's
        /// bottom maps to the inner tubing if casing flow produces or there is no secondary flow,
        /// and otherwise to the outer tubing. All other nodes keep their own string.
        /// </summary>
        private static WellString GetParentString(FlowPathNode node, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz nodes)
        {
            var wellTubingInfo = nodes.WellTubingInfo;
            if (node.ParentString.IsOuterString && wellTubingInfo.InnerIsShorterThanOuter && node.MD.AlmostGreaterThanOrEqualTo(wellTubingInfo.BottomInnerTubing))
            {
                if (nodes.WellHasCasingFlow && wellTubingInfo.Casing.FlowDirectionType == FlowDirectionType.Production)
                {
                    return wellTubingInfo.InnerTubing;
                }

                if (!nodes.WellHasSecondaryFlow)
                {
                    return wellTubingInfo.InnerTubing;
                }

                return wellTubingInfo.OuterTubing;
            }

            return node.ParentString;
        }

        /// <summary>
        /// Gets the first perforation node after the given node. If no such perforation node can be found, then the
        /// nearest perforation node before the given node is returned.
        /// </summary>
        private static PerforationFlowPathNode GetOverallPerforationNode(FlowPath flowPath, FlowPathNode node)
        {
            // The forward search follows the path's enumeration order after the node; the backward
            // loop then finds the nearest perforation before it.
            var index = flowPath.GetNodePosition(node);
            if (index + 1 < flowPath.Count)
            {
                var exactMatch = flowPath.Skip(index + 1).OfType<PerforationFlowPathNode>().FirstOrDefault();
                if (exactMatch != null)
                {
                    return exactMatch;
                }
            }

            for (int i = index - 1; i >= 0; i--)
            {
                if (flowPath[i] is PerforationFlowPathNode exactMatch)
                {
                    return exactMatch;
                }
            }

            return null;
        }

        /// <summary>
        /// Has three outcomes. It returns false when the path has no perforation, and null when the
        /// chosen perforation has no boundary condition, so callers keep their own answer.
        /// Otherwise it reports production at the perforation, kept for tubing nodes and inverted
        /// for every other string.
        /// </summary>
        private static bool? IsUpstreamInFirstTailPipe(FlowPathNode node, FlowPath flowPath, ISysPerformanceDataProvider dataProvider)
        {
            var perforationNode = GetOverallPerforationNode(flowPath, node);
            if (perforationNode == null)
            {
                return false;
            }

            // Matches the perforation's parent object to each boundary node by reference; the
            // first match wins.
            var boundaryCondition = dataProvider.BoundaryConditions.FirstOrDefault(b => perforationNode.ParentObject == b.BoundaryNode);
            if (boundaryCondition == null)
            {
                return null;
            }

            var result = boundaryCondition.FlowDirectionType == FlowDirectionType.Production;
            if (node.ParentString.TubingSectionsType == TubingSectionsType.Tubing)
            {
                return result;
            }

            return !result;
        }

        /// <summary>
        /// A sleeve label is its parent's name alone, so the upstream flag changes only valve
        /// labels, which come from FcvJunctionName.
        /// </summary>
        private string CreateSlidingSleeveOrGasLiftValveBranchLabel(FlowPathNode node, bool nodeIsUpstream)
        {
            if (node.FlowPathNodeType == FlowPathNodeType.SlidingSleeve)
            {
                return node.ParentObject.Name;
            }

            var result = iazevlumq8iwz1bo1e05322n1.FcvJunctionName(_nodes, node.ParentObject.Name, nodeIsUpstream);
            return result;
        }

        /// <summary>
        /// A lazy filter in path order that drops split perforations, virtual nodes and
        /// other-equipment nodes. Dropped nodes never reset a tracker in CreateBranches, but
        /// GetUnitConnectionDirection still inspects the real path between a pair.
        /// </summary>
        private IEnumerable<FlowPathNode> GetRelevantNodes()
        {
            foreach (var node in _flowPathNodes)
            {
                if (node is PerforationFlowPathNode perforation && perforation.IsSplit)
                {
                    continue;
                }

                if (node.IsVirtualNode || node.FlowPathNodeType == FlowPathNodeType.OtherEquipment)
                {
                    continue;
                }

                yield return node;
            }
        }

        /// <summary>
        /// Tracks a run of at most two nodes; the caller must reset it once IsValid holds, because
        /// adding to a full container throws.
        /// </summary>
        private class FlowUnitContainer
        {
            private int _index = -1;
            private readonly List<FlowPathNode> _nodes = new List<FlowPathNode>();
            private ISysPerformanceDataProvider DataProvider { get; }

            public FlowUnitContainer(int startIndex, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches)
            {
                DataProvider = branches.DataProvider;
                _index = startIndex;
            }

            /// <summary>
            /// A null node or a non-consecutive index clears the container and adds nothing. A
            /// second node joins only if it has a different parent object on the same string;
            /// otherwise the container restarts with this node first. Example: valves of one
            /// GasLiftInjection at indexes 3 and 4 leave only the index-4 node.
            /// </summary>
            public void AddNode(int index, FlowPathNode node, bool checkIndex = true)
            {
                if (node == null)
                {
                    this.Reset(index);
                    return;
                }

                // _index records the last index seen, including where a reset happened;
                // CreateBranches calls every index in turn, so this check passes there.
                if (checkIndex && index != _index + 1)
                {
                    Reset(index);
                    return;
                }

                bool result;
                switch (_nodes.Count)
                {
                    case 0:
                        result = true;
                        break;
                    case 1:
                        result = _nodes[0].ParentObject != node.ParentObject;
                        if (result)
                        {
                            result = _nodes[0].ParentString == node.ParentString;
                        }

                        break;
                    default:
                        throw new ArgumentException();
                }

                if (!result)
                {
                    Reset(index);
                }

                _index = index;
                _nodes.Add(node);
            }

            public void Reset(int startIndex)
            {
                _index = startIndex;
                _nodes.Clear();
            }

            /// <summary>
            /// FirstNode and SecondNode index the list directly, so read them only while IsValid
            /// holds.
            /// </summary>
            public bool IsValid => _nodes.Count == 2;
            public FlowPathNode FirstNode => _nodes[0];
            public FlowPathNode SecondNode => _nodes[1];
        }

        private enum UnitConnectionDirection
        {
            None = 0,
            TopToBottom = 1,
            BottomToTop = 2,
        }
    }
}
