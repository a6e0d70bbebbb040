/*
 * Turns one well flow path into system-performance branches and adds them to the shared branch
 * collection. CreateBranches first adds the casing branches. Then, for each depth range of the
 * sections map, it selects the nodes that take part (GetNodes), classifies the range against the
 * tubing bottom and tail pipe depths, maps the nodes to junctions (CreateNodeMapping) and links
 * consecutive junctions in pairs (CreateBranchesFromOriginalNodes, CreateBranchBetweenNodes).
 * Mapping has side effects: building junctions for sliding sleeves, gas lift valves, perforations
 * and ESPs registers their own connector branches in the collection at once. Perforation source
 * junctions and their branches are kept in a dictionary, which the later perforation-to-valve
 * builders read for depths and flow direction.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using static Velroren.Production.Engineering.Model.StandardDomain.Equipment;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators
{
    // The junction nodes of this mapper: the flow path node class of the branches.
    using Junction = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.SteppedInflowFlowPathNode;
    /// <summary>
    /// Holds the inputs for one flow path and is driven through CreateBranches. When the public
    /// CreateBranchesForSection is called directly, its returned branches are not added to the
    /// collection by this class, but the connector branches created during mapping are.
    /// </summary>
    internal class JunctionMapper
    {
        public const string EspSeparatorLabel = "ESP_Separator";
        /// <summary>
        /// Shared and mutated: every created branch is added here. It is also passed to every
        /// junction and branch constructor and to the naming helpers.
        /// </summary>
        private readonly ISysPerformanceBranchCollection _branches;
        private readonly Extension.FlowPathNodes.FlowPath _flowPath;
        /// <summary>
        /// Supplies the bottom tubing string and its depth as a pair: Item1 is the string and Item2
        /// its bottom MD.
        /// </summary>
        private readonly ITubingBottomProvider _tubingBottomProvider;
        private readonly bool _isInjection;
        /// <summary>
        /// Depth ranges, each processed as a separate section, in enumeration order.
        /// </summary>
        private readonly IEnumerable<DoubleRange> _sectionsMap;
        /// <summary>
        /// Built from the well head; used by the source boundary provider and to set each finished
        /// branch's direction through FixBranchDirection.
        /// </summary>
        private readonly BranchInfo _branchInfo;
        private readonly ISysPerformanceDataProvider _dataProvider;
        private readonly SourceBoundaryPairProvider _sourceBoundaryPairProvider;
        private ISysPerformanceDataProvider DataProvider => _dataProvider;
        /// <summary>
        /// Maps each perforation source junction built by CreateLoneSandScreenJunction to the
        /// straight branch registered for it. The FCV, gas lift and distributed perforation
        /// builders read it to choose depths and to write IsFlowUp back onto that branch.
        /// </summary>
        private readonly Dictionary<Junction, StraightFlowPathBranch> _distributedCompletionJunctionNodes = new Dictionary<Junction, StraightFlowPathBranch>();

        /// <summary>
        /// _branchInfo must be built before _sourceBoundaryPairProvider, which receives it. Nothing
        /// is computed from the flow path here; all work happens in CreateBranches.
        /// </summary>
        public JunctionMapper(ISysPerformanceBranchCollection branches, Extension.FlowPathNodes.FlowPath flowPath, IEnumerable<DoubleRange> sectionsMap, bool isInjection, ISysPerformanceDataProvider dataProvider, ITubingBottomProvider tubingBottomProvider)
        {
            _dataProvider = dataProvider;
            _branchInfo = new BranchInfo(dataProvider.WellHead, flowPath, dataProvider);
            _sourceBoundaryPairProvider = new SourceBoundaryPairProvider(branches, _branchInfo);
            _branches = branches;
            _flowPath = flowPath;
            _sectionsMap = sectionsMap;
            _isInjection = isInjection;
            _tubingBottomProvider = tubingBottomProvider;
        }

        /// <summary>
        /// Casing branches are added before any section is processed. Every section uses the same
        /// flow direction, taken from _isInjection. Nothing here clears the collection or the
        /// dictionary.
        /// </summary>
        public void CreateBranches()
        {
            var casingsCreator = new FlowPathCasingsCreator(_flowPath, _branchInfo, _branches, DataProvider);
            var casingBranches = casingsCreator.CreateBranches();
            AddInNotNull(casingBranches);

            foreach (var range in _sectionsMap)
            {
                // ToList runs the lazy GetNodes once. This is also where the tubing-bottom and
                // virtual-sleeve junctions for this range are built.
                var pathNodesList = GetNodes(range).ToList();
                var branchLocationType = GetBranchLocationType(range);

                // Connector branches for sleeves, gas lift valves, ESPs and perforations are added
                // to the collection during this call. They therefore come before the section's
                // returned branches, which are added on the next line.
                var branches = CreateBranchesForSection(pathNodesList, _isInjection ? FlowDirectionType.Injection : FlowDirectionType.Production, branchLocationType).ToList();
                AddInNotNull(branches);
            }
        }

        /// <summary>
        /// Null entries are expected: CreateBranchBetweenNodes returns null for pairs that must not
        /// get a branch, and CreateEnumerable passes those nulls through.
        /// </summary>
        private void AddInNotNull(IEnumerable<FlowPathBranch> branchList)
        {
            foreach (var branch in branchList.Where(b => b != null))
            {
                _branches.Add(branch);
            }
        }

        /// <summary>
        /// Maps the section's nodes to junctions and links them in order. It returns an empty
        /// sequence when there are no nodes, when the only node is a perforation, or when first and
        /// last junction are equal. The nodes sequence is enumerated several times (Any, Count,
        /// First, Last and the mapping), so a lazy source would be run again each time.
        /// </summary>
        public IEnumerable<FlowPathBranch> CreateBranchesForSection(IEnumerable<FlowPathNode> nodes, FlowDirectionType flowDirection, BranchLocationType branchLocationType)
        {
            var branchesToReturn = Enumerable.Empty<FlowPathBranch>();
            if (!nodes.Any())
            {
                return branchesToReturn;
            }

            // A lone perforation has no partner to link to. Its sand-screen junction is still
            // built, because doing so registers the perforation's straight branch and dictionary
            // entry; the returned junction itself is discarded.
            if (nodes.Count() == 1 && nodes.First().FlowPathNodeType == FlowPathNodeType.Perforation)
            {
                CreateLoneSandScreenJunction(nodes.First() as PerforationFlowPathNode, flowDirection);
                return branchesToReturn;
            }

            var type = nodes.Last().ParentString.TubingSectionsType;
            if (branchLocationType == BranchLocationType.TailTopToTailBottom || branchLocationType == BranchLocationType.TubingJunctionToTailTop)
            {
                // as we take the last node and return its TubingSectionsType
                // with this fix we change from Tell BH to what ever the actual Tubing Sections Type where
                type = TubingSectionsType.Tubing;
            }

            // ToList runs the lazy mapping exactly once, so the connector branches created while
            // mapping are registered once per section.
            var nodeMapping = CreateNodeMapping(nodes, flowDirection, type).ToList();

            // get valid nodes range
            if (nodeMapping.TrueForAll(vn => (vn.EquipmentDataType == EquipmentDataType.GasLiftInjection)))
            {
                // When every mapped junction is a gas lift valve, only valves on a string of the
                // section's type are kept. Valves on another string in the same range are then not
                // linked.
                nodeMapping = nodeMapping.Where(vd => vd.ParentString.TubingSectionsType == type).ToList();
            }

            // The descriptor keeps the section's end junctions. IsValidBranchNode uses it to
            // suppress branches that start at an invalid copy of either end.
            var firstNode = nodeMapping.First();
            var lastNode = nodeMapping.Last();
            var branchDescriptor = new BranchDescriptor(firstNode, lastNode, branchLocationType, type);

            // A single junction cannot form a branch.
            if (firstNode.Equals(lastNode)) return branchesToReturn;

            // ToList runs the iterator now, so the branches and their side effects exist before
            // this method returns.
            var branchesList = CreateBranchesFromOriginalNodes(flowDirection, nodeMapping, firstNode, branchDescriptor).ToList();

            return branchesList;
        }

        /// <summary>
        /// Walks the valid junctions after firstNode, treating firstNode as the running previous
        /// junction, and tries to build a branch for each consecutive pair. The starting junction
        /// itself is not filtered by IsValid. The method yields lazily, so nothing happens until
        /// the caller enumerates it.
        /// </summary>
        private IEnumerable<FlowPathBranch> CreateBranchesFromOriginalNodes(FlowDirectionType flowDirection, IEnumerable<Junction> validNodes, Junction firstNode,
            BranchDescriptor branchDescriptor)
        {
            var otherValidNodes = validNodes.Where(node => node.IsValid && !node.Equals(firstNode)).ToList();
            foreach (var junction in otherValidNodes)
            {
                // Pairs that involve a perforation source skip the merge and string-alignment
                // rules below and go straight to branch creation.
                var add = firstNode.IsSource || junction.IsSource;
                if (!add)
                {
                    // Two junctions of the same equipment type at almost the same MD are merged:
                    // the later one becomes the previous junction and no branch is made between
                    // them. Example: two FCV junctions at 2500.0 give no branch, and linking
                    // continues from the second.
                    if (firstNode.EquipmentDataType == junction.EquipmentDataType && firstNode.MD.AlmostEqual(junction.MD))
                    {
                        firstNode = junction;
                        continue;
                    }

                    // When the pair lies on strings of different section types, a bottom junction
                    // on one side is moved onto the other's string, unless the other is a tail
                    // top. If neither move applies, the junction is skipped without advancing
                    // firstNode, so the next junction is paired with the same previous one.
                    if (firstNode.ParentString.TubingSectionsType != junction.ParentString.TubingSectionsType)
                    {
                        if (firstNode.IsBottomNode && !junction.IsTailTopNode)
                        {
                            // ParentString is changed on the junction object itself, so later
                            // pairs and branches that use this junction see the new string.
                            firstNode.ParentString = junction.ParentString;
                        }
                        else if (junction.IsBottomNode && !firstNode.IsTailTopNode)
                        {
                            junction.ParentString = firstNode.ParentString;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                // Only the previous junction is checked against the section ends. A rejected pair
                // still advances firstNode below.
                if (IsValidBranchNode(firstNode, branchDescriptor))
                {
                    var firstBranch = CreateBranchBetweenNodes(flowDirection, firstNode, junction);
                    // Each pair can also produce a second branch from the source boundary
                    // provider. CreateEnumerable filters or merges the two, and any null is
                    // dropped later by AddInNotNull when called from CreateBranches.
                    var firstBranchCasing = _sourceBoundaryPairProvider.AddTubingBottomToFlowUnitInCasing(firstNode, junction);

                    foreach (var flowPathBranch in CreateEnumerable(firstBranch, firstBranchCasing))
                    {
                        yield return flowPathBranch;
                    }
                }

                // The current junction becomes the previous one whether or not a branch was made,
                // including after a string move.
                firstNode = junction;
            }
        }

        /// <summary>
        /// Normally returns both branches unchanged, nulls included. The pair is replaced by a
        /// single branch only when all of these hold: both are tubing-bottom-or-tail-pipe branches,
        /// exactly one uses UseOtherBottomBranch, and both sleeve junctions share a Tubing-type
        /// string; that one branch is then kept. Example: the first uses UseOtherBottomBranch, the
        /// second does not, and both sleeves are on string X, so only the first is returned. If
        /// both used it, the count is 2 and both are returned.
        /// </summary>
        private static IEnumerable<FlowPathBranch> CreateEnumerable(FlowPathBranch firstBranch, FlowPathBranch secondBranch)
        {
            var branches = new[] { firstBranch, secondBranch };
            // A null branch fails the type pattern, so such a pair is returned as is.
            if (!(firstBranch is ToTubingBottomOrTailPipeStraightFlowPathBranch firstSleeveBranch) ||
                !(secondBranch is ToTubingBottomOrTailPipeStraightFlowPathBranch secondSleeveBranch))
            {
                return branches;
            }

            var useOtherBottomCount = new[] { firstSleeveBranch, secondSleeveBranch }
                .Count(s => s.DirectionCalculationType == ToTubingBottomOrTailPipeStraightFlowPathBranch.DirectionCalcType.UseOtherBottomBranch);
            if (useOtherBottomCount != 1)
            {
                return branches;
            }

            var selectedBranch = firstSleeveBranch.DirectionCalculationType == ToTubingBottomOrTailPipeStraightFlowPathBranch.DirectionCalcType.UseOtherBottomBranch
                ? firstSleeveBranch
                : secondSleeveBranch;

            if (firstSleeveBranch.SlidingSleeveJunctionNode.ParentString.Id != secondSleeveBranch.SlidingSleeveJunctionNode.ParentString.Id ||
                firstSleeveBranch.SlidingSleeveJunctionNode.ParentString.TubingSectionsType != TubingSectionsType.Tubing)
            {
                return branches;
            }

            return new FlowPathBranch[] { selectedBranch };
        }

        /// <summary>
        /// Returns false when the node matches either end junction of the section by equipment type
        /// and almost-equal MD while that end is marked invalid; otherwise it returns true.
        /// Matching is by type and depth, not by reference, so a different junction at the same
        /// place as an invalid end is also rejected.
        /// </summary>
        private bool IsValidBranchNode(Junction node, BranchDescriptor branchDescriptor)
        {
            if (branchDescriptor.FirstNode.EquipmentDataType == node.EquipmentDataType
                && node.MD.AlmostEqual(branchDescriptor.FirstNode.MD)
                && !branchDescriptor.FirstNode.IsValid)
            {
                return false;
            }
            if (branchDescriptor.SecondNode.EquipmentDataType == node.EquipmentDataType
                && node.MD.AlmostEqual(branchDescriptor.SecondNode.MD)
                && !branchDescriptor.SecondNode.IsValid)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lazily turns each flow path node into one junction, or into none for tubing nodes away
        /// from the tubing bottom. Nodes that already are junctions, such as those GetNodes builds
        /// for tubing bottoms and virtual sleeves, pass through unchanged. Several cases register
        /// connector branches as a side effect, so enumerating this twice would register them
        /// twice.
        /// </summary>
        private IEnumerable<Junction> CreateNodeMapping(IEnumerable<FlowPathNode> nodes, FlowDirectionType flowDirection, TubingSectionsType tubingSectionsType)
        {
            // The tubing bottom depth is looked up with the concentric flag false, whereas
            // GetNodes passes the flow path's own concentric flag.
            var tubingBottomMd = _tubingBottomProvider.GetTubingAtBottomDepth(_flowPath, false).Item2;

            foreach (var node in nodes)
            {
                var created = node as Junction;
                if (created != null)
                {
                    yield return created;
                    continue;
                }
                switch (node.FlowPathNodeType)
                {
                    case FlowPathNodeType.Esp:
                        // Both ESP junctions are created and both get invalid branches registered,
                        // but only the one matching the section's type is returned: the inner one
                        // for Tubing, the outer one otherwise.
                        var espJunction = CreateEspExtremeJunctions(node as EspFlowPathNode);
                        yield return tubingSectionsType == TubingSectionsType.Tubing ? espJunction.Item1 : espJunction.Item2;
                        break;
                    case FlowPathNodeType.SlidingSleeve:
                        var completionNode = CreateCompletionCollar(node as SlidingSleevePathNode);
                        yield return completionNode;
                        break;
                    case FlowPathNodeType.Perforation:
                        var sandScreenFlowNode = CreateLoneSandScreenJunction(node as PerforationFlowPathNode, flowDirection);
                        yield return sandScreenFlowNode;
                        break;
                    case FlowPathNodeType.Tubing:
                        // A raw tubing node becomes a junction only at the tubing bottom depth and
                        // outside every unsplit distributed perforation interval; otherwise it is
                        // dropped. The junction's string is the parent string of the flow path's
                        // last node.
                        if (node.MD.AlmostEqual(tubingBottomMd) && IsOutsideDistributedPerforations(node as TubingFlowPathNode))
                        {
                            var tubingString = _flowPath.Last().ParentString;
                            var tubingBottomJunction = new Junction(null, node.MD,
                                BranchHelper.GetTubingJunctionName(_branches, tubingString), tubingString, _branches)
                            {
                                OriginalNode = node
                            };

                            yield return tubingBottomJunction;
                        }
                        break;
                    case FlowPathNodeType.GasLiftValve:
                        var gasLiftNode = CreateGasLift(node as GasLiftInjectionValvePathNode);
                        yield return gasLiftNode;
                        break;
                    default:
                        // Any other node type is wrapped as a junction that carries the section's
                        // flow direction.
                        var junction = new Junction(node, _branches) { FlowDirectionType = flowDirection };
                        yield return junction;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the branch from a perforation source junction to the FCV flow-through junction.
        /// It returns null when either junction is missing, the FCV sits on a tubing string, or the
        /// perforation or sleeve node is absent, and it logs when no boundary condition matches the
        /// perforation. It throws when the matched boundary node is not a Perforation or the
        /// sleeve's parent is not a FlowControlValve.
        /// </summary>
        private FlowPathBranch CreateFcvToPerforationBranch(FlowDirectionType flowDirection, Junction firstNode, Junction secondNode)
        {
            var nodeFcv = new[] { firstNode, secondNode }.FirstOrDefault(n => n.IsFlowThrough);
            var flowNode = new[] { firstNode, secondNode }.FirstOrDefault(n => n.IsSource) as PerforationJunction;

            if (nodeFcv == null || flowNode == null) return null;
            if (nodeFcv.ParentString.IsTubingString) return null;

            var perforationNode = flowNode.PerforationNode;
            if (perforationNode == null)
            {
                return null;
            }

            var boundaryPair = FindCorrespondingBoundaryPair(perforationNode);
            if (boundaryPair == null)
            {
                NuLogger.Error(JetBrains.Annotations.KeepMe.FormatString(Logs.FlowPathNodeCorrespondantPerforationNotFound));
                return null;
            }
            var perf = boundaryPair.BoundaryNode as Perforation;
            if (perf == null)
            {
                throw new ArgumentNullException(JetBrains.Annotations.KeepMe.FormatString(Logs.BoundaryPairPerforationNodeIsNull));
            }

            var ssFpn = nodeFcv.OriginalNode as SlidingSleevePathNode;
            if (ssFpn == null)
            {
                return null;
            }

            var fcv = ssFpn.ParentObject as FlowControlValve ?? throw new ArgumentNullException(JetBrains.Annotations.KeepMe.FormatString(Logs.FlowControlValveIsNull));
            // The FCV junction name follows the same upstream/downstream choice as
            // CreateCompletionCollar makes for the same sleeve, so the branch ends on that
            // junction's name.
            var fromUpstream = FlowPathCasingsCreator.IsUpstream(nodeFcv.OriginalNode as SlidingSleevePathNode, _flowPath, _branches);
            var fcvName = BranchHelper.FcvJunctionName(_branches, fcv.Name, fromUpstream);
            var flowPathBranch = new FromFcvToPerfStraightFlowPathBranch(_flowPath, flowDirection, ssFpn, perforationNode, _branches);
            flowPathBranch.SystemBranchType = SystemBranchType.FcvToPerf;

            // The from depth defaults to the perforation junction's MD. When the perforation has a
            // registered straight branch that is not split, the perforation's flowing junction
            // depth for the sleeve MD is used instead.
            var depth = flowNode.MD;
            _distributedCompletionJunctionNodes.TryGetValue(flowNode, out var branchInfo);
            if (branchInfo != null && !branchInfo.IsSplit)
            {
                depth = perforationNode.GetFlowingJunctionDepth(ssFpn.MD);
            }

            flowPathBranch.SetFromNode(flowNode.Name, depth);
            flowPathBranch.SetToNode(fcvName, ssFpn.MD);

            // For injection boundaries the ends are swapped, so the branch runs from the FCV to
            // the perforation.
            if (boundaryPair.FlowDirectionType == FlowDirectionType.Injection)
            {
                flowPathBranch.ReverseNodes();
            }

            return flowPathBranch;
        }

        /// <summary>
        /// Links a distributed-completion perforation junction with the other node of the pair and
        /// chooses which end of the perforated interval the link attaches to. The chosen depth is
        /// written into the perforation junction's MD, so later pairs that use the same junction
        /// start from that depth. It returns null when the first distributed completion node in the
        /// pair is missing or is not a perforation node.
        /// </summary>
        private FlowPathBranch CreateDistributedPerforationBranch(FlowDirectionType flowDirection, Junction firstNode, Junction secondNode)
        {
            var distributedPerfJunctionNode = new[] { firstNode, secondNode }.FirstOrDefault(f => f.OriginalNode.IsDistributedCompletionNode);
            var perfNode = distributedPerfJunctionNode?.OriginalNode as PerforationFlowPathNode;
            if (perfNode == null)
            {
                return null;
            }

            var otherNode = new[] { firstNode, secondNode }.FirstOrDefault(f => !ReferenceEquals(f, distributedPerfJunctionNode));
            var perforation = distributedPerfJunctionNode.OriginalNode.ParentObject as Perforation;
            // toMD is the top of the perforated interval and fromMD its bottom.
            var toMD = perfNode.TopPerf;
            var fromMD = perfNode.BottomPerf;

            var flowPathBranch = new ToPerfStraightFlowPathBranch(_flowPath, flowDirection, distributedPerfJunctionNode, otherNode, _branches);
            var fromNodeMd = firstNode.MD;
            var toNodeMd = secondNode.MD;
            _distributedCompletionJunctionNodes.TryGetValue(distributedPerfJunctionNode, out var distributedPerfJunctionNodesBranchInfo);
            var additionalInfo = new DistributedPerforationsNodeHelper(flowPathBranch, DataProvider, perfNode, _flowPath, firstNode, secondNode);

            // CheckBranch reports whether the other node draws at a flowing-node depth computed by
            // the helper. When it does, that depth replaces the interval end and IsFlowUp is
            // copied onto the registered perforation branch.
            var flowingOtherNode = additionalInfo.CheckBranch();
            if (ReferenceEquals(firstNode, distributedPerfJunctionNode))
            {
                // When the perforation junction is first, the link attaches at the top if the
                // other node is above the top, otherwise at the bottom. Example: top 2000, bottom
                // 2100; another node at 1800 gives 2000, and another node at 2300 gives 2100.
                fromNodeMd = DataHelper.AlmostLessThan(toNodeMd, toMD) ? toMD : fromMD;

                if (flowingOtherNode)
                {
                    fromNodeMd = additionalInfo.FlowingNodeDepth;
                    if (distributedPerfJunctionNodesBranchInfo != null)
                    {
                        distributedPerfJunctionNodesBranchInfo.IsFlowUp = additionalInfo.IsFlowUp;
                    }
                }

                distributedPerfJunctionNode.MD = fromNodeMd;
            }
            else
            {
                // When the perforation junction is second, the same rule applies, using the first
                // node's MD as the other end.
                toNodeMd = DataHelper.AlmostLessThan(fromNodeMd, toMD) ? toMD : fromMD;

                // If the whole interval lies above the first node and the perforation has a
                // registered branch, the end is taken from the first borehole flow path that
                // starts at this perforation and ends at tubing on the same string. For an
                // injection path the top is used when the registered branch also injects,
                // otherwise the bottom; for a production path it is the reverse.
                if (DataHelper.AlmostLessThan(toMD, fromNodeMd) && DataHelper.AlmostLessThan(fromMD, fromNodeMd) &&
                    distributedPerfJunctionNodesBranchInfo != null)
                {
                    // We need to check on the close fcv that the Perf node is actually drawing from. If there is a close fcv below this completion,
                    // the completion is actually drawing from two nodes (one above, one below).
                    foreach (var flowPathDownstream in _flowPath.ParentString.Borehole.FlowPaths.Where(f => f.Count > 1))
                    {
                        if (!(flowPathDownstream.First() is PerforationFlowPathNode perforationNodeAbove) || !ReferenceEquals(perforationNodeAbove.ParentObject, perforation))
                        {
                            continue;
                        }
                        if (!(flowPathDownstream.Last() is TubingFlowPathNode tubingFlowPathNode) || tubingFlowPathNode.ParentString != perforationNodeAbove.ParentString)
                        {
                            continue;
                        }

                        switch (flowPathDownstream.ParentString.FlowDirectionType)
                        {
                            case FlowDirectionType.Injection:
                                toNodeMd = distributedPerfJunctionNodesBranchInfo.FlowDirection == FlowDirectionType.Injection ?
                                    toMD : fromMD;
                                break;
                            case FlowDirectionType.Production:
                                toNodeMd = distributedPerfJunctionNodesBranchInfo.FlowDirection == FlowDirectionType.Injection ?
                                    fromMD : toMD;
                                break;
                        }
                        break;
                    }
                }

                if (flowingOtherNode)
                {
                    toNodeMd = additionalInfo.FlowingNodeDepth;
                    if (distributedPerfJunctionNodesBranchInfo != null)
                    {
                        distributedPerfJunctionNodesBranchInfo.IsFlowUp = additionalInfo.IsFlowUp;
                    }
                }

                distributedPerfJunctionNode.MD = toNodeMd;
            }

            // The interval-end or flowing depths become the branch's node depths, and BranchInfo
            // then sets the direction from the pair.
            flowPathBranch.SystemBranchType = SystemBranchType.TubingBottomToPerf;
            flowPathBranch.SetFromNode(firstNode.Name, fromNodeMd);
            flowPathBranch.SetToNode(secondNode.Name, toNodeMd);
            _branchInfo.FixBranchDirection(flowPathBranch, firstNode, secondNode);
            return flowPathBranch;
        }

        /// <summary>
        /// Gas lift counterpart of CreateFcvToPerforationBranch, with the same null, log, throw and
        /// depth rules, except that there is no check on whether the valve's string is a tubing
        /// string.
        /// </summary>
        private FlowPathBranch CreateGasLiftValveToPerforationBranch(FlowDirectionType flowDirection, Junction firstNode, Junction secondNode)
        {
            var gasLiftNode = new[] { firstNode, secondNode }.FirstOrDefault(n => n.IsFlowThrough);
            if (gasLiftNode == null)
            {
                return null;
            }

            var perforationPathNode = new[] { firstNode, secondNode }.FirstOrDefault(n => n.IsSource) as PerforationJunction;
            if (perforationPathNode == null)
            {
                return null;
            }

            var perforationNode = perforationPathNode.PerforationNode;
            if (perforationNode == null)
            {
                return null;
            }

            var boundaryPair = FindCorrespondingBoundaryPair(perforationNode);
            if (boundaryPair == null)
            {
                NuLogger.Error(KeepMe.FormatString(Logs.FlowPathNodeCorrespondantPerforationNotFound));
                return null;
            }

            var perforation = boundaryPair.BoundaryNode as Perforation;
            if (perforation == null)
            {
                throw new ArgumentNullException(KeepMe.FormatString(Logs.BoundaryPairPerforationNodeIsNull));
            }

            var gasLiftInjectionValvePathNode = gasLiftNode.OriginalNode as GasLiftInjectionValvePathNode;
            if (gasLiftInjectionValvePathNode == null)
            {
                return null;
            }

            var gasLiftInjection = gasLiftInjectionValvePathNode.ParentObject as GasLiftInjection;
            if (gasLiftInjection == null)
            {
                throw new ArgumentNullException(KeepMe.FormatString(Logs.GasLiftInjectionIsNull));
            }

            // Uses the FCV naming helper with the gas lift injection's name and the same upstream
            // choice as CreateGasLift, so the branch ends on that junction's name.
            var fromUpstream = FlowPathCasingsCreator.IsUpstream(gasLiftNode.OriginalNode as GasLiftInjectionValvePathNode, _flowPath, _branches);
            var fcvName = BranchHelper.FcvJunctionName(_branches, gasLiftInjection.Name, fromUpstream);
            var flowPathBranch = new FromGasLiftValveToPerfStraightFlowPathBranch(_flowPath, flowDirection, gasLiftInjectionValvePathNode, perforationNode, _branches);
            flowPathBranch.SystemBranchType = SystemBranchType.GasLiftValveToPerf;

            var depth = perforationPathNode.MD;
            _distributedCompletionJunctionNodes.TryGetValue(perforationPathNode, out var branchInfo);
            if (branchInfo != null && !branchInfo.IsSplit)
            {
                depth = perforationNode.GetFlowingJunctionDepth(gasLiftInjectionValvePathNode.MD);
            }

            flowPathBranch.SetFromNode(perforationPathNode.Name, depth);
            flowPathBranch.SetToNode(fcvName, gasLiftInjectionValvePathNode.MD);

            if (boundaryPair.FlowDirectionType == FlowDirectionType.Injection)
            {
                flowPathBranch.ReverseNodes();
            }

            return flowPathBranch;
        }

        /// <summary>
        /// Decides from the pair's flags whether a branch exists and of which kind. Rejections come
        /// first: two FCVs or two gas lift valves at any depth; a completion with a junction-type
        /// node or with an FCV; two tubing bottoms; different section types unless one node is a
        /// source or both are sleeves; any non-source completion; and a perforation with an ESP
        /// junction. After that, the first matching case picks the branch class.
        /// </summary>
        private FlowPathBranch CreateBranchBetweenNodes(FlowDirectionType flowDirection, Junction firstNode, Junction secondNode)
        {
            var helper = new BranchJunctionFlowPathNodeHelper(firstNode, secondNode);

            //[0]
            if (helper.BothNodesAreFcv && firstNode.MD.AlmostEqual(secondNode.MD)) return null;
            //[1]
            if (helper.BothNodesAreGasLiftValve && firstNode.MD.AlmostEqual(secondNode.MD)) return null;
            //[2]: Can be FCV Or gas lift valve
            if (helper.BothNodesAreFcv || helper.BothNodesAreGasLiftValve) return null;
            //[3]
            if (helper.OneNodeIsCompletion && helper.OneNodeIsJunctionType) return null;
            //[4]
            if (helper.OneNodeIsCompletion && helper.OneNodeIsFcv) return null;
            //[5.0]
            if (helper.BothNodeAreTubingBottom) return null;

            //[5.1]
            if (firstNode.ParentString.TubingSectionsType != secondNode.ParentString.TubingSectionsType
                && !helper.OneNodeIsPerforation && !helper.BothNodesAreSlidingSleeve)
            {
                // Strings of different section types are linked only through a perforation source
                // or between two sleeves.
                return null;
            }
            //[5.2]
            if (helper.BothNodes.Any(n => n.EquipmentDataType == EquipmentDataType.Completion && !n.IsSource))
            {
                // A completion that is not a source is never linked here.
                return null;
            }

            ///[5.3]
            if (helper.OneNodeIsPerforation && helper.OneNodeIsEspJunction) return null;


            // Default result when no later case matches; it still gets names, depths and direction
            // at the end.
            var flowPathBranchToReturn = (FlowPathBranch)new SystemPerformanceBranchBase(_flowPath, flowDirection, _branches);

            /// [6]
            if (helper.BothNodesAreFlowingJunction)
            {
                /// Work with separators
                if (firstNode is PerforationJunction node1 && secondNode is PerforationJunction node2)
                {
                    // Two flowing junctions form a branch only when both are perforation
                    // junctions; otherwise there is no branch.
                    flowPathBranchToReturn = new BothDownholeSeparatorFlowPathBranch(_flowPath, flowDirection, node1, node2, _branches);
                }
                else
                {
                    return null;
                }
            }
            /// [7]
            else if (helper.OneNodeIsPerforation)
            {
                /// Find the junction type flow path node
                var junction = helper.BothNodes.FirstOrDefault(n => n.OriginalNode != null && n.OriginalNode.IsDistributedCompletionNode);
                // For a perforation with a tubing bottom or tail end, the distributed perforation
                // branch is tried first. If that gives null, a tubing-bottom-to-perforation branch
                // is returned at once, without the shared name, depth and direction setup at the
                // end.
                if (helper.OneNodeIsTubingBottom || helper.OneNodeIsTailBottom || helper.OneNodeIsTailTop)
                {
                    var fnb = CreateDistributedPerforationBranch(flowDirection, firstNode, secondNode);
                    if (fnb != null) return fnb;
                    /// Assure that the kind of branch is the same
                    flowPathBranchToReturn.SystemBranchType = SystemBranchType.TubingBottomToPerf;
                    /// Assure that it is above the packer (it is always this way?)
                    flowPathBranchToReturn.TubingSectionsType = TubingSectionsType.Casing;
                    /// Create the branch :)
                    flowPathBranchToReturn = new FromTubingBottomToPerfFlowPathBranch(_flowPath, flowDirection,
                        /// The source node
                        helper.BothNodes.First(n => n.IsTailTopNode || n.IsTailBottomNode || n.IsTubingBottomNode),
                        /// The perf node
                        helper.BothNodes.First(n => n.IsSource), _branches);
                    return flowPathBranchToReturn;
                }

                // For a perforation with a sleeve, the branch runs from a distributed completion
                // junction to the other node when the pair has one, otherwise it is a plain sleeve
                // branch. Both fall through to the shared setup at the end.
                if (helper.OneNodeIsSlidingSleeve)
                {
                    if (junction!=null)
                    {
                        var otherNode = ReferenceEquals(firstNode,junction) ? secondNode : firstNode;
                        flowPathBranchToReturn = new FromSingAJunctionToPerfStraightFlowPathBranch(_flowPath, flowDirection, junction, otherNode, _branches);
                    }
                    else
                    {
                        flowPathBranchToReturn = new SlidingSleeveToSingJunctionFlowPathBranch(_flowPath, flowDirection, _branches);
                    }
                }

                // A perforation paired with an FCV or a gas lift valve is returned from the
                // dedicated builder, which may return null.
                if (helper.OneNodeIsFcv)
                {
                    var fnb = CreateFcvToPerforationBranch(flowDirection, firstNode, secondNode);
                    return fnb;
                }
                if (helper.OneNodeIsGasLiftValve)
                {
                    return CreateGasLiftValveToPerforationBranch(flowDirection, firstNode, secondNode);
                }
            }
            else if (helper.OneNodeIsTailBottom && helper.OneNodeIsTailTop)
            {
                // A tail top with a tail bottom forms a tail pipe branch on the tubing side.
                var tailTopNode = helper.BothNodes.First(n => n.IsTailTopNode);
                var tailBottomNode = helper.BothNodes.First(n => n.IsTailBottomNode);
                flowPathBranchToReturn = new ToTailTopStraightFlowPathBranch(_flowPath, flowDirection, tailTopNode, tailBottomNode, _branches)
                {
                    TubingSectionsType = TubingSectionsType.Tubing,
                    SystemBranchType = SystemBranchType.TailPipeToTailPipe
                };
            }
            /// [8]
            else if (helper.OneNodeIsSlidingSleeve && helper.OneNodeIsTubingBottomOrTailTopOrTailBottom)
            {
                // For a sleeve with a tubing bottom or tail end, the non-sleeve node is passed
                // first as the junction.
                var slidingSleeveFlowPathNode = firstNode.EquipmentDataType == EquipmentDataType.SlidingSleeve ? firstNode : secondNode;
                var junction = firstNode.EquipmentDataType == EquipmentDataType.SlidingSleeve ? secondNode : firstNode;
                // here the tubing should be branched down!
                flowPathBranchToReturn = new ToTubingBottomOrTailPipeStraightFlowPathBranch(_flowPath, flowDirection, junction, slidingSleeveFlowPathNode, _branches);
            }
            /// [9]
            else if (helper.OneNodeIsFcv && helper.OneNodeIsTubingBottomOrTailTopOrTailBottom)
            {
                // For an FCV with a tubing bottom or tail end, the FCV is passed first whatever
                // the pair order.
                flowPathBranchToReturn = new FromTubingBottomToFcvFlowPathBranch(_flowPath,
                    flowDirection,
                    firstNode.EquipmentDataType == EquipmentDataType.FCV ? firstNode : secondNode,
                    firstNode.EquipmentDataType == EquipmentDataType.FCV ? secondNode : firstNode,
                    _branches);
            }
            /// [9]
            else if (helper.OneNodeIsGasLiftValve && helper.OneNodeIsTubingBottom)
            {
                // This branch always uses Production and ignores the flowDirection argument.
                var direction = FlowDirectionType.Production;
                flowPathBranchToReturn = new FromTubingBottomToGasLiftValveFlowPathBranch(_flowPath,
                    direction,
                    firstNode.EquipmentDataType == EquipmentDataType.GasLiftInjection ? firstNode : secondNode,
                    firstNode.EquipmentDataType == EquipmentDataType.GasLiftInjection ? secondNode : firstNode,
                    _branches);
            }
            
            //[10]
            else if (helper.BothNodesAreSlidingSleeve)
            {
                // Two sleeves at the same depth make no branch.
                if (firstNode.MD.AlmostEqual(secondNode.MD)) return null;
                flowPathBranchToReturn = new BothSlidingSleevesFlowPathBranch(_flowPath, flowDirection, _branches);
            }
            //[11]
            else if (helper.OneNodeIsTubingBottom && helper.OneNodeIsEspJunction)
            {
                // IsEsp tells the ESP junction from the tubing bottom, and EspFlowEqualDiameter
                // gets the chance to create its instance for this branch through the collection.
                var espNode = firstNode.IsEsp ? firstNode : secondNode;
                var tubingBottomNode = firstNode.IsEsp ? secondNode : firstNode;
                var straightFlowPathBranch = new TubingBottomToSingFlowPathBranch(_flowPath, flowDirection, espNode, tubingBottomNode, _branches);
                flowPathBranchToReturn = straightFlowPathBranch;
                EspFlowEqualDiameter.CreateInstanceIfNeeded(_flowPath, straightFlowPathBranch, _branches);
            }
            //[12...]
            else if (helper.OneNodeIsTubingBottom && helper.OneNodeIsTailTop)
            {
                // If the first node's name is the bottom tubing junction it is passed as the
                // tubing bottom; otherwise the second node is passed in that place.
                var isBottomJunctionNode = BranchHelper.IsBottomTubingJunction(_branches, firstNode.Name);  

                //Check which node is bottom tubing:
                flowPathBranchToReturn = isBottomJunctionNode
                    ? new FromTubingBottomToTailTopFlowPathBranch(_flowPath, flowDirection, firstNode, secondNode, _branches)
                    : new FromTubingBottomToTailTopFlowPathBranch(_flowPath, flowDirection, secondNode, firstNode, _branches);
            }
            else if (helper.OneNodeIsFcv && helper.OneNodeIsSlidingSleeve)
            {
                // For an FCV with a sleeve, the FCV is passed first whatever the pair order.
                flowPathBranchToReturn = new FromFcvToSingAJunctionFlowPathBranch(_flowPath, flowDirection,
                    firstNode.EquipmentDataType == EquipmentDataType.FCV ? firstNode : secondNode,
                    firstNode.EquipmentDataType == EquipmentDataType.FCV ? secondNode : firstNode, _branches);
            }
            //End checking

            if (helper.OneNodeIsEsp)
            {
                // A pair with a non-junction ESP node marks the branch HasEsp. If the other node
                // is an ESP junction, the pair is dropped instead.
                flowPathBranchToReturn.HasEsp = true;
                if (helper.OneNodeIsEspJunction) return null;
            }

            // Depths are the junctions' current MDs, which CreateDistributedPerforationBranch may
            // have moved earlier; FixBranchDirection then sets the direction from the pair.
            flowPathBranchToReturn.SetFromNode(firstNode.Name, firstNode.MD);
            flowPathBranchToReturn.SetToNode(secondNode.Name, secondNode.MD);
            _branchInfo.FixBranchDirection(flowPathBranchToReturn, firstNode, secondNode);
            return flowPathBranchToReturn;

        }

        /// <summary>
        /// Returns the first boundary condition whose boundary node equals the node's parent
        /// perforation (compared with ==). It returns null when the parent is not a Perforation or
        /// when nothing matches.
        /// </summary>
        private BoundaryPair FindCorrespondingBoundaryPair(FlowPathNode k)
        {
            var perforation = k.ParentObject as Perforation;
            return perforation == null
                ? null
                : DataProvider.BoundaryConditions.FirstOrDefault(x => perforation == x.BoundaryNode);
        }

        /// <summary>
        /// Registers a zero-length ToSS branch across the FCV at the sleeve depth, running from the
        /// upstream to the downstream junction name. It is injection when the sleeve is upstream
        /// and production otherwise. It returns one junction at the sleeve's calculated MD:
        /// upstream-named when IsUpstream is true, downstream-named otherwise. It throws if the
        /// sleeve's parent is not a FlowControlValve.
        /// </summary>
        private Junction CreateCompletionCollar(SlidingSleevePathNode nodeToWorkWith)
        {
           
                var fcv = nodeToWorkWith.ParentObject as FlowControlValve;
                if (fcv == null)
                {
                    throw new ArgumentNullException(JetBrains.Annotations.KeepMe.FormatString(Logs.FlowControlValveIsNull));
                }

                var upStreamJunctionName = BranchHelper.FcvJunctionName(_branches, fcv.Name, true);
                var downStreamJunctionName = BranchHelper.FcvJunctionName(_branches, fcv.Name, false);
                var fromUpstream = FlowPathCasingsCreator.IsUpstream(nodeToWorkWith, _flowPath, _branches);
                var flowPathBranch = new ToSSStraightFlowPathBranch(_flowPath, nodeToWorkWith, fromUpstream ? FlowDirectionType.Injection : FlowDirectionType.Production, _branches)
                {
                    BranchName = fcv.Name
                };
                flowPathBranch.SetFromNode(upStreamJunctionName, nodeToWorkWith.MD);
                flowPathBranch.SetToNode(downStreamJunctionName, nodeToWorkWith.MD);
                _branches.Add(flowPathBranch);

                Junction fnb;
                if (!fromUpstream)
                {
                    fnb = new Junction(null, nodeToWorkWith.CalculatedMd(), downStreamJunctionName, nodeToWorkWith.ParentString, _branches)
                    {
                        EquipmentDataType = EquipmentDataType.FCV,
                        OriginalNode = nodeToWorkWith
                    };
                }
                else
                {
                    fnb = new Junction(null, nodeToWorkWith.CalculatedMd(), upStreamJunctionName, nodeToWorkWith.ParentString, _branches)
                    {
                        EquipmentDataType = EquipmentDataType.FCV,
                        OriginalNode = nodeToWorkWith
                    };
                }
                return fnb;
        }

        /// <summary>
        /// Builds the source junction for a perforation and registers a straight branch between it
        /// and the perforation, recording the pair in _distributedCompletionJunctionNodes. It
        /// returns null and logs when no boundary condition matches, and throws if the matched
        /// boundary node is not a Perforation. The junction name falls back to empty when no
        /// completion junction name is produced.
        /// </summary>
        private Junction CreateLoneSandScreenJunction(PerforationFlowPathNode perforationFlowPathNode, FlowDirectionType aDirection)
        {
            var boundaryPair = FindCorrespondingBoundaryPair(perforationFlowPathNode);
            if (boundaryPair == null)
            {
                NuLogger.Error(JetBrains.Annotations.KeepMe.FormatString(Logs.FlowPathNodeCorrespondantPerforationNotFound));
                return null;
            }

            var fnb = new PerforationJunction(null, perforationFlowPathNode.CalculatedMd(),
                BranchHelper.CompletionJunctionName(perforationFlowPathNode.PerforationName) ?? string.Empty, perforationFlowPathNode.ParentString,
                perforationFlowPathNode, _branches)
            {
                // The Flow Path node is now a source
                IsSource = true, FlowDirectionType = boundaryPair.FlowDirectionType
            };

            // What do we do if the Sand Screen is split?
            if (!perforationFlowPathNode.IsSplit)
            {
                // An unsplit perforation below the tail pipe or in a gap has its junction moved to
                // the top of the perforated interval; otherwise the junction stays at the
                // calculated MD.
                if (perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.BelowTailPipe ||
                    perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InGap)
                {
                    fnb.MD = perforationFlowPathNode.TopPerf;
                }
            }

            var perf = boundaryPair.BoundaryNode as Perforation;
            if (perf == null)
            {
                throw new ArgumentNullException(JetBrains.Annotations.KeepMe.FormatString(Logs.BoundaryPairPerforationNodeIsNull));
            }

            // We set the flow direction of this boundary here

            // Now make straight segmant with the source (this forks from it)   
            fnb.FlowDirectionType = boundaryPair.FlowDirectionType;
            var flowPathBranch = new StraightFlowPathBranch(_flowPath, perf, boundaryPair.FlowDirectionType, boundaryPair, perforationFlowPathNode, _branches)
            {
                BranchName = perforationFlowPathNode.PerforationName
            };
            // Both branch ends use the path node's own MD, not the junction MD, which may have
            // been moved to the top perforation.
            flowPathBranch.SetFromNode(fnb.Name, perforationFlowPathNode.MD);
            flowPathBranch.SetToNode(perforationFlowPathNode.PerforationName, perforationFlowPathNode.MD);
            // Pipesim expects source at the i/l, but xml has it at the j/k
            if (boundaryPair.FlowDirectionType == FlowDirectionType.Production)
            {
                flowPathBranch.ReverseNodes();
            }

            // Indexer assignment: an equal key already present is replaced rather than causing an
            // exception.
            _distributedCompletionJunctionNodes[fnb] = flowPathBranch;
            _branches.Add(flowPathBranch);
            return fnb;
        }

        /// <summary>
        /// This is a pipesim requirement, the Esp can't be placed next to the TubingBottom due to a failure in Pipesim
        /// so we need to split those nodes
        /// </summary>
        private Tuple<Junction, Junction> CreateEspExtremeJunctions(EspFlowPathNode espFlowPathNode)
        {
            var casing = espFlowPathNode.ParentString.Borehole.CasingWellString;
            var inner = espFlowPathNode.EquipmentWellString;
            Junction innerJunction = null;
            Junction outerJunction = null;

            var order = new[] { inner, casing };
            if (inner.IsInnerString && _branches.WellTubingInfo.InnerIsShorterThanOuter)
            {
                order = new[] { inner, _branches.WellTubingInfo.OuterTubing };
            }

            foreach (var wellString in order)
            {
                var flowDirection = _isInjection ? FlowDirectionType.Injection : FlowDirectionType.Production;

                var tubingSection = wellString.GetTubingAtDepth(espFlowPathNode.MD, true, false);
                var tubingName = tubingSection == null ? wellString.DisplayName : tubingSection.Name;

                var junctionForEsp = new Junction(null, espFlowPathNode.MD, _branches.GetEspSeparatorLabel(), wellString, _branches)
                {
                    IsValid = true,
                    EquipmentDataType = EquipmentDataType.ESP,
                    IsEsp = true,
                    OriginalNode = espFlowPathNode
                };

                junctionForEsp.FlowDirectionType = flowDirection;
                var flowPathBranch = new InvalidFlowPathBranchForEsp(_flowPath, espFlowPathNode.ParentObject as ESP, flowDirection, wellString, _branches)
                {
                    BranchName = BranchHelper.EspInvalidBranchName + tubingName
                };

                flowPathBranch.SetFromNode(_branches.GetEspSeparatorLabel(), junctionForEsp.MD);
                flowPathBranch.SetToNode(tubingName, junctionForEsp.MD);
                _branches.Add(flowPathBranch);

                if (wellString.TubingSectionsType == TubingSectionsType.Tubing)
                {
                    innerJunction = junctionForEsp;
                }
                else
                {
                    outerJunction = junctionForEsp;
                }
            }

            return new Tuple<Junction, Junction>(innerJunction, outerJunction);
        }

        /// <summary>
        /// Gas lift counterpart of CreateCompletionCollar. It registers a zero-length straight
        /// branch across the valve between its upstream and downstream names and returns one
        /// junction, upstream-named when IsUpstream is true and downstream-named otherwise. It
        /// throws if the valve's parent is not a GasLiftInjection.
        /// </summary>
        private Junction CreateGasLift(GasLiftInjectionValvePathNode gasLifNode)
        {
            var gasLiftInjection = gasLifNode.ParentObject as GasLiftInjection;
            if (gasLiftInjection == null)
            {
                throw new ArgumentNullException(JetBrains.Annotations.KeepMe.FormatString(Logs.GasLiftInjectionIsNull));
            }

            var upStreamJunctionName = BranchHelper.FcvJunctionName(_branches, gasLiftInjection.Name, true);
            var downStreamJunctionName = BranchHelper.FcvJunctionName(_branches, gasLiftInjection.Name, false);
            var fromUpstream = FlowPathCasingsCreator.IsUpstream(gasLifNode, _flowPath, _branches);
            var flowPathBranch = new StraightFlowPathBranchToFlowPathNode(_flowPath, gasLifNode, fromUpstream ? FlowDirectionType.Injection : FlowDirectionType.Production, _branches)
            {
                BranchName = gasLiftInjection.Name
            };
            flowPathBranch.SetFromNode(upStreamJunctionName, gasLifNode.MD);
            flowPathBranch.SetToNode(downStreamJunctionName, gasLifNode.MD);
            _branches.Add(flowPathBranch);

            Junction fnb;
            if (!fromUpstream)
            {
                fnb = new Junction(null, gasLifNode.CalculatedMd(), downStreamJunctionName, gasLifNode.ParentString, _branches)
                {
                    EquipmentDataType = EquipmentDataType.GasLiftInjection,
                    OriginalNode = gasLifNode
                };
            }
            else
            {
                fnb = new Junction(null, gasLifNode.CalculatedMd(), upStreamJunctionName, gasLifNode.ParentString, _branches)
                {
                    EquipmentDataType = EquipmentDataType.GasLiftInjection,
                    OriginalNode = gasLifNode
                };
            }
            return fnb;
        }

        /// <summary>
        /// Lazily picks the flow path nodes whose calculated MD is in range and decides which take
        /// part in the section. ESP and perforation nodes pass unchanged. Non-virtual sleeves pass
        /// unless their virtual status is Drawing; virtual sleeves take part only as tubing-bottom
        /// junctions. Tubing nodes at a tubing bottom become new junctions, and other node types
        /// are dropped. addedNodes keeps one underlying node from producing two junctions within a
        /// single call.
        /// </summary>
        private IEnumerable<FlowPathNode> GetNodes(DoubleRange range)
        {
            var isConcentricString = _flowPath.WellStringTopBottomHelper.IsConcentricString;
            var tubingBottom = _tubingBottomProvider.GetTubingAtBottomDepth(_flowPath, isConcentricString);
            var addedNodes = new List<FlowPathNode>();
            var nodesInRange = _flowPath.Where(node => range.IsWithin(node.CalculatedMd())).ToList();

            foreach (var node in nodesInRange)
            {
                switch (node.FlowPathNodeType)
                {
                    case FlowPathNodeType.Esp:
                        yield return node;
                        break;
                    case FlowPathNodeType.SlidingSleeve when !node.IsVirtualNode:
                        var slidingSleeveNode = node as SlidingSleevePathNode;
                        if (slidingSleeveNode == null || slidingSleeveNode.VirtualStatus == NodeVirtualStatus.Drawing)
                        {
                            break;
                        }
                        yield return node;
                        break;
                    case FlowPathNodeType.Perforation:
                        yield return node;
                        break;
                    case FlowPathNodeType.SlidingSleeve:
                        var virtualSlidingSleeveNode = node as SlidingSleevePathNode;
                        if (virtualSlidingSleeveNode == null || virtualSlidingSleeveNode.VirtualStatus == NodeVirtualStatus.Drawing)
                        {
                            break;
                        }
                        if (virtualSlidingSleeveNode.IsVirtualNode)
                        {
                            if (virtualSlidingSleeveNode.VirtualNodeType != SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom)
                            {
                                break;
                            }

                            var nodeToWorkWith = node;
                            // When the same node type appears exactly twice at this depth, the
                            // later occurrence stands for both, so the reference check below
                            // yields one junction for the pair.
                            if (DuplicatedInBranches(node))
                            {
                                nodeToWorkWith = FindDuplicatedNodeOfBranch(node);
                            }
                            if (addedNodes.Exists(n => ReferenceEquals(n, nodeToWorkWith)))
                            {
                                break;
                            }
                            addedNodes.Add(nodeToWorkWith);

                            var tubingString = nodeToWorkWith.ParentString;
                            var topBottomHelper = _flowPath.WellStringTopBottomHelper;
                            // In dual or concentric wells the junction is named after whichever
                            // tubing ends at this depth, while its parent string remains the
                            // node's own.
                            if (topBottomHelper.IsDualOrConcentric)
                            {
                                if (node.MD.AlmostEqual(topBottomHelper.BottomSecondTubing))
                                {
                                    tubingString = topBottomHelper.SecondTubing;
                                }
                                else if (node.MD.AlmostEqual(topBottomHelper.BottomFirstTubing))
                                {
                                    tubingString = topBottomHelper.FirstTubing;
                                }
                            }

                            var virtualJunctionName = BranchHelper.GetTubingJunctionName(_branches, tubingString);
                            var virtualJunction = new Junction(null, nodeToWorkWith.MD, virtualJunctionName, nodeToWorkWith.ParentString, _branches)
                            {
                                OriginalNode = nodeToWorkWith
                            };
                            yield return virtualJunction;
                            break;
                        }
                        yield return node;
                        break;
                    case FlowPathNodeType.Tubing:
                        var tubingJunctionName = BranchHelper.GetTubingJunctionName(_branches, tubingBottom.Item1);
                        // A tubing node that is not at the main tubing bottom is kept only in dual
                        // or concentric wells, and only at the total length of the other tubing.
                        // That is tubing two when the main bottom string is Tubing type, tubing
                        // one otherwise. The junction is then named after that tubing.
                        if (!node.MD.AlmostEqual(tubingBottom.Item2))
                        {
                            if (!_flowPath.WellStringTopBottomHelper.IsDualOrConcentric)
                            {
                                break;
                            }

                            var otherTubing = tubingBottom.Item1.TubingSectionsType != TubingSectionsType.Tubing
                                ? _flowPath.TubingOneString
                                : _flowPath.TubingTwoString;
                            if (!node.MD.AlmostEqual(otherTubing.CalcTotalLengthTubingOnly()))
                            {
                                break;
                            }
                            tubingJunctionName = BranchHelper.GetTubingJunctionName(_branches, otherTubing);
                        }

                        // A tubing bottom strictly inside an unsplit distributed perforation
                        // interval gets no junction.
                        if (!IsOutsideDistributedPerforations(node as TubingFlowPathNode))
                        {
                            break;
                        }

                        var tubingNode = node;
                        if (DuplicatedInBranches(tubingNode))
                        {
                            tubingNode = FindDuplicatedNodeOfBranch(node);
                        }
                        if (addedNodes.Exists(n => ReferenceEquals(n, tubingNode)))
                        {
                            break;
                        }
                        addedNodes.Add(tubingNode);

                        // OriginalNode is the node found in range, while the parent string comes
                        // from the deduplicated node.
                        var tubingBottomJunction = new Junction(null, node.MD, tubingJunctionName, tubingNode.ParentString, _branches)
                        {
                            OriginalNode = node
                        };
                        yield return tubingBottomJunction;
                        break;
                    case FlowPathNodeType.GasLiftValve:
                        // When every node of the flow path is a gas lift valve, only valves on a
                        // Tubing-type string are kept; otherwise all gas lift valves are kept.
                        if (_flowPath.TrueForAll(fp => fp.FlowPathNodeType == FlowPathNodeType.GasLiftValve))
                        {
                            if (node.ParentString.TubingSectionsType != TubingSectionsType.Tubing)
                            {
                                break;
                            }
                            yield return node;
                            break;
                        }
                        yield return node;
                        break;
                }
            }
        }

        /// <summary>
        /// Classifies a range against the tubing bottom and the first tail pipe's top. A range
        /// containing the tubing bottom is TubingTopToTubingJunction. Without a tail pipe the
        /// result is None. A range ending at or above the tail top is TubingJunctionToTailTop, one
        /// starting at or below it is TailTopToTailBottom, and one straddling it is None. Example:
        /// tubing bottom 3000 and tail top 3050 give TubingJunctionToTailTop for 3010–3050,
        /// TailTopToTailBottom for 3050–3200, and None for 3020–3100.
        /// </summary>
        private BranchLocationType GetBranchLocationType(DoubleRange range)
        {
            var tubingBottom = _tubingBottomProvider.GetTubingAtBottomDepth(_flowPath, false);
            var tubingBottomAtDepth = tubingBottom.Item1;
            var tubingBottomMd = tubingBottom.Item2;

            if (range.IsWithin(tubingBottomMd))
            {
                return BranchLocationType.TubingTopToTubingJunction;
            }

            if (tubingBottomAtDepth.FirstTailPipe == null)
            {
                return BranchLocationType.None;
            }

            var tailTopDepth = tubingBottomAtDepth.FirstTailPipe.TopMeasuredDepth;

            if (DataHelper.AlmostLessThanOrEqualTo(range.End, tailTopDepth))
            {
                return BranchLocationType.TubingJunctionToTailTop;
            }
            else if (DataHelper.AlmostGreaterThanOrEqualTo(range.Start, tailTopDepth))
            {
                return BranchLocationType.TailTopToTailBottom;
            }

            return BranchLocationType.None;
        }

        /// <summary>
        /// True only when exactly two nodes of this type lie at this MD; three or more count as not
        /// duplicated.
        /// </summary>
        private bool DuplicatedInBranches(FlowPathNode nodeOfBranch)
        {
            var node = nodeOfBranch;
            return _flowPath.Count(n => (n.FlowPathNodeType == node.FlowPathNodeType) && n.MD.AlmostEqual(node.MD)) == 2;
        }

        /// <summary>
        /// Returns the last matching node in flow path order. It is called only after
        /// DuplicatedInBranches found two matches.
        /// </summary>
        private FlowPathNode FindDuplicatedNodeOfBranch(FlowPathNode nodeOfBranch)
        {
            var node = nodeOfBranch;
            return _flowPath.Last(n => n.FlowPathNodeType == node.FlowPathNodeType && n.MD.AlmostEqual(node.MD));
        }

        /// <summary>
        /// Returns false when the tubing node lies inside the interval of any unsplit distributed
        /// perforation; split and non-distributed perforations are ignored. Example: a 2000–2100
        /// interval and a tubing node at 2050 give false.
        /// </summary>
        private bool IsOutsideDistributedPerforations(TubingFlowPathNode tubingNode)
        {
            var distributedPerforations = _flowPath.OfType<PerforationFlowPathNode>().Where(n => n.IsDistributedCompletionNode && !n.IsSplit);
            foreach (var perforationNode in distributedPerforations)
            {
                var perforationRange = new DoubleRange(perforationNode.TopPerf, perforationNode.BottomPerf);
                if (perforationRange.IsWithinExcludingStartEnd(tubingNode.MD))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Computes the pair's flags once from the first and second junction, and
        /// CreateBranchBetweenNodes reads them to reject or classify the pair. The "One" flags mean
        /// at least one of the two. OneNodeIsPerforation tests IsSource, and OneNodeIsEsp counts
        /// only ESP-type nodes whose IsEsp is false, which leaves out the junctions made by
        /// CreateEspExtremeJunctions.
        /// </summary>
        private sealed class BranchJunctionFlowPathNodeHelper
        {
            public IEnumerable<Junction> BothNodes { get; }
            public bool OneNodeIsCompletion { get; }
            public bool OneNodeIsJunctionType { get; }
            public bool OneNodeIsFcv { get; }
            public bool BothNodesAreFcv  { get; }
            public bool OneNodeIsGasLiftValve { get; }
            public bool BothNodesAreGasLiftValve { get; }
            public bool OneNodeIsSlidingSleeve { get; }
            public bool OneNodeIsTubingBottom { get; }
            public bool BothNodeAreTubingBottom { get; }
            public bool OneNodeIsTailBottom { get; }
            public bool OneNodeIsTailTop { get; }
            public bool OneNodeIsPerforation { get; }
            public bool OneNodeIsEsp { get; }
            public bool BothNodesAreFlowingJunction { get; }
            public bool BothNodesAreSlidingSleeve { get; }


            public bool OneNodeIsEspJunction { get; }

            public bool OneNodeIsTubingBottomOrTailTopOrTailBottom
            {
                get
                {
                    return OneNodeIsTubingBottom || OneNodeIsTailTop || OneNodeIsTailBottom;
                }
            }

            public BranchJunctionFlowPathNodeHelper(Junction firstNode, Junction secondNode)
            {
                var a = firstNode;
                var b = secondNode ;

                // BothNodes keeps the pair order, so First on it prefers the first node when both
                // qualify.
                BothNodes = new[] { a, b };
                OneNodeIsCompletion = a.EquipmentDataType == EquipmentDataType.Completion || b.EquipmentDataType == EquipmentDataType.Completion;
                OneNodeIsJunctionType = a.EquipmentDataType == EquipmentDataType.Junction || b.EquipmentDataType == EquipmentDataType.Junction;
                OneNodeIsFcv = a.EquipmentDataType == EquipmentDataType.FCV || b.EquipmentDataType == EquipmentDataType.FCV;
                OneNodeIsGasLiftValve = a.EquipmentDataType == EquipmentDataType.GasLiftInjection || b.EquipmentDataType == EquipmentDataType.GasLiftInjection;
                OneNodeIsSlidingSleeve = a.EquipmentDataType == EquipmentDataType.SlidingSleeve || b.EquipmentDataType == EquipmentDataType.SlidingSleeve;
                OneNodeIsTubingBottom = BothNodes.Any(n => n.IsTubingBottomNode);
                OneNodeIsTailBottom = BothNodes.Any(n => n.IsTailBottomNode);
                OneNodeIsTailTop = BothNodes.Any(n => n.IsTailTopNode);
                OneNodeIsPerforation = (a.IsSource || b.IsSource);
                OneNodeIsEsp = (a.EquipmentDataType == EquipmentDataType.ESP && !a.IsEsp || b.EquipmentDataType == EquipmentDataType.ESP && !b.IsEsp);
                OneNodeIsEspJunction = (a.IsEsp || b.IsEsp);

                BothNodesAreGasLiftValve = a.EquipmentDataType == EquipmentDataType.GasLiftInjection && b.EquipmentDataType == EquipmentDataType.GasLiftInjection;
                BothNodesAreFcv = a.EquipmentDataType == EquipmentDataType.FCV && b.EquipmentDataType == EquipmentDataType.FCV;

                BothNodeAreTubingBottom = a.IsTubingBottomNode && b.IsTubingBottomNode;
                BothNodesAreFlowingJunction = a.IsFlowingJunction && b.IsFlowingJunction;
                BothNodesAreSlidingSleeve = a.EquipmentDataType == EquipmentDataType.SlidingSleeve && b.EquipmentDataType == EquipmentDataType.SlidingSleeve;
            }
        }
    }
}
