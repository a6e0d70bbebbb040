/*
 * Builds the pressure-node branch network for a well's flow paths and turns it into keyword writer
 * output for a system performance simulation. The Branches property creates one
 * AdvancedWellBranchCollection on first use, fills it by running CreateBranches over each of its
 * flow paths, and validates it; GetBranchLines, GetBoundaryLines, GetProfileLines and
 * GenerateNetworkSimulationInputLines all read that one cached collection. For each path, nodes
 * are filtered and a tubing-bottom junction is derived. A stream branch is added once per well
 * string, and SystemBranchCreator and PerfBranchCreator then add equipment and perforation
 * branches over computed depth ranges. The ESP, gas lift valve and FCV node lists and the tubing
 * length map are gathered before any path is processed, because the per-path steps read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using WellHead = Velroren.Production.Engineering.Model.StandardDomain.WellHead;
using NamedItem = Velroren.Production.Engineering.Model.StandardDomain.NamedItem;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <summary>
    /// Implements ITubingBottomProvider through GetTubingAtBottomDepth; an instance caches one
    /// branch collection, and the node lists and maps below are filled for that single build.
    /// </summary>
    internal class ProfileCreator : ITubingBottomProvider
    {
        /// <summary>
        /// Maps each tubing string to its tubing-only length; filled by
        /// GetTubingLengthsForWellStrings before paths are processed and read by
        /// GetCurrentTubingLength to place the tubing-bottom junction.
        /// </summary>
        readonly Dictionary<WellString, double> casingSourceLengthMap = new Dictionary<WellString, double>();
        /// <summary>
        /// Non-virtual ESP and gas lift valve nodes from the wellhead flow paths, collected in
        /// CreateBranches; casing legs use them to add junctions for equipment sitting in other
        /// tubings.
        /// </summary>
        List<EspFlowPathNode> allEspNodes = new List<EspFlowPathNode>();
        List<GasLiftInjectionValvePathNode> allGlvNodes = new List<GasLiftInjectionValvePathNode>();

        /// <summary>
        /// Holds only sliding sleeves whose node type is Fcv, so GetFcvNodesFromOtherTubings
        /// iterates valves of that kind only.
        /// </summary>
        List<SlidingSleevePathNode> allSlidingSleeveNodes = new List<SlidingSleevePathNode>();

        /// <summary>
        /// Keeps at most one stream branch per well string: the per-path CreateBranches skips
        /// building one when the key exists, and RemoveUpstreamDualGlvBranch deletes an entry so a
        /// replacement can be built.
        /// </summary>
        readonly Dictionary<WellString, PressureNodeBranchInformation> wellStreamBranches =
            new Dictionary<WellString, PressureNodeBranchInformation>();

        /// <summary>
        /// Assigned before CreateBranches runs, so the nested reads of Branches during construction
        /// return this same partly built collection instead of starting another build.
        /// </summary>
        private AdvancedWellBranchCollection branchesInstance;

        public ProfileCreator(ISysPerformanceDataProvider dataProvider, EngineUIDGenerator generator)
        {
            DataProvider = dataProvider;
            NodeNameGenerator = generator;
        }

        private EngineUIDGenerator NodeNameGenerator { get; }

        /// <summary>
        /// True only after CreateBranches has found at least one non-virtual ESP; before that the
        /// list is empty.
        /// </summary>
        private bool HasEspNodes => allEspNodes.Any();

        private List<EspFlowPathNode> AllEspNodes
        {
            get => allEspNodes;
            set => allEspNodes = value;
        }

        private List<GasLiftInjectionValvePathNode> AllGlvNodes
        {
            get => allGlvNodes;
            set => allGlvNodes = value;
        }

        private List<SlidingSleevePathNode> AllSlidingSleeveNodes
        {
            get => allSlidingSleeveNodes;
            set => allSlidingSleeveNodes = value;
        }

        private WellHead WellHead => DataProvider.WellHead;
        private ISysPerformanceDataProvider DataProvider { get; }
        private IEnumerable<BoundaryPair> BoundaryConditions => DataProvider.BoundaryConditions;
        private StandardDomain.Operation Operation => DataProvider.Operation;

        /// <summary>
        ///     Gets pressure nodes in reservoir, pipe, dp selector, etc.
        /// </summary>
        public AdvancedWellBranchCollection Branches
        {
            get
            {
                // The instance is stored before CreateBranches is called because CreateBranches
                // and its helpers read Branches repeatedly; without the early assignment each read
                // would start a new, recursive build. Validation runs once, after the first
                // complete build.
                if (branchesInstance != null)
                    return branchesInstance;
                branchesInstance = new AdvancedWellBranchCollection(DataProvider, NodeNameGenerator);

                CreateBranches();
                branchesInstance.ValidateBranches();

                return branchesInstance;
            }
        }

        private IEnumerable<Equipment> BranchesListedInWellStrings(WellString ws)
        {
            return DataProvider.BranchNodes(ws);
        }

        private bool IsNetworkSimulation => DataProvider.IsNetworkSimulation;

        public IEnumerable<BranchLineWriter> GetBranchLines(IEnumerable<RateConstraintItem> validConstraints)
        {
            // Lazy iterator: a branch's result-map entry is written only when the caller reaches
            // it, so a partly consumed sequence leaves later branches unregistered. The indexer
            // overwrites an existing entry with the same branch name instead of throwing.
            foreach (var branch in Branches)
            {
                DataProvider.BranchInfoForResultsMap[branch.BranchName] = new NetworkBranchInfoForResults(true);

                var lineWriter = new AdvancedBranchLineWriter(branch.BranchName, branch.FromLabel, branch.ToLabel,
                    branch.CheckValveSettings,
                    false, validConstraints, branch.EquipmentList, branch.WellStringTopBottomHelper.Well);
                yield return lineWriter;
            }
        }

        public string GetBoundaryLines()
        {
            // The first call to any of these members triggers the lazy build, so this returns
            // populated boundary text even when called first.
            var pipeBranches = Branches.GenerateBoundaryLines();
            return pipeBranches;
        }

        public string GetProfileLines(Dictionary<int, KeywordInfo> keywordInfoMap, ref HashSet<Fluid> usedFluidSet)
        {
            var pipeBranches = Branches.GenerateProfileLines(ref usedFluidSet);
            return pipeBranches;
        }

        public void GenerateNetworkSimulationInputLines(Dictionary<int, KeywordInfo> keywordInfoMap,
            out List<BranchLineWriter> branchLines, out string boundaryLines,
            ref HashSet<Fluid> usedFluidSet, out string branchProfileLines,
            IEnumerable<RateConstraintItem> validConstraints)
        {
            // Builds branch writers, boundary text, profile text and keyword entries in one pass
            // over the cached collection. Any exception sets every out value to null and is logged
            // to both loggers instead of propagating, so callers have to check for null.
            branchLines = new List<BranchLineWriter>();
            try
            {
                foreach (var branch in Branches)
                {
                    var advBranchLine = new AdvancedBranchLineWriter(branch.BranchName, branch.FromLabel,
                        branch.ToLabel,
                        branch.CheckValveSettings,
                        false, validConstraints, branch.EquipmentList, branch.WellStringTopBottomHelper.Well);
                    branchLines.Add(advBranchLine);
                    DataProvider.BranchInfoForResultsMap[branch.BranchName] = new NetworkBranchInfoForResults(true);
                }

                boundaryLines = Branches.GenerateBoundaryLines();
                branchProfileLines = Branches.GenerateProfileLines(ref usedFluidSet);
                // Dictionary.Add throws on a key already in the caller's map; that exception lands
                // in the catch below, and entries copied before it remain in keywordInfoMap.
                foreach (var kvp in Branches.KeywordInfoMap)
                {
                    keywordInfoMap.Add(kvp.Key, kvp.Value);
                }
            }
            catch (Exception e)
            {
                boundaryLines = null;
                branchLines = null;
                branchProfileLines = null;
                ContextCoreLogger.Error(e.Message, e, null, LogCategories.Diagnostic);
                NuLogger.Error(e.Message, e);
            }
        }

        private void CreateBranches()
        {
            // The order matters: the equipment lists and the tubing length map must be filled
            // before the per-path loop, because GetNodesForFlowPathBasedOnRootAndItsMandrill and
            // GetCurrentTubingLength read them. BoundaryAndProfileCreator runs last, over the
            // finished branch set. Virtual nodes are dropped here so only real equipment nodes are
            // kept.
            AllEspNodes = WellHead.FlowPaths.SelectMany(f => f.OfType<EspFlowPathNode>()).Where(n => !n.IsVirtualNode)
                .ToList();
            AllGlvNodes = WellHead.FlowPaths.SelectMany(f => f.OfType<GasLiftInjectionValvePathNode>())
                .Where(n => !n.IsVirtualNode).ToList();
            AllSlidingSleeveNodes = WellHead.FlowPaths.SelectMany(f => f.OfType<SlidingSleevePathNode>())
                .Where(n => !n.IsVirtualNode && n.FlowPathNodeType == FlowPathNodeType.Fcv).ToList();
            GetTubingLengthsForWellStrings();
            // Branches here returns the instance the getter has already assigned, so this loop
            // adds to the collection under construction.
            foreach (var flowPath in Branches.FlowPaths) CreateBranches(flowPath, Branches);
            var creator = new BoundaryAndProfileCreator(Branches);
            creator.CreateBranches();
        }

        private void GetTubingLengthsForWellStrings()
        {
            // Only strings of the current tubing configuration that report IsTubingString are
            // measured; if a string appears twice, the indexer keeps the last value.
            var tubingStrings =
                WellHead.DefaultBorehole.TubingWellStringsForCurrentConfiguration.Where(w => w.IsTubingString);
            foreach (var tubingString in tubingStrings) casingSourceLengthMap[tubingString] = tubingString.CalcTotalLengthTubingOnly();
        }

        /// <summary>
        ///     since it is a createor, it is added to a public proerty
        /// </summary>
        /// <param name="flowPath"></param>
        /// <param name="modifyForMultipleTubings">
        ///     since it is concentrig, in the case of non-uniform tubing, we need to be able to modify the ella
        ///     length and perforation since only createor has this functionality
        /// </param>
        /// <returns></returns>
        public (WellString, double) GetTubingAtBottomDepth(FlowPath flowPath, bool modifyForMultipleTubings = false)
        {
            // Without modifyForMultipleTubings the plain lookup is returned; the two branches
            // below replace it only when a tubing node sits exactly at the relevant tubing bottom.
            var finalTuple = GetCurrentTubingLength(flowPath);
            if (!modifyForMultipleTubings)
                return finalTuple;

            //if the flowPath is within a Casing string with non - uniform tubing and is concentric tubing, the node that even
            //reaches current tubing is the node that should be connected to to the casing source node
            if (flowPath.IsDualOrConcentric &&
                flowPath[flowPath.Count - 1].ParentString.TubingSectionsType == TubingSectionsType.SecondTubing)
            {
                //dualstring
                var bottomSecond = flowPath.WellStringTopBottomHelper.BottomSecondTubing;
                // Tests whether some tubing node lies at the second tubing's bottom. Example:
                // BottomSecondTubing 2500 and a tubing node at MD 2500 give (SecondTubing, 2500);
                // with no node at that depth the plain lookup stands.
                var allTubingPipeNodes =
                    flowPath.OfType<TubingFlowPathNode>().OrderBy(n => n.MD);
                var topMostTubingPipeNode = allTubingPipeNodes.FirstOrDefault(n =>
                    DataHelper.AlmostEqual(n.MD, bottomSecond));
                if (topMostTubingPipeNode != null)
                    finalTuple = (flowPath.WellStringTopBottomHelper.SecondTubing, bottomSecond);
            }
            else if (flowPath.WellStringTopBottomHelper.IsConcentricString &&
                     flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter &&
                     flowPath[flowPath.Count - 1].ParentString.IsOuterString)
            {
                //the node connected has to be separated and connect to the innerstring nde

                var bottomInner = flowPath.WellStringTopBottomHelper.BottomInnerTubing;
                // Same test for concentric strings whose inner tubing ends above the outer one and
                // whose path ends on the outer string: a tubing node at the inner tubing bottom
                // moves the connection to the inner tubing at that depth.
                var allTubingPipeNodes =
                    flowPath.OfType<TubingFlowPathNode>().OrderBy(n => n.MD);
                var topMostTubingPipeNode = allTubingPipeNodes.FirstOrDefault(n =>
                    DataHelper.AlmostEqual(n.MD, bottomInner));
                if (topMostTubingPipeNode != null)
                    finalTuple = (flowPath.WellStringTopBottomHelper.InnerTubing, bottomInner);
            }

            return finalTuple;
        }

        /// <summary>
        ///     gets the total length of the tubing mandrill if it is a  casing leg. else, gets hte length of the
        ///     child tubing that the path is  connected to
        /// </summary>
        /// <param name="pathsProps"></param>
        /// <returns></returns>
        private (WellString, double) GetCurrentTubingLength(FlowPath pathsProps)
        {
            // Lookup order: the path's bottom string, then the first tubing-string node in path
            // order, then any measured tubing, then tubing lengths recomputed from the borehole.
            var bottomStringInLeg = pathsProps[pathsProps.Count - 1].ParentString;
            if (casingSourceLengthMap.TryGetValue(bottomStringInLeg, out var length))
                return (bottomStringInLeg, length);
            //this should never happen, but just in case
            if (bottomStringInLeg.IsTubingString)
                throw new ArgumentException(CoreStrings.Last_Node_In_Flow_Path_Should_Be_Either_Source_Or_Tubing);

            // Reached only when the bottom string is not a tubing, for example a casing leg; the
            // connection goes to the first node in path order that lies on a measured tubing
            // string.
            var bottomTubing = pathsProps.Find(n => n.ParentString.IsTubingString);

            if (bottomTubing != null &&
                casingSourceLengthMap.TryGetValue(bottomTubing.ParentString, out var tubingLength))
                return (bottomTubing.ParentString, tubingLength);

            if (casingSourceLengthMap.Any())
            {
                // When the path touches no measured tubing, a concentric path orders by
                // IsInnerString, and because false sorts before true the outer string comes first;
                // other paths take the shortest tubing. Example: lengths 1800 and 2400 give the
                // 1800 string.
                var tubingLengths = pathsProps.IsConcentricString
                    ? casingSourceLengthMap.OrderBy(d => d.Key.IsInnerString)
                    : casingSourceLengthMap.OrderBy(d => d.Value);
                return (tubingLengths.First().Key, tubingLengths.First().Value);
            }

            // Fallback when the map is empty: lengths are computed for the valid tubings of the
            // path's borehole and chosen by the same rule; with no valid tubing, the path's own
            // string at depth 0 is returned.
            var tubings = pathsProps.ParentString.Borehole.WellStrings.Where(w => w.IsValidTubing);
            if (!tubings.Any())
                return (pathsProps.ParentString, 0);
            var lengthMap =
                tubings.ToDictionary(s => s, s => s.CalcTotalLengthTubingOnly());

            //if will wnet with tubing less that default, dont worry
            var firstTubingString = pathsProps.IsConcentricString
                ? lengthMap.OrderBy(kvp => kvp.Key.IsInnerString)
                : lengthMap.OrderBy(kvp => kvp.Value);

            return (firstTubingString.First().Key, firstTubingString.First().Value);
        }

        private void CreateGeneralBranches(FlowPath flowPath, AdvancedWellBranchCollection branches)
        {
            // Builds two stream branches for a path without perforations: one for the last
            // filtered node's string over the path without its first node, and one for the first
            // filtered node's string over the path without its last node.
            var flowPathNodes = flowPath.ValidNodes.Where(ValidateFlowPathNodes).ToList();
            if (!flowPathNodes.Any()) return;

            var streamNode = flowPathNodes[flowPathNodes.Count - 1];
            var pathToConsider = flowPath.Clone();
            pathToConsider.RemoveAt(0);
            CreateStreamBranch(pathToConsider, branches, streamNode, flowPathNodes);

            streamNode = flowPathNodes[0];
            pathToConsider = flowPath.Clone();
            pathToConsider.RemoveAt(pathToConsider.Count - 1);
            CreateStreamBranch(pathToConsider, branches, streamNode, flowPathNodes);

            // At this point streamNode holds the first filtered node, and the gas lift perforation
            // branches connect from it.
            if (WellHead.UseGasliftValve &&
                flowPathNodes.Exists(n => n.FlowPathNodeType == FlowPathNodeType.GasLiftValve))
                CreateGasLiftPerfBranches(flowPath, branches, flowPathNodes, streamNode);
        }

        private void CreateParalelBranches(FlowPath flowPath, AdvancedWellBranchCollection branches)
        {
            // MultipleTubingBranchCreator builds the dual or concentric branches; gas lift
            // branches are added on top only for concentric tubing with gas lift enabled and at
            // least one valve found in CreateBranches.
            var creator = new MultipleTubingBranchCreator(flowPath, branches, DataProvider);
            creator.CreateBranches();
            if (WellHead.IsConcentricTubing() && WellHead.UseGasliftValve && AllGlvNodes.Any())
                CreateGasLiftBranchesForConcentricTubing(flowPath, branches);
        }

        private void CreateGasLiftBranchesForConcentricTubing(FlowPath flowPath, AdvancedWellBranchCollection branches)
        {
            var flowPathNodes = flowPath.ValidNodes.Where(ValidateFlowPathNodes).ToList();
            if (!flowPathNodes.Any()) return;
            // Stream branches are made here only when the path has a gas lift valve; the two
            // stream branches and the perforation branches then follow the same pattern as
            // CreateGeneralBranches.
            if (!flowPathNodes.Exists(n => n.FlowPathNodeType == FlowPathNodeType.GasLiftValve)) return;

            var streamNode = flowPathNodes[flowPathNodes.Count - 1];
            var pathToConsider = flowPath.Clone();
            pathToConsider.RemoveAt(0);
            CreateStreamBranch(pathToConsider, branches, streamNode, flowPathNodes);

            streamNode = flowPathNodes[0];
            pathToConsider = flowPath.Clone();
            pathToConsider.RemoveAt(pathToConsider.Count - 1);
            CreateStreamBranch(pathToConsider, branches, streamNode, flowPathNodes);

            CreateGasLiftPerfBranches(flowPath, branches, flowPathNodes, streamNode);
        }

        private void CreateStreamBranch(FlowPath flowPath, AdvancedWellBranchCollection branches, FlowPathNode streamNode,
            IEnumerable<FlowPathNode> flowPathNodes)
        {
            var flowDirection = streamNode.ParentString.FlowDirectionType;
            // Any direction other than Injection counts as production. The branch is laid out from
            // the stream node to its connection and then reversed for production.
            var isInjection = flowDirection == FlowDirectionType.Injection;
            var isProduction = !isInjection;
            var streamName = StreamNodeName(streamNode.ParentString);
            var branch = new PressureNodeBranchInformation(flowPath, flowDirection,
                GetStreamBoundaryConditionForFlowPath(streamNode), streamName, streamNode.ParentString,
                new JunctionNode(streamNode, branches), Branches);
            // The constructor receives the unadjusted name, while the from label and the branch
            // name use the network-adjusted one.
            streamName = DataProvider.FixNodeNameForNetworkSimulation(streamNode.ParentString, streamName);
            branch.SetFromNode(streamName, streamNode.MD);
            SetStreamBranchToNode(branch, branches, streamNode, flowPathNodes, flowPath);
            if (isProduction)
                branch.ReverseNodes();

            FixBranchNameForNetworkSimulation(branch, streamName);
            branches.Add(branch);
        }

        private void FixBranchNameForNetworkSimulation(PressureNodeBranchInformation branch, string branchName)
        {
            // In a network simulation the branch derives its own name; otherwise it takes the
            // given label, which callers pass as the stream name.
            if (IsNetworkSimulation)
            {
                branch.FixBranchName();
                return;
            }

            branch.BranchName = branchName;
        }

        private void SetStreamBranchToNode(PressureNodeBranchInformation branch, AdvancedWellBranchCollection branches,
            FlowPathNode streamNode, IEnumerable<FlowPathNode> flowPathNodes, FlowPath flowPath)
        {
            // Looks for another filtered node on the stream's string at a different depth. If an
            // existing branch starts at that node's equipment and depth, the new branch joins it;
            // otherwise the branch falls back to the tubing junction at the tubing bottom.
            var otherNode = flowPathNodes.FirstOrDefault(nd =>
                nd.ParentString == streamNode.ParentString && !DataHelper.AlmostEqual(nd.MD, streamNode.MD));
            if (otherNode != null)
            {
                // The first matching branch wins; a branch starts at the node when its first flow
                // path node has the same parent object and MD.
                foreach (var existingBranch in branches)
                {
                    var firstNode = existingBranch.GetFlowPath(branchesInstance).FirstOrDefault();
                    if (firstNode == null || firstNode.ParentObject != otherNode.ParentObject ||
                        !DataHelper.AlmostEqual(firstNode.MD, otherNode.MD))
                        continue;

                    // For a gas lift valve branch in a network simulation, a temporary path node
                    // on the stream's string decides whether the upstream or the downstream valve
                    // junction is used, and the stream connects to that junction.
                    if (existingBranch is GasLiftValveBranchInformation glvBranch && IsNetworkSimulation &&
                        glvBranch.GasLiftValveNode.ParentObject is GasLiftInjection glv)
                    {
                        var glvPathNode =
                            new GasLiftInjectionValvePathNode(glv, streamNode.ParentString, (FlowPathNode) null, false);
                        var isUpstream =
                            PressureNodeBranchDirectionFlowPathNodeTypeIsRelative.IsUpstream(glvPathNode, flowPath,
                                branches);
                        var junctionName = NamingHelper.FcvJunctionName(branches, glv.Name, isUpstream);
                        branch.SetToNode(junctionName, otherNode.MD);
                        return;
                    }

                    // Otherwise the branch connects to the end label of the existing branch that
                    // sits at the node's depth: FromLabel when FromMd matches, else ToLabel.
                    branch.SetToNode(
                        DataHelper.AlmostEqual(existingBranch.FromMd, otherNode.MD)
                            ? existingBranch.FromLabel
                            : existingBranch.ToLabel, otherNode.MD);
                    return;
                }
            }

            // No modifyForMultipleTubings here, so stream branches use the unadjusted tubing
            // bottom.
            var tubingAtBottomDepth = GetTubingAtBottomDepth(flowPath);
            var tubingJunctionName = NamingHelper.GetTubingJunctionName(branches, tubingAtBottomDepth.Item1);
            branch.SetToNode(tubingJunctionName, tubingAtBottomDepth.Item2);
        }

        private static bool IsTubingNodeSameAsCurrentTubingJn(FlowPath flowPath, JunctionNode tubingJunction,
            WellString wellString)
        {
            // True when, among nodes that are not drawing-only and sit at or above the junction
            // depth, a node on the given string lies exactly at the junction depth and the next
            // node in path order is shallower on the same string. Example: a junction at 2500 with
            // nodes at 2500 and 2100 on the string gives true; if the 2100 node is on another
            // string, the result is false.
            var nodesAboveJunction = flowPath.Where(n =>
                n.VirtualStatus != NodeVirtualStatus.Drawing &&
                DataHelper.AlmostLessThanOrEqualTo(n.MD, tubingJunction.MD)).ToList();
            for (var i = 0; i < nodesAboveJunction.Count - 1; i++)
            {
                var node = nodesAboveJunction[i];
                var nextNode = nodesAboveJunction[i + 1];
                if (DataHelper.AlmostEqual(node.MD, tubingJunction.MD) && node.ParentString.Id == wellString.Id &&
                    DataHelper.AlmostLessThan(nextNode.MD, node.MD) && nextNode.ParentString.Id == wellString.Id)
                    return true;
            }

            return false;
        }

        private IEnumerable<JunctionNode> GetGasLiftNodesFromOtherTubings(List<FlowPathNode> nodesToConsider,
            WellString casing)
        {
            // Deferred iterator; it yields no junctions when concentric tubing injects through the
            // outer tubing.
            if (WellHead.IsInjectionThroughOuterTubingInConcentricTubing)
                yield break;

            // Valves already on the path are keyed by Id and skipped, so only valves from other
            // strings are mirrored onto the casing.
            var glvsInPath = new Dictionary<int, GasLiftInjection>();
            var createdNodes = new Dictionary<int, JunctionNode>();
            foreach (var pathNode in nodesToConsider.OfType<GasLiftInjectionValvePathNode>())
            {
                if (pathNode.ParentObject is GasLiftInjection gasLift && gasLift.WellString != null)
                    glvsInPath[gasLift.Id] = gasLift;
            }

            foreach (var glvNode in AllGlvNodes)
            {
                var glv = glvNode.ParentObject as Equipment;
                // createdNodes stops a valve that is reached through several path nodes from
                // producing two junctions.
                if (glv == null || glvsInPath.Values.Any(n => n.Id == glv.Id) || createdNodes.ContainsKey(glv.Id))
                    continue;

                // The upstream/downstream flag comes from whether the valve's own string produces;
                // the junction is reparented onto the casing and marked as coming from another
                // tubing.
                var junctionName = NamingHelper.FcvJunctionName(Branches, glvNode.ParentObject.Name,
                    glv.WellString.FlowDirectionType == FlowDirectionType.Production);
                var junction = new JunctionNode(glvNode, junctionName, Branches)
                {
                    OriginalNode = glvNode,
                    ParentString = casing,
                    IsNodeFromOtherTubing = true
                };
                createdNodes[glv.Id] = junction;
                yield return junction;
            }
        }

        private IEnumerable<JunctionNode> GetFcvNodesFromOtherTubings(FlowPath flowPath,
            List<FlowPathNode> nodesToConsider, WellString casing)
        {
            var fcvsInPath = new Dictionary<int, FlowControlValve>();
            var createdNodes = new Dictionary<int, JunctionNode>();
            foreach (var pathNode in nodesToConsider.OfType<SlidingSleevePathNode>()
                         .Where(n => n.FlowPathNodeType == FlowPathNodeType.Fcv))
            {
                if (pathNode.ParentObject is FlowControlValve valve && valve.WellString != null)
                    fcvsInPath[valve.Id] = valve;
            }

            foreach (var fcvNode in AllSlidingSleeveNodes)
            {
                var fcv = fcvNode.ParentObject as Equipment;
                if (fcv == null || fcvsInPath.Values.Any(n => n.Id == fcv.Id) || createdNodes.ContainsKey(fcv.Id))
                    continue;

                // For each FCV not on the path, the relative-direction helper decides whether the
                // upstream or downstream junction name applies for this path.
                var isUpstream =
                    PressureNodeBranchDirectionFlowPathNodeTypeIsRelative.IsUpstream(fcvNode, flowPath,
                        branchesInstance);
                var helper = flowPath.WellStringTopBottomHelper;
                //an fcv on the outer string below the inner tubing of a producing casing flows the other way
                if (helper.IsConcentricString && helper.InnerIsShorterThanOuter &&
                    fcv.WellString?.IsOuterString == true && branchesInstance.WellHasCasingFlow &&
                    helper.Casing?.FlowDirectionType == FlowDirectionType.Production &&
                    DataHelper.AlmostGreaterThanOrEqualTo(fcvNode.MD, helper.BottomInnerTubing))
                    isUpstream = !isUpstream;

                var junctionName = NamingHelper.FcvJunctionName(Branches, fcvNode.ParentObject.Name, isUpstream);
                var junction = new JunctionNode(fcvNode, junctionName, Branches)
                {
                    OriginalNode = fcvNode,
                    ParentString = casing,
                    IsNodeFromOtherTubing = true
                };
                createdNodes[fcv.Id] = junction;
                yield return junction;
            }
        }

        private IEnumerable<FlowPathNode> GetNodesForFlowPathBasedOnRootAndItsMandrill(
            IEnumerable<FlowPathNode> flowPathNodes, WellString casing, JunctionNode bottomMostJunction,
            FlowPath flowPath)
        {
            // Builds the candidate list for a path: its real nodes, the tubing-bottom junction
            // when one is supplied, mirrored valve junctions for casing legs, and ESP junctions
            // where ESP connections apply.
            var nodesToConsider = flowPathNodes.Where(n => !n.IsVirtualNode).ToList();
            if (bottomMostJunction != null)
                nodesToConsider.Add(bottomMostJunction);

            var addEspJunctions = casing.IsCasingString;
            var isCasingLeg = casing.IsCasingString;
            // ESP junctions are wanted on casing legs, and also on the outer string of a
            // concentric completion whose inner tubing is shorter.
            if (!addEspJunctions && flowPath.IsConcentricString &&
                flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter && casing.IsOuterString)
                addEspJunctions = true;

            if (isCasingLeg)
            {
                // ToList runs each iterator to the end before anything is added, so each one reads
                // nodesToConsider as it stood before its own results were appended.
                var glvJunctions = GetGasLiftNodesFromOtherTubings(nodesToConsider, casing).ToList();
                foreach (var junction in glvJunctions)
                    nodesToConsider.Add(junction);

                var fcvJunctions = GetFcvNodesFromOtherTubings(flowPath, nodesToConsider, casing).ToList();
                foreach (var junction in fcvJunctions)
                    nodesToConsider.Add(junction);
            }

            // Returns early when no ESP junctions are wanted, none exist, or the list is empty;
            // the empty check also keeps the Last call below from throwing.
            if (!addEspJunctions || !HasEspNodes || !nodesToConsider.Any())
                return nodesToConsider;

            // Concentric casing with a shorter inner tubing and every ESP at or above the inner
            // tubing bottom: ESP junctions are added only if the inner tubing has a plug in its
            // first tubing range.
            if (flowPath.WellStringTopBottomHelper.IsConcentricString &&
                flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter && casing.IsCasingString &&
                !AllEspNodes.Any(e =>
                    DataHelper.AlmostGreaterThan(e.MD, flowPath.WellStringTopBottomHelper.BottomInnerTubing)))
            {
                var plugs = flowPath.WellStringTopBottomHelper.InnerTubing
                    .ActiveEquipmentsInRange(flowPath.WellStringTopBottomHelper.FirstTubingRange, true)
                    .OfType<TubingPlug>();
                if (!plugs.Any())
                    return nodesToConsider;
            }

            // Only ESPs no deeper than the deepest candidate get junctions. Example: with the
            // deepest candidate at 2800 and ESPs at 2000 and 3100, one junction is added at 2000,
            // named after the tubing at that depth. An ESP at the depth of the tubing-bottom
            // junction replaces that junction.
            var deepestMd = nodesToConsider.OrderBy(n => n.MD).Last().MD;
            var espNodes = AllEspNodes.Where(n => DataHelper.AlmostLessThanOrEqualTo(n.MD, deepestMd));
            foreach (var espNode in espNodes)
            {
                var currentTubing = casing.GetTubingAtDepth(espNode.MD, true, false);
                if (bottomMostJunction != null && DataHelper.AlmostEqual(espNode.MD, bottomMostJunction.MD))
                    nodesToConsider.Remove(bottomMostJunction);
                nodesToConsider.Add(new JunctionNode(null, espNode.MD, currentTubing.Name, casing, Branches)
                    {IsTubingEspNode = true});
            }

            return nodesToConsider;
        }

        private (bool, double) HasPerfNodeOnInnerTubingBottomSplit(FlowPath flowPath)
        {
            // Reports whether an unsplit distributed perforation straddles the relevant tubing
            // bottom, with its top strictly above and its bottom strictly below, together with
            // that depth. NaN is returned when there is no such perforation or the configuration
            // gives no bottom; otherwise the depth is returned even when the flag is false.
            // Example: perforation 2400 to 2600 with the bottom at 2500 gives (true, 2500).
            var status = (false, double.NaN);
            var helper = flowPath.WellStringTopBottomHelper;
            var notSplitDistributedPerfs = flowPath.OfType<PerforationFlowPathNode>()
                .Where(n => n.IsDistributedCompletionNode && !n.IsSplit).ToList();
            if (notSplitDistributedPerfs.Count == 0)
                return status;

            double bottomTubing;
            // Single string uses the first tubing bottom, dual string the second, and concentric
            // the outer one, except that nothing is reported when the inner tubing is longer.
            switch (helper.Well.TubingConfig)
            {
                case TubingConfigType.SingleString:
                    bottomTubing = helper.BottomFirstTubing;
                    break;
                case TubingConfigType.ConcentricTubing:
                    if (helper.InnerIsLongerThanOuter)
                        return status;
                    bottomTubing = helper.BottomOuterTubing;
                    break;
                case TubingConfigType.DualString:
                    bottomTubing = helper.BottomSecondTubing;
                    break;
                default:
                    return status;
            }

            return (notSplitDistributedPerfs.Any(perfNode =>
                DataHelper.AlmostLessThan(perfNode.TopPerf, bottomTubing) &&
                DataHelper.AlmostGreaterThan(perfNode.BottomPerf, bottomTubing)), bottomTubing);
        }

        private (JunctionNode, bool) GetThisNodeAndBoundaryPairForBranchCreator(
            IEnumerable<FlowPathNode> nodesToConsider, BoundaryPair bp,
            FlowPathNode thisNode, FlowPath flowPath)
        {
            // Picks the shallowest candidate of an accepted type and turns it into the junction
            // the stream branch connects to; the bool reports whether the straddling-perforation
            // rule filtered the candidates.
            nodesToConsider = nodesToConsider.OrderBy(n => n.MD);
            // First throws on an empty sequence, so callers must pass at least one node.
            var nodeProps = nodesToConsider.First().ParentString;
            var acceptableNodeType =
                new List<FlowPathNodeType>
                {
                    FlowPathNodeType.SlidingSleeve, FlowPathNodeType.Junction,FlowPathNodeType.Esp, FlowPathNodeType.Fcv,FlowPathNodeType.GasLiftValve
                };
            bool flowPathsLast = false;
            FlowPathNode firstPrinter;
            // Only second-tubing paths accept perforations as connection points. When a
            // perforation straddles the tubing bottom, junctions at that bottom depth are left out
            // of the candidates.
            if (thisNode.ParentString.TubingSectionsType == TubingSectionsType.SecondTubing)
            {
                acceptableNodeType.Add(FlowPathNodeType.Perforation);
                //if the perf and the last node are in the same place, the node underline should be to extend 
                var casingPathEndsMatchingTubingtAtBottom = HasPerfNodeOnInnerTubingBottomSplit(flowPath);
                List<FlowPathNode> candidateNodes =
                    nodesToConsider.ToList();
                if (casingPathEndsMatchingTubingtAtBottom.Item1)
                {
                    flowPathsLast = true;
                    candidateNodes =
                        nodesToConsider.Where(pathNode =>
                                pathNode.FlowPathNodeType != FlowPathNodeType.Junction ||
                                !DataHelper.AlmostEqual(pathNode.MD,
                                    casingPathEndsMatchingTubingtAtBottom.Item2)).ToList();
                }

                firstPrinter = candidateNodes.FirstOrDefault(n => acceptableNodeType.Contains(n.FlowPathNodeType));
            }
            else
            {
                firstPrinter =
                    nodesToConsider.FirstOrDefault(n => acceptableNodeType.Contains(n.FlowPathNodeType));
            }

            if (firstPrinter == null)
            {
                return (null, flowPathsLast);
            }

            // A pick that is not a sliding sleeve is translated directly; a junction source passes
            // on whether it was mirrored from another tubing.
            if (!(firstPrinter is SlidingSleevePathNode))
            {
                var junction = TranslateNodeTypeForBranchCreator(firstPrinter, nodeProps, bp, thisNode, flowPath);
                if (firstPrinter is JunctionNode firstJunction)
                    junction.IsNodeFromOtherTubing = firstJunction.IsNodeFromOtherTubing;
                return (junction, flowPathsLast);
            }

            // A sliding sleeve can appear on the path more than once through the same parent
            // object. When the first and last of those nodes share type and depth, the one on the
            // bottom node's string is used, otherwise the last; if they differ, the original pick
            // stays.
            var thisNode2 = firstPrinter;
            var parentflowPaths = flowPath
                .Where(n => ReferenceEquals(n.ParentObject, thisNode2.ParentObject)).ToList();
            if (parentflowPaths.Count <= 1)
                return (TranslateNodeTypeForBranchCreator(firstPrinter, nodeProps, bp,
                    thisNode, flowPath), flowPathsLast);

            thisNode2 = parentflowPaths[0];
            var thisNode3 = parentflowPaths[parentflowPaths.Count - 1];
            if (thisNode3.FlowPathNodeType == thisNode2.FlowPathNodeType &&
                DataHelper.AlmostEqual(thisNode3.MD, thisNode2.MD))
                firstPrinter = ReferenceEquals(thisNode2.ParentString, thisNode.ParentString) ? thisNode2 : thisNode3;
            return (TranslateNodeTypeForBranchCreator(firstPrinter, nodeProps, bp, thisNode,
                flowPath), flowPathsLast);
        }

        private void CreateBranches(FlowPath flowPath, AdvancedWellBranchCollection branches)
        {
            // Per-path build: filters nodes, handles stream-only paths, then creates the stream
            // branch, the system branches and the perforation branches, in that order.
            var cloneFlowPath = flowPath.Clone();
            //we delete all non physical segments because we do not creat branches with valves and perfs
            var flowPathNodes = cloneFlowPath.ValidNodes.Where(ValidateFlowPathNodes).ToList();
            if (!flowPathNodes.Any()) return;

            //if the well streams does not have equipments,down the line, there wont be a perf buondary and branches fail to be created andthe profile is left unclosed.
            if (branches.DataProvider.IsNetworkSimulation)
            {
                var branchNodes = branches.DataProvider.BranchNodes(
                    flowPathNodes[flowPathNodes.Count - 1].ParentString);
                if (!branchNodes.Any())
                    return;
            }

            // A path with no flow unit in the short/long range and no perforations gets stream
            // branches only, through the parallel or the general route depending on the tubing
            // layout.
            if (!cloneFlowPath.HasFlowUnitWithinShortLongRange)
            {
                var noPerfs = flowPathNodes.TrueForAll(n =>
                    n.FlowPathNodeType !=
                    FlowPathNodeType.Perforation);
                if (noPerfs)
                {
                    if (WellHead.IsDualString() || WellHead.IsConcentricTubing())
                        CreateParalelBranches(cloneFlowPath, branches);
                    else
                        CreateGeneralBranches(cloneFlowPath, branches);
                    return;
                }
            }

            // Dual or concentric paths get their long/short branch before the stream branch is
            // considered.
            if (cloneFlowPath.IsDualOrConcentric)
            {
                var longShortCreator = new MultipleTubingBranchCreator(cloneFlowPath, branches, DataProvider);
                longShortCreator.CreateLongShortBranch();
            }

            var connectedNodeFlowDirection = cloneFlowPath.ParentString.FlowDirectionType;
            var isInjection = connectedNodeFlowDirection == FlowDirectionType.Injection;
            var isProduction = !isInjection;

            //get last node to create branches for
            var lastNode = flowPathNodes[flowPathNodes.Count - 1];
            // Unlike stream-only paths, this tubing bottom uses the multi-tubing adjustment; the
            // junction is named after the chosen tubing and sits on the last node's string at that
            // depth.
            var tubingAtBottomDepth = GetTubingAtBottomDepth(cloneFlowPath, true);
            var tjn = NamingHelper.GetTubingJunctionName(branches, tubingAtBottomDepth.Item1);
            //create a junction 
            var tubingJunction = new JunctionNode(null, tubingAtBottomDepth.Item2,
                tjn, lastNode.ParentString, Branches)
            {FlowDirectionType = isInjection ? FlowDirectionType.Injection : FlowDirectionType.Production};

            BoundaryPair perfBoundaryPair = null;

            if (!cloneFlowPath.HasFlowUnitWithinShortLongRange)
            {
                // A perforation exists here, because a path with no flow unit in range and no
                // perforation returned above; the last perforation in node order supplies the
                // boundary pair, and without one the path is abandoned after logging.
                var perfNode = flowPathNodes.Last(n => n.FlowPathNodeType == FlowPathNodeType.Perforation);
                perfBoundaryPair = GetBoundaryConditionForPath(perfNode);
                if (perfBoundaryPair == null)
                {
                    NuLogger.Error("No boundary node found found for the path.");
                    return;
                }
            }

            var st = lastNode.ParentString;

            // The tubing junction joins the candidates only when the path continues up the string
            // from it.
            var androidIsConnectedToCurrentTubing =
                IsTubingNodeSameAsCurrentTubingJn(cloneFlowPath, tubingJunction, st);

            var nodesToConsider = GetNodesForFlowPathBasedOnRootAndItsMandrill(flowPathNodes,
                st,
                androidIsConnectedToCurrentTubing ? tubingJunction : null, cloneFlowPath);

            // For a casing leg in concentric tubing with a shorter inner tubing, the path is
            // dropped when it has no tubing node at the outer tubing bottom and no flow path in
            // the collection has a perforation.
            if (st.IsCasingString && cloneFlowPath.WellStringTopBottomHelper.IsConcentricString &&
                cloneFlowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                var perforationNodes = branches.FlowPaths.SelectMany(f => f.OfType<PerforationFlowPathNode>());
                var bottomOuterTubingNodes = cloneFlowPath.OfType<TubingFlowPathNode>().Where(n =>
                    DataHelper.AlmostEqual(n.MD, cloneFlowPath.WellStringTopBottomHelper.BottomOuterTubing));
                if (!bottomOuterTubingNodes.Any() && !perforationNodes.Any())
                    return;
            }

            var thisNodeAndBoundaryPair = GetThisNodeAndBoundaryPairForBranchCreator(nodesToConsider, perfBoundaryPair,
                lastNode, cloneFlowPath);
            var thisNode = thisNodeAndBoundaryPair.Item1;
            if (thisNode == null)
                return;

            // May delete this string's earlier stream branch, so that the block below builds it
            // again against thisNode.
            RemoveUpstreamDualGlvBranch(branches, st, thisNode);
            // Each well string gets one stream branch; later paths for the same string skip this
            // block.
            if (!wellStreamBranches.ContainsKey(st))
            {
                var streamString = lastNode.ParentString;
                var label = StreamNodeName(streamString);
                // An ESP connection on a tubing string gets the ESP-specific branch type;
                // otherwise HasEspConnection records whether the connection is a tubing ESP
                // junction.
                var isTubingEsp = thisNode.EquipmentDataType == EquipmentDataType.ESP &&
                                  lastNode.ParentString.IsTubingString;
                PressureNodeBranchInformation streamBranch;
                if (!isTubingEsp)
                {
                    streamBranch = new PressureNodeBranchInformation(cloneFlowPath, connectedNodeFlowDirection,
                        GetStreamBoundaryConditionForFlowPath(lastNode), label, lastNode.ParentString, thisNode,
                        Branches);
                    streamBranch.HasEspConnection = thisNode.IsTubingEspNode;
                }
                else
                {
                    streamBranch = new EspPressureNodeBranchInformation(cloneFlowPath, connectedNodeFlowDirection,
                        GetStreamBoundaryConditionForFlowPath(lastNode), label, lastNode.ParentString, thisNode,
                        Branches);
                }

                streamBranch.BottomNode = thisNode;
                label = DataProvider.FixNodeNameForNetworkSimulation(streamString, label);
                streamBranch.SetFromNode(label, lastNode.MD);
                // On a second tubing, a bottom-node connection is swapped for the secondary bottom
                // junction, and toMd then follows the new node's depth.
                if (cloneFlowPath.IsDualOrConcentric && thisNode.IsBottomNode &&
                    lastNode.ParentString.TubingSectionsType == TubingSectionsType.SecondTubing)
                    thisNode = NamingHelper.CreateSecondaryBottomJunctionNode(branches, lastNode.ParentString);

                var toMd = thisNode.MD;
                // For a distributed perforation source, the end depth depends on the string layout
                // and the perforation boundary's direction: single strings use BottomPerf for
                // injection and TopPerf for production, other layouts the reverse. Example: a
                // perforation from 2400 to 2600 in an injecting single string gives toMd 2600, and
                // the junction is moved to that depth.
                if (thisNode.IsSource && thisNode.OriginalNode is PerforationFlowPathNode perfPathNode &&
                    perfPathNode.IsDistributedCompletionNode)
                {
                    var perfBoundary = branchesInstance.GetPerforationBoundaryCondition(perfPathNode);
                    if (cloneFlowPath.WellStringTopBottomHelper.IsSingleString)
                        toMd = perfBoundary.FlowDirectionType == FlowDirectionType.Injection
                            ? perfPathNode.BottomPerf
                            : perfPathNode.TopPerf;
                    else
                        toMd = perfBoundary.FlowDirectionType == FlowDirectionType.Injection
                            ? perfPathNode.TopPerf
                            : perfPathNode.BottomPerf;
                    thisNode.MD = toMd;
                    streamBranch.SetConnectedFlowingJunctionNode(thisNode);
                }

                streamBranch.SetToNode(thisNode.Name, toMd);
                // Source connections are typed tubing top to perforation and tubing bottom nodes
                // tubing top to tubing bottom; other connections keep the branch's default type.
                if (thisNode.IsSource)
                    streamBranch.SystemBranchType = SystemBranchType.TubingTopToPerf;
                else if (thisNode.IsTubingBottomNode)
                    streamBranch.SystemBranchType = SystemBranchType.TubingTopToTubingBottom;

                FixBranchNameForNetworkSimulation(streamBranch, streamBranch.FromLabel);
                // Production branches are reversed, and both the branch and its junction are
                // marked as producing.
                if (isProduction)
                {
                    streamBranch.ReverseNodes();
                    streamBranch.FlowDirection = FlowDirectionType.Production;
                    thisNode.FlowDirectionType = FlowDirectionType.Production;
                }

                // The perforation flow direction comes from its boundary pair, unless the
                // perforation is split toward the casing top; in that case the casing string's
                // direction is used.
                if (thisNode.IsSource && perfBoundaryPair != null)
                {
                    streamBranch.ConnectedPerforationFlowDirection = perfBoundaryPair.FlowDirectionType;
                    if (SplitPerforationHelper.IsSplitPerforationToCasingTop(cloneFlowPath,
                            thisNode.OriginalNode as PerforationFlowPathNode))
                        streamBranch.ConnectedPerforationFlowDirection = cloneFlowPath.CasingString.FlowDirectionType;
                }

                branches.Add(streamBranch);
                wellStreamBranches.Add(st, streamBranch);
            }

            //for branch connections not taking into konsideration tubing
            flowPathNodes = flowPathNodes.Where(n => n.FlowPathNodeType != FlowPathNodeType.Tubing).ToList();
            // IsValid mirrors whether the path continues up the string from the tubing junction.
            tubingJunction.IsValid = androidIsConnectedToCurrentTubing;
            //need a pointer of where to stop the profile
            var longestNode = ModifyLongestNode(cloneFlowPath, tubingJunction, androidIsConnectedToCurrentTubing);

            var branchCreator = new SystemBranchCreator(cloneFlowPath,
                branchesInstance,
                DataProvider, longestNode, this);
            // The result is negated into splitBranchesWereCreated, which decides whether
            // GetRangesToConsiderBasedOnNetwork adds a second range below the tubing connection.
            var splitBranchesWereCreated = !branchCreator.CreateBranches();
            //filter nodes to be within the range of the singlr string and perfs on the split casing which wont be copied over
            var rangesToConsider =
                GetRangesToConsiderBasedOnNetwork(cloneFlowPath, flowPathNodes, thisNode, tubingJunction,
                    splitBranchesWereCreated, androidIsConnectedToCurrentTubing);

            // Perforation branches come last and are limited to the depth ranges computed above.
            var perfBranchCreator = new PerfBranchCreator(branches, cloneFlowPath, rangesToConsider, isInjection,
                DataProvider, this);
            perfBranchCreator.CreateBranches();
        }

        private void RemoveUpstreamDualGlvBranch(AdvancedWellBranchCollection branches, WellString wellString,
            JunctionNode thisNode)
        {
            // Removes this string's stream branch only when all of these hold: a valid dual gas
            // lift system, an existing branch for a second-tubing string, an upstream-named gas
            // lift junction as the new connection, a gas lift node at the existing branch's other
            // end, and that branch reaching deeper than the new junction. Example: an existing
            // branch spanning 0 to 2200 is removed for a new junction at 1800, but stays for one
            // at 2200.
            if (!branchesInstance.DualStringGlvInfo.IsValidDualGlvSystem || !wellStreamBranches.ContainsKey(wellString) ||
                wellString.TubingSectionsType != TubingSectionsType.SecondTubing)
                return;
            if (!NamingHelper.IsUpstreamName(thisNode.Name))
                return;
            if (thisNode.EquipmentDataType != EquipmentDataType.GasLiftInjection)
                return;
            if (!wellStreamBranches.TryGetValue(wellString, out var currentBranch))
                return;
            if (currentBranch.OtherNode == null ||
                currentBranch.OtherNode.EquipmentDataType != EquipmentDataType.GasLiftInjection)
                return;

            var deepestMd = Math.Max(currentBranch.FromMd, currentBranch.ToMd);
            if (!DataHelper.AlmostGreaterThan(deepestMd, thisNode.MD))
                return;

            // The branch is looked up by name in the collection; if it is not found, the map entry
            // stays as well.
            var existingBranch = branches.FirstOrDefault(b => b.BranchName.Equals(currentBranch.BranchName));
            if (existingBranch == null)
                return;

            wellStreamBranches.Remove(wellString);
            branchesInstance.Remove(existingBranch);
        }

        private static string StreamNodeName(WellString wellString)
        {
            // Production strings get the outlet suffix and every other direction the inlet suffix,
            // appended after the stream name and a space.
            var direction = wellString.FlowDirectionType == FlowDirectionType.Production
                ? CoreStrings.Stream_Outlet
                : CoreStrings.Stream_Inlet;
            var name = wellString.StreamNameForKeywordWriter + CoreStrings._Space_ + direction;
            return name;
        }

        private IEnumerable<DoubleRange> GetRangesToConsiderBasedOnNetwork(FlowPath cloneFlowPath,
            IEnumerable<FlowPathNode> flowpathNodes, JunctionNode thisNode, JunctionNode thisNode2,
            bool splitBranchesWereCreated, bool androidIsConnectedToCurrentTubing)
        {
            // Returns the depth ranges in which perforation branches are created. The first runs
            // from the connection node, or a shallower perforation, to the possibly extended far
            // end; when split branches exist, a second runs down to the deepest perforation at or
            // below the connection. The list is empty when the path has no parent string.
            var lowestNodeToConnectToTubing = thisNode;
            var rangesToConsider = new List<DoubleRange>();
            if (cloneFlowPath.ParentString == null) return rangesToConsider;
            var activeString = cloneFlowPath[cloneFlowPath.Count - 1].ParentString;

            // For a flow unit in the short/long range, both ends become junctions named after the
            // shorter tubing's stream: one at thisNode's depth and one at the depth of the path's
            // first node.
            if (cloneFlowPath.HasFlowUnitWithinShortLongRange)
            {
                //one long one short, add one node that corresponds to the valid flowpath
                var flowPathString = StreamNodeName(cloneFlowPath.WellStringTopBottomHelper.ShorterTubing);
                lowestNodeToConnectToTubing = new JunctionNode(null, lowestNodeToConnectToTubing.MD, flowPathString,
                    activeString, Branches);
                var firstNodeMd = cloneFlowPath[0].MD;
                thisNode2 = new JunctionNode(null, firstNodeMd, flowPathString,
                    activeString, Branches);
            }
            else
            {
                // For a flow node on the outer string of concentric tubing with a shorter inner
                // tubing, the far end moves to the outer tubing bottom; a lower end identical in
                // depth and name to the far end is renamed to the outer stream.
                var isConcentricAndFlowNodeIsInOuterString = cloneFlowPath.WellStringTopBottomHelper.IsConcentricString &&
                                                             cloneFlowPath.WellStringTopBottomHelper
                                                                 .InnerIsShorterThanOuter && activeString.IsOuterString;
                if (isConcentricAndFlowNodeIsInOuterString)
                {
                    var outerFlowPathString = StreamNodeName(activeString);

                    if (DataHelper.AlmostEqual(lowestNodeToConnectToTubing.MD, thisNode2.MD) &&
                        lowestNodeToConnectToTubing.Name.Equals(thisNode2.Name))
                        lowestNodeToConnectToTubing = new JunctionNode(null, lowestNodeToConnectToTubing.MD,
                            outerFlowPathString, activeString, Branches);

                    thisNode2 = new JunctionNode(null,
                        cloneFlowPath.WellStringTopBottomHelper.BottomOuterTubing,
                        outerFlowPathString, activeString, Branches);
                }
            }

            var flNodeThisDepth = lowestNodeToConnectToTubing;
            var flNodeThisDepth2 = ModifyLongestNode(cloneFlowPath, thisNode2, androidIsConnectedToCurrentTubing);

            // Perforations above the connection pull the range start up to the shallowest one's
            // calculated depth. Example: a connection at 2000 with perforations at 1500 and 2300
            // starts the range at 1500.
            var perfNodes = flowpathNodes.OrderBy(n => n.CalculatedMd()).Where(n =>
                n.FlowPathNodeType == FlowPathNodeType.Perforation &&
                DataHelper.AlmostLessThan(n.CalculatedMd(), lowestNodeToConnectToTubing.MD));
            if (perfNodes.Any())
                flNodeThisDepth = new JunctionNode(perfNodes.First(), Branches) {MD = perfNodes.First().CalculatedMd()};
            rangesToConsider.Add(new DoubleRange(flNodeThisDepth.MD,
                flNodeThisDepth2.MD));
            if (!splitBranchesWereCreated) return rangesToConsider;

            // The second range starts at thisNode2's depth rather than at the extended end, and
            // runs to the deepest perforation at or below the connection.
            var perfNodesBelowTubingNode = flowpathNodes.Where(n => n.FlowPathNodeType == FlowPathNodeType.Perforation &&
                                                                    DataHelper.AlmostGreaterThanOrEqualTo(
                                                                        n.CalculatedMd(), lowestNodeToConnectToTubing.MD));

            if (!perfNodesBelowTubingNode.Any()) return rangesToConsider;
            rangesToConsider.Add(new DoubleRange(thisNode2.MD,
                perfNodesBelowTubingNode.OrderBy(p => p.MD).Last().MD));
            return rangesToConsider;
        }

        private JunctionNode ModifyLongestNode(FlowPath nodeProps, JunctionNode flNodeThisDepth,
            bool androidIsConnectedToCurrentTubing)
        {
            // Extends the far end to the first perforation in path order when that perforation
            // lies below the given junction, unless it is at or below the top of the first tail
            // pipe of the borehole's tubing string. Example: with the junction at 2500 and a
            // perforation at 2700, the junction stays when the tail pipe top is 2600, and moves to
            // the perforation's calculated depth when the top is 2800 or there is no tail pipe.
            var flNodeThisDepth2 = flNodeThisDepth;
            var bottomThisSring = nodeProps.Find(n => n.FlowPathNodeType == FlowPathNodeType.Perforation);
            if (bottomThisSring == null || !DataHelper.AlmostGreaterThan(bottomThisSring.MD, flNodeThisDepth.MD))
                return flNodeThisDepth2;

            //well the len of the longest tubing
            var curwellString = bottomThisSring.ParentString.Borehole.TubingWellString;
            var bottomTailPipe = curwellString.FirstTailPipe;
            if (bottomTailPipe == null)
                return new JunctionNode(bottomThisSring, Branches) {MD = bottomThisSring.CalculatedMd()};
            if (DataHelper.AlmostGreaterThanOrEqualTo(bottomThisSring.MD, bottomTailPipe.TopMeasuredDepth)) return flNodeThisDepth2;

            return new JunctionNode(bottomThisSring, Branches) {MD = bottomThisSring.CalculatedMd()};
        }

        private BoundaryPair GetBoundaryConditionForPath(FlowPathNode pathNode)
        {
            // Returns null for a parent that is not a perforation; otherwise returns the first
            // boundary pair whose boundary node is that perforation, or null when none matches.
            NamedItem obj = pathNode.ParentObject;
            if (!(obj is Perforation perf)) return null;

            var bp = BoundaryConditions.FirstOrDefault(b => b.BoundaryNode == perf);
            return bp;
        }

        private BoundaryPair GetStreamBoundaryConditionForFlowPath(FlowPathNode pathNode)
        {
            // Finds the well-stream boundary whose source resolves to the node's well string;
            // returns null when the node has no string or no boundary matches.
            var well = pathNode.ParentString;
            if (well == null) return null;
            var boundaryWithWellStreams = BoundaryConditions.Where(b => b.IsWellStreamNode);
            foreach (var boundary in boundaryWithWellStreams)
            {
                var ws = WellHead.DefaultBorehole.GetWellStringFromSource(boundary.WellStreamNode);
                if (ws == well) return boundary;
            }

            return null;
        }

        private bool ValidateFlowPathNodes(FlowPathNode pathNode)
        {
            // Perforations count only when they carry a boundary condition; of the other node
            // types, only tubing, sliding sleeve, FCV, gas lift valve and ESP pass, so junctions
            // and any other types are filtered out.
            if (pathNode.FlowPathNodeType == FlowPathNodeType.Perforation)
            {
                var boundary = GetBoundaryConditionForPath(pathNode);
                return boundary != null;
            }

            return pathNode.FlowPathNodeType == FlowPathNodeType.Tubing ||
                   pathNode.FlowPathNodeType == FlowPathNodeType.SlidingSleeve ||
                   pathNode.FlowPathNodeType == FlowPathNodeType.Fcv ||
                   pathNode.FlowPathNodeType == FlowPathNodeType.GasLiftValve ||
                   pathNode.FlowPathNodeType == FlowPathNodeType.Esp;
        }

        private void CreateGasLiftPerfBranches(FlowPath currentFlowPath,
            AdvancedWellBranchCollection ella, List<FlowPathNode> flowPathNodes, FlowPathNode streamNode)
        {
            // Trims both ends of the path, finds the shallowest and deepest connectable nodes on
            // the stream node's string, and creates perforation branches between them; if either
            // end is missing, nothing is created. The ranges are computed with neither split
            // branches nor a tubing connection.
            var connectedNodeFlowDirection = streamNode.ParentString.FlowDirectionType;
            var isInjection = connectedNodeFlowDirection == FlowDirectionType.Injection;
            var flowPathsToConsider = currentFlowPath.Clone();
            flowPathsToConsider.RemoveAt(flowPathsToConsider.Count - 1);
            flowPathsToConsider.RemoveAt(0);
            var st = GetCorrectNodeToConnectToTubingFromLastNodeInNonMandrills(flowPathNodes,
                streamNode, flowPathsToConsider);
            if (st.Item1 == null || st.Item2 == null) return;

            var at = GetRangesToConsiderBasedOnNetwork(currentFlowPath, flowPathNodes, st.Item1,
                st.Item2,
                false, false);

            var perf = new PerfBranchCreator(ella, flowPathsToConsider, at,
                isInjection, DataProvider, this);
            perf.CreateBranches();
        }

        private Tuple<JunctionNode, JunctionNode> GetCorrectNodeToConnectToTubingFromLastNodeInNonMandrills(
            IEnumerable<FlowPathNode> flowpathNodes,
            FlowPathNode thisNode, FlowPath flowPath)
        {
            var nodeProps = thisNode;

            // Ordered by MD and restricted to the stream node's string; the callers in this class
            // pass the stream node inside this list, so First has a node to return.
            flowpathNodes = flowpathNodes.OrderBy(n => n.MD)
                .Where(nd => nd.ParentString == nodeProps.ParentString);
            var casing = flowpathNodes.First().ParentString;

            var acceptableNodeType =
                new List<FlowPathNodeType>
                {
                    FlowPathNodeType.SlidingSleeve, FlowPathNodeType.Junction,FlowPathNodeType.Esp, FlowPathNodeType.Fcv,FlowPathNodeType.GasLiftValve
                };

            var firstnode = flowpathNodes.FirstOrDefault(n => acceptableNodeType.Contains(n.FlowPathNodeType));
            var lastnode = flowpathNodes.LastOrDefault(n => acceptableNodeType.Contains(n.FlowPathNodeType));
            // Perforation is not in the accepted types, so the null boundary pair passed here
            // never reaches the perforation case.
            var firstTubingNode = firstnode == null
                ? null
                : TranslateNodeTypeForBranchCreator(firstnode, casing, null, nodeProps, flowPath);
            var lastTubingNode = lastnode == null
                ? null
                : TranslateNodeTypeForBranchCreator(lastnode, casing, null, nodeProps, flowPath);
            return new Tuple<JunctionNode, JunctionNode>(firstTubingNode, lastTubingNode);
        }

        private JunctionNode TranslateNodeTypeForBranchCreator(FlowPathNode node,
            WellString parentStringOfFlowPath,
            BoundaryPair bp, FlowPathNode connectedNode, FlowPath flowPath)
        {
            // Converts a candidate into the JunctionNode a branch connects to, with naming by node
            // type; unsupported types throw NotSupportedException.
            switch (node.FlowPathNodeType)
            {
                case FlowPathNodeType.SlidingSleeve:
                    return new JunctionNode(node, Branches) {OriginalNode = node};
                case FlowPathNodeType.Fcv:
                    // FCV junctions are named upstream or downstream according to the node's
                    // position relative to the path.
                    var flowPathBranchNodeType = PressureNodeBranchDirectionFlowPathNodeTypeIsRelative.IsUpstream(node as SlidingSleevePathNode, flowPath, branchesInstance);
                    var junctionNameGlv = NamingHelper.FcvJunctionName(Branches, node.ParentObject.Name, flowPathBranchNodeType);
                    return new JunctionNode(node, junctionNameGlv, Branches)
                        {OriginalNode = node};
                case FlowPathNodeType.GasLiftValve:
                    // Gas lift junctions take their upstream/downstream flag from whether the
                    // connected node's string injects.
                    var junctionName = NamingHelper.FcvJunctionName(Branches, node.ParentObject.Name, connectedNode.ParentString.FlowDirectionType == FlowDirectionType.Injection);
                    return new JunctionNode(node, junctionName, Branches)
                        {OriginalNode = node};
                case FlowPathNodeType.Esp:
                    // ESP nodes become junctions named after the tubing at the ESP's depth on the
                    // given string and are typed as ESP.
                    var currentTubing = parentStringOfFlowPath.GetTubingAtDepth(node.MD, true, false);
                    var espJunction =
                        new JunctionNode(null, node.MD, currentTubing.Name, parentStringOfFlowPath, Branches)
                            {OriginalNode = node};
                    espJunction.EquipmentDataType = EquipmentDataType.ESP;
                    return espJunction;
                case FlowPathNodeType.Perforation:
                    if (!(node is PerforationFlowPathNode perfprop))
                        throw new ArgumentException(CoreStrings.ProfileCreator_CreatePerf_Error);

                    // Perforations become source junctions at their calculated depth with the
                    // boundary pair's direction, so bp must be non-null in this case; a null
                    // completion name gives an empty name.
                    var strm = new JunctionNode(null, perfprop.CalculatedMd(),
                        NamingHelper.CompletionJunctionName(perfprop.PerforationName) ?? "",
                        node.ParentString, Branches)
                    {
                        IsSource =
                            true, FlowDirectionType = bp.FlowDirectionType, OriginalNode = node
                    };

                    return strm;
                case FlowPathNodeType.Junction:
                    // Junctions are copied with name, depth and tubing-ESP flag only;
                    // IsNodeFromOtherTubing is copied by
                    // GetThisNodeAndBoundaryPairForBranchCreator where it is needed.
                    if (node is JunctionNode junctionNode)
                        return new JunctionNode(null, node.MD, junctionNode.Name,
                            node.ParentString, Branches) {IsTubingEspNode = junctionNode.IsTubingEspNode};
                    throw new ArgumentException(CoreStrings.ProfileCreator_TranslateNodeTypeForBranchCreator_Junction);
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
