/*
 * Builds the flow paths of a borehole: equipment on the casing and on a tubing string is turned
 * into two sorted node lists, and a depth-first walk from the first node of one list follows the
 * neighbours each node finds until it reaches flow-source nodes, recording each chain as a
 * FlowPath. GenerateLists(Borehole) drives everything and must run before FlowPaths is read; it
 * resets the shared lists, picks single, concentric or dual handling, and logs any exception
 * instead of rethrowing it. Dual and concentric wells repeat node generation per tubing string,
 * then mark circulation paths, may append a synthetic path down one tubing and up the other, and
 * for concentric injection add gas-lift paths between the two tubings. Dual strings can run a
 * second pass with flagged gas lift valves left out. Static helpers look up neighbouring nodes in
 * the two lists and pick the longest paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes
{
    /// <summary>
    /// All generation state lives in instance fields, so a second GenerateLists call on the same
    /// instance replaces the paths of the first one.
    /// </summary>
    public class FlowPathBuilder
    {
        /// <summary>
        /// Annulus-side nodes of the tubing string being processed; neighbours are taken by list
        /// index, so the list must be sorted before any traversal.
        /// </summary>
        private List<FlowPathNode> casingPath = new List<FlowPathNode>();
        /// <summary>
        /// Tubing-side nodes of the string being processed; besides nodes of that tubing it can
        /// hold nodes of the outer concentric tubing and virtual nodes.
        /// </summary>
        private List<FlowPathNode> tubingPath = new List<FlowPathNode>();
        /// <summary>
        /// Visited set for one traversal, keyed by the nodes passed into TraverseNode;
        /// GenerateFlowPaths replaces it before each start node.
        /// </summary>
        private Dictionary<FlowPathNode, bool> mathGenerated = new Dictionary<FlowPathNode, bool>();
        /// <summary>
        /// Chain of cloned nodes from the start node down to the node being visited; Stack
        /// enumerates from the most recent push, so a path built from it runs from the source back
        /// toward the start.
        /// </summary>
        private Stack<FlowPathNode> stackMathGenerated;
        /// <summary>
        /// Paths found so far; AddFlowPath removes an existing path that a new one covers, and the
        /// dual and concentric loops keep adding to it across tubing strings.
        /// </summary>
        private List<FlowPath> path = new List<FlowPath>();
        /// <summary>
        /// Ids of gas lift valves kept out of flow; filled by FindGetGlIdsOnOneSide and checked by
        /// getValidGasLiftValveForFlowAllocation when casing-side nodes are built.
        /// </summary>
        private readonly HashSet<int> _gaslifftValveWithErrorSet = new HashSet<int>();

        /// <summary>
        /// Taken from the wellhead on each GenerateLists(Borehole); gates ESP gas separators, gas
        /// lift valves and distributed-perforation splitting.
        /// </summary>
        private bool _isAdvancedWell;
        /// <summary>
        /// When true, gas lift valves count as flow units next to sliding sleeves and flow control
        /// valves in the packer, perforation and plug checks.
        /// </summary>
        private bool _considerGasliftValvesInWellboreFlow = false;
        /// <summary>
        /// Set only by FlowPathBuilderIgnoreInactive; when true, activity flags, open states and
        /// IsActive checks are bypassed, so inactive equipment is treated as in service.
        /// </summary>
        private bool _isInactiveIgnoreMode;
        /// <summary>
        /// Rebuilt for each borehole; supplies tubing roles, tubing tops and bottoms, the
        /// short-long range and the tail pipe range used throughout.
        /// </summary>
        private WellStringTopBottomHelper wellStringTopBottomHelper;
        /// <summary>
        /// Perforation nodes keyed by perforation name, or by node name plus "_Distributed"; a
        /// later node with the same key replaces the earlier one, and the dictionary is reset only
        /// per borehole.
        /// </summary>
        private Dictionary<string, PerforationFlowPathNode> perforationFlowPathNodes;
        /// <summary>
        /// True when the casing top node acts as a flow source (an annulus loop); set per tubing
        /// string before its nodes are built, and it also selects EmptyCasingTubingFlow as the path
        /// type.
        /// </summary>
        private bool createCasingFlowAtTopOfString;
        /// <summary>
        /// Result of IsTailPipeFlowPossible from the last GenerateNodes that checked it; copied
        /// onto paths in GenerateListsForSinglestring.
        /// </summary>
        private bool canTailPipeFlow;

        /// <summary>
        /// First well string of Tubing type, or the casing string when there is none; every tail
        /// pipe query reads this string, whichever tubing is being processed.
        /// </summary>
        private WellString TubingString { get; set; }

        /// <summary>
        /// A null valve passes. An inner-string valve fails when gas is injected through the outer
        /// tubing of a concentric completion and valves take part in wellbore flow. Any other valve
        /// passes unless its Id was flagged in the error set.
        /// </summary>
        private bool getValidGasLiftValveForFlowAllocation(GasLiftInjection gasLiftValve)
        {
            if (gasLiftValve == null)
                return true;

            if (this.wellStringTopBottomHelper.Well.IsInjectionThroughOuterTubingInConcentricTubing
                && _considerGasliftValvesInWellboreFlow
                && gasLiftValve.WellString.IsInnerString)
                return false;

            return !_gaslifftValveWithErrorSet.Contains(gasLiftValve.Id);
        }

        /// <summary>
        ///     Gets the flow paths
        /// </summary>
        public IEnumerable<FlowPath> FlowPaths
        {
            // Exposes the internal list without copying; because InitNodes assigns a new list, a
            // reference taken before the next GenerateLists keeps the old paths.
            get { return path; }
        }

        /// <summary>
        /// FlowPathBuilderIgnoreInactive
        /// </summary>
        /// <returns></returns>
        public static FlowPathBuilder FlowPathBuilderIgnoreInactive()
        {
            // The object initializer can set the private field because the factory is a member of
            // the class; no split-depth function is set on this instance.
            return new FlowPathBuilder
            {
                _isInactiveIgnoreMode = true,
            };
        }

        /// <summary>
        /// Optional split-depth function handed to SetFlowPathPerforationHelper; it stays null
        /// unless the builder comes from FlowPathBuilderWithCalcSplitMethod.
        /// </summary>
        private Func<Perforation, System.Double?> _calcSplitPointDepth;

        /// <summary>
        /// FlowPathBuilderWithCalcSplitMethod
        /// </summary>
        /// <param name="firstTubingFlowRate">First tubing flow rate</param>
        /// <param name="secondTubingFlowRate">Second tubing flow rate</param>
        /// <returns></returns>
        public static FlowPathBuilder FlowPathBuilderWithCalcSplitMethod(double firstTubingFlowRate, double secondTubingFlowRate)
        {
            FlowPathBuilder flowPathBuilder = new FlowPathBuilder();
            // The split is placed at the second rate's share of the interval below its top: top
            // 1000, bottom 1100, first rate 30, second rate 10 gives 1000 + 10/40 × 100 = 1025.
            // Two zero rates divide 0 by 0 and give NaN.
            flowPathBuilder._calcSplitPointDepth = (perforation) =>
            {
                DownholeLocation downholeLocation = perforation.Location.DownholeLocation;
                var splitDepth = downholeLocation.TopMeasuredDepth +
                                 (secondTubingFlowRate /
                                  (secondTubingFlowRate + firstTubingFlowRate)) *
                                 (downholeLocation.BottomMeasuredDepth - downholeLocation.TopMeasuredDepth);
                return splitDepth;
            };
            return flowPathBuilder;
        }

        /// <summary>
        /// A null wellhead does nothing; otherwise only the default borehole is processed.
        /// </summary>
        public void GenerateLists(WellHead well)
        {
            if (well != null)
            {
                GenerateLists(well.DefaultBorehole);
            }
        }

        public void GenerateLists(Borehole bore)
        {
            // A null borehole returns before anything is reset, so paths of an earlier call stay
            // readable.
            if (bore == null) { return; }
            perforationFlowPathNodes = new Dictionary<string, PerforationFlowPathNode>();
            wellStringTopBottomHelper = new WellStringTopBottomHelper(bore);
            // Read before InitNodes and node generation because most node-building branches test
            // it.
            _isAdvancedWell = bore.WellHead.IsAdvancedType();
            // Clears both node lists and the path list; the perforation dictionary was reset just
            // above.
            InitNodes();

            // Falls back to the casing string so later tail pipe queries on TubingString have an
            // object to read.
            TubingString = bore.WellStrings.FirstOrDefault(x => x.TubingSectionsType == TubingSectionsType.Tubing) ?? bore.CasingWellString;
            // May be null when no valid tubing exists; single-string handling then builds
            // casing-only paths.
            WellString firstTubingString = GetValidTubingWellString(bore);

            if (firstTubingString != null)
            {
                // Gas lift valves join the flow only in advanced wells that use them and when some
                // tubing string has an active valve at a valid depth.
                if (_isAdvancedWell
                    && firstTubingString.Borehole.WellHead.UseGasliftValve)
                {
                    _considerGasliftValvesInWellboreFlow =
                    bore.GetAllTubingStrings().Any(x => HasValidGasliftValveInWellstring(x));
                }
                else
                {
                    _considerGasliftValvesInWellboreFlow = false;
                }
            }

            // Any exception below, including the out-of-range one for an unknown configuration, is
            // logged and swallowed, leaving the paths added before the failure.
            try
            {
                WellString wsCasing = bore.CasingWellString;
                switch (bore.TubingConfig)
                {
                    case TubingConfigType.SingleString:
                        GenerateLists(wsCasing, firstTubingString);
                        // Every single-string path refers to the first valid tubing, which may be
                        // null.
                        foreach (FlowPath each in path)
                        {
                            each.ReferencedTubingString = firstTubingString;
                        }

                        break;
                    case TubingConfigType.ConcentricTubing:
                        GenerateListsForConcentricTubing(bore, wsCasing);
                        break;
                    case TubingConfigType.DualString:
                        GenerateListsForDualString(bore, wsCasing);
                        // The first dual-string pass is needed to decide which valves to flag;
                        // only when some valve was flagged are the lists cleared and the paths
                        // rebuilt without them.
                        if (UpdateGasLiftValvesWithError())
                        {
                            // Re-generate result so that gas lift valves with errors are excluded from flow
                            InitNodes();
                            GenerateListsForDualString(bore, wsCasing);
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("bore.TubingConfig");
                }
            }
            catch (Exception ex)
            {
                Infrastructure.System.NuLogger.Error("Error in generating flow path", ex);
            }
        }
        #region Dual String

        /// <summary>
        ///     Generate flow path nodes lists for dual string
        /// </summary>
        /// <param name="borehole">Borehole</param>
        /// <param name="ws">Casing well string</param>
        private void GenerateListsForDualString(Borehole borehole, WellString ws)
        {
            // Without a dual tubing section the casing is processed alone, with no tubing string.
            if (!borehole.HasDualStringTubingSectionIncludingTailPipe)
            {
                GenerateLists(ws, null);
                return;
            }

            // Node lists are reset for each tubing string while path keeps accumulating, so later
            // steps see paths of both strings.
            foreach (WellString tubing in borehole.DualStrings)
            {
                // Reinitialize array for each tubing string
                casingPath = new List<FlowPathNode>();
                tubingPath = new List<FlowPathNode>();
                // Decided per tubing string before its nodes exist, because GenerateNodes reads it
                // for the casing top node's flow effect.
                createCasingFlowAtTopOfString = GenerateMathematicalLoopOnAnnulusSide(ws, tubing);

                GenerateListsForSinglestring(ws, tubing);

                GenerateListsForTailPipeString(ws, tubing);

                // Runs over every path gathered so far, not only those of the current tubing
                // string.
                foreach (FlowPath each in path)
                {
                    each.ReferencedTubingString = tubing;
                }
            }

            // Identify circulation paths and set casing and tubing node are equal in EmptyCasingTubingFlow and Tubingflow
            foreach (FlowPath each in path)
            {
                // Marked after both strings are processed so each path is judged with all
                // equipment in place.
                each.IsCirculation = IsCirculationPath(borehole, each);
            }

            // Can append a synthetic path running through both tubings when they flow in opposite
            // directions.
            SetOrderIfNeccessary(borehole);

            // just for find circulation node
            foreach (FlowPath flow in
                path.Where(f => f.IsCirculation))
            {
                // For each circulation path the parent string is its casing end when it starts on
                // casing, otherwise its last node's string.
                WellString ws1 = flow[0].ParentString;
                WellString ws2 = flow[flow.Count-1].ParentString;
                flow.SetParentString(ws1.TubingSectionsType == TubingSectionsType.Casing ? ws1 : ws2, FlowPathType.EmptyCasingTubingFlow);
                if (ws1.TubingSectionsType == TubingSectionsType.Casing)
                {
                    // A path that starts on casing is reversed, so after this loop its casing end
                    // comes last.
                    flow.Reverse();
                }
            }
        }

        /// <summary>
        /// True when the outer tubing is not blocked below the inner tubing bottom: the inner
        /// reaches deeper, or no active outer plug lies at or below the inner bottom, or such a
        /// plug exists but an active sleeve, flow control valve or (with gas lift in use) gas lift
        /// valve sits at or below the inner bottom. False for non-concentric strings or a plug with
        /// no such equipment.
        /// </summary>
        private bool isShortConcentric()
        {
            if (!wellStringTopBottomHelper.IsConcentricString)
            {
                return false;
            }

            if (wellStringTopBottomHelper.InnerIsLongerThanOuter)
            {
                return true;
            }

            var bottomInner = wellStringTopBottomHelper.BottomInnerTubing;
            var equipments = wellStringTopBottomHelper.OuterTubing.EquipmentsInRange();
            var tubingPlugList = equipments.OfType<TubingPlug>();
            var exitTubingPlug =
                tubingPlugList.Any(
                    t =>
                        IsEquipmentActiveWithInactiveIgnoreMode(t) &&
                        DataHelper.AlmostGreaterThanOrEqualTo(t.Location.Depth, bottomInner));
            if (exitTubingPlug)
            {
                // Check if there are equipment in OD
                List<Type> supportedFlowTypes = new List<Type>();
                // Types are compared by exact runtime type, so a subclass of these types does not
                // count here.
                supportedFlowTypes.Add(typeof(SlidingSleeve));
                supportedFlowTypes.Add(typeof(FlowControlValve));
                if (this.wellStringTopBottomHelper.Well.UseGasliftValve)
                {
                    supportedFlowTypes.Add(typeof(GasLiftInjection));
                }

                var equipmentInOd =
                                   equipments.
                                       Where(e => supportedFlowTypes.Contains(e.GetType())).
                                       Where(
                                           t =>
                                               IsEquipmentActiveWithInactiveIgnoreMode(t) &&
                                               DataHelper.AlmostGreaterThanOrEqualTo(t.Location.Depth, bottomInner));
                // If there are equipment in OD then this is considered as fully fulling
                return equipmentInOd.Any();
            }

            return true;
        }

        private void GenerateListsForConcentricTubing(Borehole borehole, WellString ws)
        {
            // Same fallback as for dual strings: no dual tubing section means casing-only
            // processing.
            if (!borehole.HasDualStringTubingSectionIncludingTailPipe)
            {
                GenerateLists(ws, null);
                return;
            }

            // reset Nodes
            foreach (WellString tubing in borehole.DualStrings)
            {
                // Reinitialize array for each tubing string
                casingPath = new List<FlowPathNode>();
                tubingPath = new List<FlowPathNode>();
                createCasingFlowAtTopOfString = GenerateMathematicalLoopOnAnnulusSide(ws, tubing);
                // The inner string is skipped unless isShortConcentric holds; the flag set just
                // above is then overwritten by the next string.
                if (tubing.IsInnerString && !isShortConcentric())
                {
                    continue;
                }

                GenerateListsForSinglestring(ws, tubing);

                GenerateListsForTailPipeString(ws, tubing);

                foreach (FlowPath each in path)
                {
                    each.ReferencedTubingString = tubing;
                }
            }

            // Identify circulation paths and set casing and tubing node are equal in EmptyCasingTubingFlow and Tubingflow
            foreach (FlowPath each in path)
            {
                each.IsCirculation = IsCirculationPath(borehole, each);
            }

            SetOrderIfNeccessary(borehole);

            //Add Gas Lift Valve in flow from bottom tubing to up tubing
            AddOrphanFlowFromBottomTubingToUpTubing(borehole);

            // just for find circulation node
            foreach (FlowPath flow in
                path.Where(f => f.IsCirculation))
            {
                WellString ws1 = flow[0].ParentString;
                WellString ws2 = flow[flow.Count-1].ParentString;
                flow.SetParentString(ws1.TubingSectionsType == TubingSectionsType.Casing ? ws1 : ws2, FlowPathType.EmptyCasingTubingFlow);
                if (ws1.TubingSectionsType == TubingSectionsType.Casing)
                {
                    flow.Reverse();
                }
            }
        }

        /// <summary>
        /// For each qualifying inner-tubing gas lift valve one path is built: outer tubing top,
        /// outer equipment above the valve in increasing depth, the valve on the outer tubing, the
        /// valve on the inner tubing, inner equipment above the valve in increasing depth, then the
        /// inner tubing top.
        /// </summary>
        private void AddOrphanFlowFromBottomTubingToUpTubing(Borehole well)
        {
            var gasLiftInjections = GetGasLiftValveToUpTubingPath();
            if (gasLiftInjections == null || !gasLiftInjections.Any())
            {
                return;
            }

            foreach (GasLiftInjection gasLiftValve in gasLiftInjections)
            {
                //Create flow path from low tubing to up tubing
                var orphanFlowPath = new FlowPath(wellStringTopBottomHelper);
                // The inner tubing is treated as the lower string and the outer as the upper one,
                // as the gas crosses from inner to outer at the valve.
                var lowerTubing = wellStringTopBottomHelper.InnerTubing;
                var upTubing = wellStringTopBottomHelper.OuterTubing;
                var upTubingCalculation = GetTopAndBottomOfWellString(upTubing);
                var lowerTubingCalculation = GetTopAndBottomOfWellString(lowerTubing);

                var tubingNode = new TubingFlowPathNode(upTubing, null, upTubingCalculation.Top);
                orphanFlowPath.Add(tubingNode);

                var nodesFromBottomToUpperTubing = GetEquipmentNodesFromBottomTubingToValveLocation(upTubing, gasLiftValve.Location.Depth);
                foreach (var flowPathNode in nodesFromBottomToUpperTubing)
                {
                    orphanFlowPath.Add(flowPathNode);
                }

                var upTubingGli =
                    new GasLiftInjectionValvePathNode(
                        gasLiftValve,
                        upTubing,
                        null,
                        _isInactiveIgnoreMode);
                orphanFlowPath.Add(upTubingGli);

                var lowerTubingGli =
                    new GasLiftInjectionValvePathNode(
                        gasLiftValve,
                        lowerTubing,
                        null,
                        _isInactiveIgnoreMode);
                orphanFlowPath.Add(lowerTubingGli);

                var nodesFromLowerTubingToBottom = GetEquipmentNodesFromBottomTubingToValveLocation(lowerTubing, gasLiftValve.Location.Depth);
                foreach (var flowPathNode in nodesFromLowerTubingToBottom)
                {
                    orphanFlowPath.Add(flowPathNode);
                }

                tubingNode = new TubingFlowPathNode(lowerTubing, null, lowerTubingCalculation.Top);
                orphanFlowPath.Add(tubingNode);

                orphanFlowPath.IsCirculation = false;
                orphanFlowPath.ReferencedTubingString = upTubing;
                orphanFlowPath.SetParentString(FlowPathType.EmptyCasingTubingFlow);
                // Added straight to path, bypassing the coverage check in AddFlowPath.
                path.Add(orphanFlowPath);
            }
        }

        /// <summary>
        /// Takes the string's downhole equipment strictly shallower than the valve, within
        /// tolerance, sorted shallow to deep; no activity filter is applied, and types
        /// GetFlowPathNodeFrom rejects are dropped.
        /// </summary>
        private IEnumerable<FlowPathNode> GetEquipmentNodesFromBottomTubingToValveLocation(WellString tubing, double valveDepth)
        {
            var depth = valveDepth;
            var availableEquipments = tubing.DownholeEquipment.Where(e => DataHelper.AlmostLessThan(e.Location.Depth, depth));

            if (!availableEquipments.Any())
            {
                return Enumerable.Empty<FlowPathNode>();
            }

            availableEquipments = availableEquipments.OrderBy(e => e.Location.Depth);
            var result = new List<FlowPathNode>();
            foreach (var eq in availableEquipments)
            {
                var node = GetFlowPathNodeFrom(tubing, eq);
                if (node != null)
                {
                    result.Add(node);
                }
            }

            return result;
        }

        /// <summary>
        /// Empty unless injection goes through the outer tubing of a concentric completion that
        /// uses gas lift valves. Candidates are inner-tubing valves outside the tail pipe at or
        /// above the shorter tubing bottom, and a valve is kept only when neither tubing has a plug
        /// at or above it.
        /// </summary>
        private IEnumerable<GasLiftInjection> GetGasLiftValveToUpTubingPath()
        {
            if (!wellStringTopBottomHelper.Well.IsInjectionThroughOuterTubingInConcentricTubing)
            {
                return Enumerable.Empty<GasLiftInjection>();
            }

            if (!wellStringTopBottomHelper.Well.UseGasliftValve)
            {
                return Enumerable.Empty<GasLiftInjection>();
            }
            var lowerTubingWs = wellStringTopBottomHelper.InnerTubing;
            var gasLiftInjectionsInLowerTubing = lowerTubingWs
                .EquipmentsInRangeNotTailPipeOrderedByDepth<GasLiftInjection>(null)
                .Where(gl => DataHelper.AlmostLessThanOrEqualTo(gl.Location.Depth, wellStringTopBottomHelper.BottomShorterTubing));

            if (!gasLiftInjectionsInLowerTubing.Any())
            {
                return Enumerable.Empty<GasLiftInjection>();
            }

            //Plugs in inner tubing and outer tubing is retrieved here just for performance
            var tubingPlugsInInnerTubing = lowerTubingWs
                .EquipmentsInRangeNotTailPipeOrderedByDepth<TubingPlug>(null).ToList();
            var tubingPlugsInOuterTubing = wellStringTopBottomHelper.OuterTubing
                .EquipmentsInRangeNotTailPipeOrderedByDepth<TubingPlug>(null).ToList();

            //Selecting GL valves that have no tubing plug above them in either tubing
            var gasLiftInjections = gasLiftInjectionsInLowerTubing
                .Where(gasLiftValve => HasTubingPlugAfterGasLiftInjectionValveInTubing(gasLiftValve.Location.Depth, tubingPlugsInInnerTubing, tubingPlugsInOuterTubing))
                .ToList();

            return gasLiftInjections;
        }

        /// <summary>
        /// True when neither tubing has a plug at or shallower than the valve: valve at 2000 with
        /// an inner plug at 1500 gives false, with the plug at 2500 gives true. Plug activity is
        /// not checked here.
        /// </summary>
        private bool HasTubingPlugAfterGasLiftInjectionValveInTubing(
            double gasLiftInjectionDepth,
            List<TubingPlug> tubingPlugsInInnerTubing,
            List<TubingPlug> tubingPlugsInOuterTubing)
        {
            //Return false if inner tubing has a plug above the valve
            if (tubingPlugsInInnerTubing.Any(tp => DataHelper.AlmostLessThanOrEqualTo(tp.Location.Depth, gasLiftInjectionDepth)))
            {
                return false;
            }

            //Return false if outer tubing has a plug above the valve
            if (tubingPlugsInOuterTubing.Any(tp => DataHelper.AlmostLessThanOrEqualTo(tp.Location.Depth, gasLiftInjectionDepth)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the flagged set, then returns false unless this is a dual string using gas lift
        /// whose current paths hold valve nodes with a known well string. Both tubings are checked
        /// with a non-short-circuit |, so each side can flag its valves.
        /// </summary>
        private bool UpdateGasLiftValvesWithError()
        {
            _gaslifftValveWithErrorSet.Clear();
            if (!wellStringTopBottomHelper.IsDualString)
            {
                return false;
            }

            // Only GL valve is added in flow path at the moment
            if (!wellStringTopBottomHelper.Well.UseGasliftValve)
            {
                return false;
            }

            // Get existing GL valve nodes
            var gLValveNodes = path.SelectMany(f => f.OfType<GasLiftInjectionValvePathNode>()).ToArray();
            if (gLValveNodes.Length == 0)
            {
                return false;
            }

            var activeGl = new HashSet<GasLiftInjection>(gLValveNodes.Select(n=>n.ParentObject as GasLiftInjection).Where(g=>g != null && g.WellString != null));
            if (activeGl.Count == 0)
            {
                return false;
            }

            var topFirstTubing = FindGetGlIdsOnOneSide(wellStringTopBottomHelper.FirstTubing, activeGl);
            var topSecondTubing = FindGetGlIdsOnOneSide(wellStringTopBottomHelper.SecondTubing, activeGl);

            var shouldSet = topFirstTubing | topSecondTubing;

            return shouldSet;
        }

        /// <summary>
        /// Flags every active valve of the tubing and returns true when the tubing holds an active
        /// plug at a valid depth outside the tail pipe. Otherwise it flags them only when no path
        /// containing a perforation node touches this tubing. It returns true even when the tubing
        /// has no valves, which still forces the rebuild.
        /// </summary>
        private bool FindGetGlIdsOnOneSide(WellString tubing, HashSet<GasLiftInjection> activeGasLiftValves)
        {
            var ws = tubing;
            if (ws == null)
            {
                return false;
            }

            var gLIdsForTubingString = activeGasLiftValves.Where(g => g.WellString != null && g.WellString.Id == ws.Id).ToArray();

            // Check if there are tubing plugs in active tubing and return true if there is situation
            var hasSsInTubing =
                                   ws.EquipmentsInRangeNotTailPipe(null).OfType
                                       <TubingPlug>().Where(
                                           t => IsEquipmentActiveWithInactiveIgnoreMode(t) && IsValidLocation(t)).Any();
            if (hasSsInTubing)
            {
                foreach (var item in gLIdsForTubingString)
                {
                    _gaslifftValveWithErrorSet.Add(item.Id);
                }

                return true;
            }

            // Find flow path with tubing string containing valid GL valve
            var setFalse = this.path.Any(
                               f =>
                                   {
                                       // Check if it is the tubing
                                       if (f.Count > 0)
                                       {
                                           // Check if a flow path has perforation nodes
                                           if (f.Any(p => p is PerforationFlowPathNode))
                                           {
                                               // Compares well strings by reference, so a different
                                               // instance for the same string does not match.
                                               return f.Any(n => ws == n.ParentString);
                                           }
                                       }

                                       return false;
                                   });

            if (setFalse)
            {
                return false;
            }

            foreach (var item in gLIdsForTubingString)
            {
                _gaslifftValveWithErrorSet.Add(item.Id);
            }

            return true;
        }

        /// <summary>
        /// A path touching the tail pipe span (from its top to CalcTotalLengthTailPipeString) is
        /// not circulation. Otherwise a path of only tubing nodes is circulation, one with a
        /// perforation node is not, and any other path counts as circulation; a casing-top, sleeve,
        /// tubing-top path with no perforation is circulation.
        /// </summary>
        private bool IsCirculationPath(Borehole bore, FlowPath p)
        {
            if (bore.TubingWellString.HasTailPipe)
            {
                var length = bore.TubingWellString.CalcTotalLengthTailPipeString();
                var tailPipeTop = bore.TubingWellString.FirstTailPipe.TopMeasuredDepth;
                DoubleRange tailPipeRange = new DoubleRange(tailPipeTop, length);
                //If any node reside in the tailpipe range, return false. so the tubing could be completetly empty;
                if (p.Exists(n => tailPipeRange.IsWithin(n.MD)))
                {
                    return false;
                }
            }

            int tubingcount = p.OfType<TubingFlowPathNode>().Count();
            if (tubingcount == p.Count)
            {
                return true;
            }

            if (p.OfType<PerforationFlowPathNode>().Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create proper flow path node according to the equipment type
        /// </summary>
        /// <param name="ws">WellString</param>
        /// <param name="e">To be converted Equipment</param>
        /// <returns>Return converted flowpathnode or null if equipment is not supported</returns>
        private FlowPathNode GetFlowPathNodeFrom(WellString ws, Equipment e)
        {
            FlowPathNode pn = null;
            if (e is Packer)
            {
                return pn;
            }

            if (e is Perforation)
            {
                return pn;
            }

            if (e is SlidingSleeve)
            {
                return pn;
            }

            if (e is GasLiftInjection)
            {
                return pn;
            }

            if (e is TubingPlug)
            {
                return pn;
            }

            if (e is ESP)
            {
                return pn;
            }

            if (e is PCP)
            {
                return pn;
            }

            if (e is RodPump)
            {
                return pn;
            }

            if (e is FlowControlValve fcv)
            {
                if (_isInactiveIgnoreMode || fcv.IsActive)
                {
                    pn = new SlidingSleevePathNode(fcv, ws, null, _isInactiveIgnoreMode);
                }
            }
            else if (e is UserEquipment userEq)
            {
                if (userEq.UserEquipmentType != UserEquipmentType.Downhole)
                {
                    return pn;
                }
                pn = new OtherEquipmentFlowPathNode(e, ws, null);
            }
            else
            {
                pn = new OtherEquipmentFlowPathNode(e, ws, null);
            }

            return pn;
        }

        /// <summary>
        /// Keeps downhole equipment lying in any valid non-tail-pipe section, sorted by depth; a
        /// string with no such section yields an empty sequence.
        /// </summary>
        private IEnumerable<FlowPathNode> otherEquipmentsNodesFrom(WellString ws)
        {
            IEnumerable<TubingSection> sections = ws.ValidOrderedSections;
            sections = sections.Where(s => !s.IsTailPipe);
            var allEquipmentsInRange =
                !sections.Any()
                    ? Enumerable.Empty<Equipment>()
                    : ws.DownholeEquipment.Where(e => sections.Any(s => s.EquipmentInRange(e)));

            if (!allEquipmentsInRange.Any())
            {
                return Enumerable.Empty<FlowPathNode>();
            }

            allEquipmentsInRange = allEquipmentsInRange.OrderBy(e => e.Location.Depth);
            List<FlowPathNode> result = new List<FlowPathNode>();
            foreach (Equipment eq in allEquipmentsInRange)
            {
                var node = GetFlowPathNodeFrom(ws, eq);
                if (node != null)
                {
                    result.Add(node);
                }
            }

            return result;
        }

        /// <summary>
        /// True when a dual completion's short-long range has a packer barrier below the longer
        /// tubing's flowing units: each casing perforation in the range has an active in-range
        /// packer at or above it, neither tubing has plugs there, flowing units exist in the range,
        /// and the shallowest packer lies strictly deeper than the first listed flowing unit.
        /// </summary>
        private bool IsShortLongConcentricToSingle()
        {
            if (!wellStringTopBottomHelper.IsDualString)
            {
                return false;
            }

            if (wellStringTopBottomHelper.ShortLongRange == null)
            {
                return false;
            }

            var firstPackersInShortLongRange =
                wellStringTopBottomHelper.ActivePackers.Where(
                        p => wellStringTopBottomHelper.IsWithinLongAndShort(p.Location.Depth))
                    .OrderBy(p => p.Location.Depth)
                    .ToList();

            var perforations =
                wellStringTopBottomHelper.Casing.EquipmentsInRangeNotTailPipeOrderedByDepth<Perforation>(
                    wellStringTopBottomHelper.ShortLongRange);
            // A perforation with no in-range packer at or above it fails the check; with no
            // perforations in the range the check passes.
            if (perforations.Any(
                p =>
                    !firstPackersInShortLongRange.Any(
                        packer => DataHelper.AlmostLessThanOrEqualTo(packer.Location.Depth, p.Location.Depth))))
            {
                return false;
            }

            var tubingPlugsInShort =
                wellStringTopBottomHelper.ShorterTubing.EquipmentsInRangeNotTailPipeOrderedByDepth<TubingPlug>(null);
            if (tubingPlugsInShort.Any())
            {
                return false;
            }

            var ffu = wellStringTopBottomHelper.LongerFlowingUnits.ToList();
            if (!ffu.Any())
            {
                return false;
            }

            ffu = ffu.Where(f => wellStringTopBottomHelper.IsWithinLongAndShort(f.Location.Depth)).ToList();
            if (!ffu.Any())
            {
                return false;
            }

            var tubingPlugsInLongTubing =
                wellStringTopBottomHelper.LongerTubing.EquipmentsInRangeNotTailPipeOrderedByDepth<TubingPlug>(
                    wellStringTopBottomHelper.ShortLongRange);
            if (tubingPlugsInLongTubing.Any())
            {
                return false;
            }

            if (!firstPackersInShortLongRange.Any())
            {
                return false;
            }

            // Packer at 2100 with the first flowing unit at 2050 keeps the result true; a packer
            // at 2000 makes it false.
            if (DataHelper.AlmostLessThanOrEqualTo(
                    firstPackersInShortLongRange.First().Location.Depth,
                    ffu[0].Location.Depth))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one non-circulation path for the short-long case: a shorter-tubing node just
        /// below the last flowing unit, the longer tubing's flowing units with no in-range packer
        /// above them placed on the casing, the shorter tubing bottom twice, its equipment
        /// bottom-up, and its top.
        /// </summary>
        private void AddShortLongRangeFlowPath()
        {
            var flowPath = new FlowPath(wellStringTopBottomHelper);
            WellString shorterTubing = wellStringTopBottomHelper.ShorterTubing;
            var packersInShortLongRange = wellStringTopBottomHelper.ActivePackers
                .Where(p => wellStringTopBottomHelper.IsWithinLongAndShort(p.Location.Depth))
                .OrderBy(p => p.Location.Depth)
                .ToList();
            var shorterTubingRange = GetTopAndBottomOfWellString(shorterTubing);
            var flowUnitNodes = new List<FlowPathNode>();
            foreach (Equipment flowUnit in wellStringTopBottomHelper.LongerFlowingUnits)
            {
                if (!packersInShortLongRange.Any(p => DataHelper.AlmostLessThanOrEqualTo(p.Depth, flowUnit.Depth)))
                {
                    FlowPathNode flowUnitNode = GetFlowPathNodeFrom(wellStringTopBottomHelper.Casing, flowUnit);
                    flowUnitNodes.Add(flowUnitNode);
                }
            }

            // Last() throws when no flowing unit passed the filter above; that exception reaches
            // the catch in GenerateLists(Borehole).
            var topNode = new TubingFlowPathNode(shorterTubing, null, flowUnitNodes.Last().MD + 1);
            flowPath.Add(topNode);
            flowPath.AddRange(flowUnitNodes);

            var bottomNode = new TubingFlowPathNode(shorterTubing, null, shorterTubingRange.Bottom);
            // Two nodes share the bottom depth: the first is flagged as the special horizontal
            // crossing, the second starts the upward leg.
            bottomNode.IsSpecialCirculationHorizontalNode = true;
            flowPath.Add(bottomNode);
            bottomNode = new TubingFlowPathNode(shorterTubing, null, shorterTubingRange.Bottom);
            bottomNode.IsSpecialCirculationHorizontalNode = false;
            flowPath.Add(bottomNode);

            foreach (FlowPathNode node in otherEquipmentsNodesFrom(shorterTubing).Reverse())
            {
                flowPath.Add(node);
            }

            var shorterTubingTopNode = new TubingFlowPathNode(shorterTubing, null, shorterTubingRange.Top);
            flowPath.Add(shorterTubingTopNode);
            flowPath.IsCirculation = false;
            flowPath.HasFlowUnitWithinShortLongRange = true;
            flowPath.SetParentString(wellStringTopBottomHelper.ShorterTubing, flowPath.FlowType);
            flowPath.ReferencedTubingString = shorterTubing;
            path.Add(flowPath);
        }

        /// <summary>
        /// When GetCirculationState reports circulation, appends either the short-long path or a
        /// path down the longer tubing, across its bottom and up the shorter one.
        /// </summary>
        private void SetOrderIfNeccessary(Borehole borehole)
        {
            WellString firstTubing = borehole.TubingWellString;
            WellString secondTubing = borehole.SecondaryTubingWellString;
            var (isCirculation, isShortLongRange) = GetCirculationState(firstTubing, secondTubing);
            if (!isCirculation)
            {
                return;
            }

            if (isShortLongRange)
            {
                AddShortLongRangeFlowPath();
                return;
            }

            // The longer tubing is handled first
            if (DataHelper.AlmostLessThan(firstTubing.CalcTotalLengthTubingOnly(), secondTubing.CalcTotalLengthTubingOnly()))
            {
                WellString longerTubing = secondTubing;
                WellString shorterTubing = firstTubing;
                firstTubing = longerTubing;
                secondTubing = shorterTubing;
            }

            var flowPath = new FlowPath(wellStringTopBottomHelper);
            var firstTubingRange = GetTopAndBottomOfWellString(firstTubing);
            var firstTopNode = new TubingFlowPathNode(firstTubing, null, firstTubingRange.Top);
            double bottomDepth = firstTubingRange.Bottom;
            var firstBottomNode = new TubingFlowPathNode(firstTubing, null, bottomDepth);
            flowPath.Add(firstTopNode);
            foreach (FlowPathNode node in otherEquipmentsNodesFrom(firstTubing))
            {
                flowPath.Add(node);
            }

            // With a concentric inner string shorter than the outer, an extra special node marks
            // the inner bottom before the first string's own bottom node.
            if (wellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                var innerBottomNode = new TubingFlowPathNode(firstTubing, null, wellStringTopBottomHelper.BottomInnerTubing);
                innerBottomNode.IsSpecialCirculationHorizontalNode = true;
                flowPath.Add(innerBottomNode);
            }

            flowPath.Add(firstBottomNode);

            // A node on the second string at the first string's bottom depth, flagged special, is
            // the horizontal step between the strings.
            var crossNode = new TubingFlowPathNode(secondTubing, null, bottomDepth);
            crossNode.IsSpecialCirculationHorizontalNode = true;
            flowPath.Add(crossNode);

            var secondTubingRange = GetTopAndBottomOfWellString(secondTubing);
            var secondBottomNode = new TubingFlowPathNode(secondTubing, null, secondTubingRange.Bottom);
            secondBottomNode.IsSpecialCirculationHorizontalNode = true;
            flowPath.Add(secondBottomNode);
            secondBottomNode = new TubingFlowPathNode(secondTubing, null, secondTubingRange.Bottom);
            secondBottomNode.IsSpecialCirculationHorizontalNode = false;
            flowPath.Add(secondBottomNode);

            foreach (FlowPathNode node in otherEquipmentsNodesFrom(secondTubing).Reverse())
            {
                flowPath.Add(node);
            }

            var secondTopNode = new TubingFlowPathNode(secondTubing, null, secondTubingRange.Top);
            flowPath.Add(secondTopNode);
            flowPath.IsCirculation = true;
            flowPath.ReferencedTubingString = secondTubing;
            // Added straight to path, bypassing the coverage check in AddFlowPath.
            path.Add(flowPath);
        }

        /// <summary>
        /// Top is the smallest section top that is not NaN; bottom is the tubing-only length. A
        /// string whose sections all lack a top gives (0, 0).
        /// </summary>
        private static (double Top, double Bottom) GetTopAndBottomOfWellString(WellString wellString)
        {
            var topDepths = new List<double>();
            var sections = wellString.GetSections().Where(item => DataHelper.IsNotNaN(item.TopMeasuredDepth));
            if (!sections.Any())
            {
                return (0, 0);
            }

            topDepths.AddRange(sections.Select(item => item.TopMeasuredDepth));
            topDepths.Sort();
            double top = topDepths[0];
            double bottom = wellString.CalcTotalLengthTubingOnly();
            return (top, bottom);
        }

        /// <summary>
        /// No circulation when both strings flow the same way or a perforation path reaches a
        /// tubing node at or above the longer tubing bottom. The short-long case returns (true,
        /// true). Active plugs outside the tail pipe block circulation, except that for a
        /// concentric inner-shorter pair the outer plugs at or below the inner bottom are ignored.
        /// </summary>
        private (bool IsCirculation, bool IsShortLongRange) GetCirculationState(WellString firstTubing, WellString secondTubing)
        {
            if (firstTubing.FlowDirectionType == secondTubing.FlowDirectionType)
            {
                return (false, false);
            }

            if (IsShortLongConcentricToSingle())
            {
                return (true, true);
            }

            foreach (FlowPath flowPath in path)
            {
                if (flowPath.OfType<PerforationFlowPathNode>().Any())
                {
                    var tubingNodes = flowPath.OfType<TubingFlowPathNode>().Where(
                        t => t.ParentString.TubingSectionsType != TubingSectionsType.Casing &&
                             DataHelper.AlmostLessThanOrEqualTo(t.MD, wellStringTopBottomHelper.BottomLongerTubing));
                    if (tubingNodes.Any())
                    {
                        return (false, false);
                    }
                }
            }

            IEnumerable<TubingPlug> firstTubingPlugs = firstTubing.EquipmentsInRangeNotTailPipe(null).OfType<TubingPlug>().Where(IsEquipmentActiveWithInactiveIgnoreMode);
            IEnumerable<TubingPlug> secondTubingPlugs = secondTubing.EquipmentsInRangeNotTailPipe(null).OfType<TubingPlug>().Where(IsEquipmentActiveWithInactiveIgnoreMode);
            if (wellStringTopBottomHelper.IsConcentricString && wellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                if (firstTubingPlugs.Any() && firstTubing.IsOuterString)
                {
                    // Only one of the two plug lists is narrowed, the first string's when it is
                    // the outer one and has plugs.
                    firstTubingPlugs = firstTubingPlugs.Where(e => DataHelper.AlmostLessThan(e.Location.Depth, wellStringTopBottomHelper.BottomInnerTubing));
                }
                else if (secondTubingPlugs.Any() && secondTubing.IsOuterString)
                {
                    secondTubingPlugs = secondTubingPlugs.Where(e => DataHelper.AlmostLessThan(e.Location.Depth, wellStringTopBottomHelper.BottomInnerTubing));
                }
            }

            if (firstTubingPlugs.Any() || secondTubingPlugs.Any())
            {
                return (false, false);
            }

            if (wellStringTopBottomHelper.IsConcentricString && wellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                return (true, false);
            }

            // Otherwise circulation holds unless an active casing packer lies between the two
            // tubing bottoms: bottoms 2000 and 2500 with a packer at 2200 give no circulation.
            var casingPackers = firstTubing.Borehole.CasingWellString.EquipmentsInRangeNotTailPipe(null).OfType<Packer>().Where(IsEquipmentActiveWithInactiveIgnoreMode);
            DoubleRange range = new DoubleRange(GetTopAndBottomOfWellString(firstTubing).Bottom, GetTopAndBottomOfWellString(secondTubing).Bottom);
            return (!casingPackers.Any(p => range.IsWithin(p.Location.Depth)), false);
        }

        #endregion

        /// <summary>
        /// Node lists are not reset here; callers clear them first through InitNodes or by
        /// assigning new lists.
        /// </summary>
        private void GenerateLists(WellString casing, WellString tubing)
        {
            createCasingFlowAtTopOfString = GenerateMathematicalLoopOnAnnulusSide(casing, tubing);
            GenerateListsForSinglestring(casing, tubing);
            GenerateListsForTailPipeString(casing, tubing);
        }

        private WellString GetValidTubingWellString(Borehole bore)
        {
            // Picks the first valid well string that is both flagged as valid tubing and of Tubing
            // type; null when none qualifies.
            WellString tubing = bore.GetValidWellStrings().FirstOrDefault(x => x.IsValidTubing && x.TubingSectionsType == TubingSectionsType.Tubing);
            return tubing;
        }

        private void InitNodes()
        {
            casingPath = new List<FlowPathNode>();
            tubingPath = new List<FlowPathNode>();
            path = new List<FlowPath>();
        }

        /// <summary>
        /// For advanced wells with a tail pipe, finds perforation nodes in this tubing's depth span
        /// that lie above some non-virtual packer node, e.g. packer at 2100 with perforations at
        /// 2000 and 2200 selects 2000. Those nodes are removed for one extra casing-start
        /// traversal, then the full list is restored.
        /// </summary>
        private void GenerateFlowPathsWithoutPerforationsAbovePackers(WellString tubing)
        {
            if (!wellStringTopBottomHelper.Well.IsAdvancedType() || tubing == null)
            {
                return;
            }

            if (!wellStringTopBottomHelper.HasTailPipe)
            {
                return;
            }

            DoubleRange range = new DoubleRange(wellStringTopBottomHelper.TopFirstTubing, wellStringTopBottomHelper.BottomFirstTubing);
            if (tubing.IsShortString)
            {
                range = new DoubleRange(wellStringTopBottomHelper.TopSecondTubing, wellStringTopBottomHelper.BottomSecondTubing);
            }

            var packerNodes = casingPath.OfType<PackerFlowPathNode>().Where(p => p.VirtualStatus == NodeVirtualStatus.None && range.IsWithin(p.MD));
            var perforationNodes = casingPath.OfType<PerforationFlowPathNode>().Where(p => range.IsWithin(p.MD));
            var perforationsAbovePackers = new HashSet<PerforationFlowPathNode>();
            foreach (PackerFlowPathNode packerNode in packerNodes)
            {
                var perforationsAbovePacker = perforationNodes.Where(p => DataHelper.AlmostLessThan(p.MD, packerNode.MD));
                foreach (PerforationFlowPathNode perforationNode in perforationsAbovePacker)
                {
                    perforationsAbovePackers.Add(perforationNode);
                }
            }

            if (!perforationsAbovePackers.Any())
            {
                return;
            }

            var nodesWithoutPerforations = new List<FlowPathNode>(casingPath);
            foreach (PerforationFlowPathNode perforationNode in perforationsAbovePackers)
            {
                nodesWithoutPerforations.Remove(perforationNode);
            }

            var originalNodes = new List<FlowPathNode>(casingPath);
            casingPath = nodesWithoutPerforations;
            // Runs with the reduced casing list, so its paths reach sources without passing those
            // perforations.
            GenerateFlowPaths(false);
            casingPath = originalNodes;
        }

        /// <summary>
        /// Traversal order is casing start, the pass without perforations above packers, then
        /// tubing start. Node lists must be filled first, as each traversal begins at a list's
        /// first node.
        /// </summary>
        private void GenerateListsForSinglestring(WellString casing, WellString tubing)
        {
            GenerateNodes(casing, tubing);
            GenerateFlowPaths(false);
            GenerateFlowPathsWithoutPerforationsAbovePackers(tubing);
            GenerateFlowPaths(true);
            // Applies to every non-empty path gathered so far, which in the dual and concentric
            // loops includes paths of earlier strings.
            foreach (FlowPath flowPath in path)
            {
                if (flowPath.Count != 0)
                {
                    flowPath.CanTailPipeFlow = canTailPipeFlow;
                    flowPath.SetParentString(createCasingFlowAtTopOfString ? FlowPathType.EmptyCasingTubingFlow : FlowPathType.Default);
                }
            }

            if (casing.Borehole.WellHead.WellType != WellType.Advanced)
            {
                return;
            }

            // Advanced wells drop paths of one node or none.
            path = path.Where(f => f.Count > 1).ToList();
        }

        /// <summary>
        /// Runs a second single-string pass with the casing top forced to be a source and fresh
        /// node lists; the flag stays true afterwards.
        /// </summary>
        private void GenerateListsForTailPipeString(WellString casing, WellString tubing)
        {
            if (!ShouldGenerateTailPipeFlow(casing, tubing))
            {
                return;
            }

            createCasingFlowAtTopOfString = true;
            casingPath = new List<FlowPathNode>();
            tubingPath = new List<FlowPathNode>();
            GenerateListsForSinglestring(casing, tubing);
        }

        /// <summary>
        /// Needs a tubing with no path on it yet, no annulus loop already chosen, a possible
        /// annulus circulation, an advanced wellhead and a tail pipe on TubingString.
        /// </summary>
        private bool ShouldGenerateTailPipeFlow(WellString casing, WellString tubing)
        {
            if (tubing == null)
            {
                return false;
            }

            if (FlowPaths.Any(n => n.ParentString.Id == tubing.Id) || createCasingFlowAtTopOfString)
            {
                return false;
            }

            if (!CanCirculateThroughAnnulus(casing, tubing))
            {
                return false;
            }

            if (!casing.Borehole.WellHead.IsAdvancedType())
            {
                return false;
            }

            return TubingString.FirstTailPipe != null;
        }

        /// <summary>
        /// Requires both strings, an advanced wellhead, opposite flow directions and no active
        /// casing packer at a valid depth at or above the wellhead depth.
        /// </summary>
        private bool CanCirculateThroughAnnulus(WellString casing, WellString tubing)
        {
            if (casing == null || tubing == null)
            {
                return false;
            }

            if (casing.Borehole.WellHead.WellType != WellType.Advanced)
            {
                return false;
            }

            if (casing.FlowDirectionType == tubing.FlowDirectionType)
            {
                return false;
            }

            var packersAtWellhead = casing.EquipmentsInRange().OfType<Packer>().Where(
                p => IsEquipmentActiveWithInactiveIgnoreMode(p) && IsValidLocation(p) &&
                     DataHelper.AlmostLessThanOrEqualTo(p.Location.Depth, casing.Borehole.WellHead.WellheadDepth));
            if (packersAtWellhead.Any())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decides whether the casing top is a flow source. Packers with a flow unit above them are
        /// skipped, except that the first one returns true at once when the tubing has a flow unit
        /// above the first perforation. Any other packer at or above the tubing bottom returns
        /// false. Otherwise every perforation must lie below all recorded packers.
        /// </summary>
        private bool GenerateMathematicalLoopOnAnnulusSide(WellString casing, WellString tubing)
        {
            if (!CanCirculateThroughAnnulus(casing, tubing))
            {
                return false;
            }

            var packers = casing.EquipmentsInRange().OfType<Packer>()
                .Where(p => IsEquipmentActiveWithInactiveIgnoreMode(p) && IsValidLocation(p))
                .OrderBy(p => p.Location.Depth);
            var perforations = casing.EquipmentsInRange().OfType<Perforation>()
                .Where(p => IsEquipmentActiveWithInactiveIgnoreMode(p) && IsPerforationOpenToFlow(p, wellStringTopBottomHelper.TailPipeRange))
                .OrderBy(c => c.Location.Depth);
            var packerDepths = new List<double>();
            if (packers.Any())
            {
                bool allPackersBelowTubing = true;
                foreach (Packer packer in packers)
                {
                    if (HasFlowUnitAbovePacker(packer, tubing))
                    {
                        // packerDepths is still empty only while no packer without a flow unit
                        // above it has been met.
                        if (packerDepths.Count == 0 &&
                            tubing.FlowDirectionType != casing.FlowDirectionType &&
                            perforations.Any() &&
                            HasFlowUnitAboveDepth(tubing, perforations.First().Location.Depth))
                        {
                            return true;
                        }

                        continue;
                    }

                    var packerLocation = packer.Location as DownholeLocation;
                    if (packerLocation != null)
                    {
                        packerDepths.Add(packerLocation.TopMeasuredDepth);
                        // Tubing 2000 long with a packer top at 2300 leaves the packer below the
                        // tubing; a packer top at 1900 makes the result false.
                        if (DataHelper.AlmostGreaterThanOrEqualTo(tubing.CalcTotalLengthTubingOnly(), packerLocation.TopMeasuredDepth))
                        {
                            allPackersBelowTubing = false;
                        }
                    }
                }

                if (!allPackersBelowTubing)
                {
                    return false;
                }
            }

            // A short string decides on its own when packers exist at or above the first tubing
            // bottom, using only perforations and packers in that upper span with the same rules
            // as the general case.
            if (tubing.IsShortString)
            {
                var packersAboveFirstTubingBottom = packers.Where(s => DataHelper.AlmostLessThanOrEqualTo(s.Location.Depth, wellStringTopBottomHelper.BottomFirstTubing));
                var perforationsAboveFirstTubingBottom = perforations.Where(p => DataHelper.AlmostLessThanOrEqualTo(p.Location.Depth, wellStringTopBottomHelper.BottomFirstTubing)).ToList();
                var packerDepthsAboveFirstTubingBottom = packerDepths.Where(t => DataHelper.AlmostLessThanOrEqualTo(t, wellStringTopBottomHelper.BottomFirstTubing)).ToList();
                if (packersAboveFirstTubingBottom.Any())
                {
                    if (!perforationsAboveFirstTubingBottom.Any())
                    {
                        return true;
                    }

                    if (!packerDepthsAboveFirstTubingBottom.Any())
                    {
                        return false;
                    }

                    foreach (Perforation perforation in perforationsAboveFirstTubingBottom)
                    {
                        var perfLocation = perforation.Location as DownholeLocation;
                        if (perfLocation != null && packerDepthsAboveFirstTubingBottom.Exists(l => DataHelper.AlmostGreaterThanOrEqualTo(l, perfLocation.TopMeasuredDepth)))
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            // No perforation means nothing to isolate, so the annulus loops; perforations with no
            // recorded packer mean it does not.
            if (!perforations.Any())
            {
                return true;
            }

            if (!packerDepths.Any())
            {
                return false;
            }

            foreach (Perforation perforation in perforations)
            {
                var perfLocation = perforation.Location as DownholeLocation;
                // Perforation top 2400 below a packer at 2300 passes; a perforation top at 2200
                // fails because the packer is at or below it.
                if (perfLocation != null && packerDepths.Exists(l => l >= perfLocation.TopMeasuredDepth))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Outside the tail pipe span, or with no tail pipe, a perforation at a valid depth is
        /// open; inside the span it is open only when TubingString has no active plug in that span.
        /// </summary>
        private bool IsPerforationOpenToFlow(Perforation perforation, DoubleRange tailPipeRange)
        {
            if (!IsValidLocation(perforation))
            {
                return false;
            }

            if (tailPipeRange == null)
            {
                return true;
            }

            if (!tailPipeRange.IsWithin(perforation.Location.Depth))
            {
                return true;
            }

            var tailPipePlugs = TubingString.DownholeEquipment.OfType<TubingPlug>().Where(
                t => IsEquipmentActiveWithInactiveIgnoreMode(t) && tailPipeRange.IsWithin(t.Location.Depth));
            return !tailPipePlugs.Any();
        }

        private IEnumerable<Equipment> GetTubingAndTailPipeEquipments(WellString tubing)
        {
            // The tail pipe part always comes from TubingString, even when the tubing passed in is
            // another string.
            return tubing.EquipmentsInRangeNotTailPipe(null).Concat(TubingString.EquipmentsInRangeTailPipeOnly());
        }

        /// <summary>
        /// Looks for an active sleeve, flow control valve or, when considered, gas lift valve,
        /// matched by exact type, whose top lies strictly above the packer top; a packer without a
        /// downhole location gives false.
        /// </summary>
        private bool HasFlowUnitAbovePacker(Packer packer, WellString tubing)
        {
            var equipmentTypeToCheck = new List<Type>();
            equipmentTypeToCheck.Add(typeof(SlidingSleeve));
            equipmentTypeToCheck.Add(typeof(FlowControlValve));
            if (_considerGasliftValvesInWellboreFlow)
            {
                equipmentTypeToCheck.Add(typeof(GasLiftInjection));
            }

            IEnumerable<IEquipment> flowUnits = GetTubingAndTailPipeEquipments(tubing).Where(
                s => equipmentTypeToCheck.Contains(s.GetType()) && IsValidLocation(s) && IsEquipmentActiveWithInactiveIgnoreMode(s));
            var packerLocation = packer.Location as DownholeLocation;
            if (packerLocation == null)
            {
                return false;
            }

            foreach (IEquipment flowUnit in flowUnits)
            {
                var flowUnitLocation = flowUnit.Location as DownholeLocation;
                if (flowUnitLocation != null && flowUnitLocation.TopMeasuredDepth < packerLocation.TopMeasuredDepth)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same type set and filters, but only the tubing's non-tail-pipe equipment and compared by
        /// point depth.
        /// </summary>
        private bool HasFlowUnitAboveDepth(WellString tubing, double perforationDepth)
        {
            var equipmentTypeToCheck = new List<Type>();
            equipmentTypeToCheck.Add(typeof(SlidingSleeve));
            equipmentTypeToCheck.Add(typeof(FlowControlValve));
            if (_considerGasliftValvesInWellboreFlow)
            {
                equipmentTypeToCheck.Add(typeof(GasLiftInjection));
            }

            return tubing.EquipmentsInRangeNotTailPipe(null).Any(
                s => equipmentTypeToCheck.Contains(s.GetType()) && IsValidLocation(s) &&
                     IsEquipmentActiveWithInactiveIgnoreMode(s) && s.Location.Depth < perforationDepth);
        }

        private bool IsValidLocation(IEquipment equipment)
        {
            return equipment.Location != null && DataHelper.IsNotNaN(equipment.Location.Depth);
        }

        /// <summary>
        /// Starts at the first node of the chosen list; if no source is reached, retries from the
        /// first node of the other list with the same direction flag. Both tries get fresh visited
        /// sets, and paths already found are kept.
        /// </summary>
        private void GenerateFlowPaths(bool startFromTubing)
        {
            List<FlowPathNode> startNodes = startFromTubing ? tubingPath : casingPath;
            List<FlowPathNode> otherNodes = startFromTubing ? casingPath : tubingPath;
            if (startNodes.Count > 0)
            {
                mathGenerated = new Dictionary<FlowPathNode, bool>();
                stackMathGenerated = new Stack<FlowPathNode>();
                bool foundSource = TraverseNode(startNodes[0], startFromTubing, wellStringTopBottomHelper);
                if (!foundSource && otherNodes.Count > 0)
                {
                    mathGenerated = new Dictionary<FlowPathNode, bool>();
                    stackMathGenerated = new Stack<FlowPathNode>();
                    TraverseNode(otherNodes[0], startFromTubing, wellStringTopBottomHelper);
                }
            }
        }

        /// <summary>
        /// Ignore mode makes every item count as active.
        /// </summary>
        private bool IsEquipmentActiveWithInactiveIgnoreMode(NamedItem item)
        {
            return _isInactiveIgnoreMode || WellString.IsEquipmentActive(item);
        }

        /// <summary>
        /// Only advanced wells report ESPs with gas separators, and only those strictly between the
        /// bounds.
        /// </summary>
        private IEnumerable<ESP> GetEspsWithGasSeparator(IEnumerable<Equipment> equipments, double tubingTop, double tubingBottom)
        {
            if (!_isAdvancedWell)
            {
                return Enumerable.Empty<ESP>();
            }

            return equipments.OfType<ESP>()
                .Where(eq => eq.HasGasSeparator && eq.Location.Depth > tubingTop && eq.Location.Depth < tubingBottom)
                .OrderBy(l => l.Location.Depth);
        }

        /// <summary>
        /// Combines ESPs with separators (bounds excluded) with sleeves and flow control valves
        /// (bounds included) into one ascending depth list.
        /// </summary>
        private IEnumerable<double> GetFlowUnitDepths(IEnumerable<Equipment> equipments, double tubingTop, double tubingBottom)
        {
            var slidingSleeveDepths = GetEquipmentsInRange<SlidingSleeve>(equipments, tubingTop, tubingBottom, true)
                .Select(s => s.Location.Depth).OrderBy(l => l);
            var fcvDepths = GetEquipmentsInRange<FlowControlValve>(equipments, tubingTop, tubingBottom, true)
                .Select(s => s.Location.Depth).OrderBy(l => l);
            var flowUnitDepths = GetEspsWithGasSeparator(equipments, tubingTop, tubingBottom)
                .Select(s => s.Location.Depth)
                .Concat(slidingSleeveDepths)
                .Concat(fcvDepths)
                .OrderBy(l => l);
            return flowUnitDepths;
        }

        /// <summary>
        /// True when the span has no plug or some flow unit lies strictly below the deepest plug:
        /// plug at 1800 with a sleeve at 1900 gives true, a sleeve at 1700 only gives false.
        /// </summary>
        private bool HasFlowUnitBelowLastTubingPlug(IEnumerable<Equipment> equipments, double tubingTop, double tubingBottom)
        {
            var tubingPlugsLocations = GetEquipmentsInRange<TubingPlug>(equipments, tubingTop, tubingBottom, true)
                .Select(s => s.Location.Depth).OrderBy(l => l);
            var flowUnitDepths = GetFlowUnitDepths(equipments, tubingTop, tubingBottom);
            return !tubingPlugsLocations.Any() || flowUnitDepths.Any(s => DataHelper.AlmostGreaterThan(s, tubingPlugsLocations.Last()));
        }

        /// <summary>
        /// Bounds are compared within tolerance; includedTopAndBottom chooses inclusive or
        /// exclusive ends, and results are sorted by depth.
        /// </summary>
        private IEnumerable<T> GetEquipmentsInRange<T>(IEnumerable<Equipment> equipments, double tubingTop, double tubingBottom, bool includedTopAndBottom = true) where T : Equipment
        {
            if (!includedTopAndBottom)
            {
                return equipments.OfType<T>()
                    .Where(eq => DataHelper.AlmostGreaterThan(eq.Location.Depth, tubingTop) && DataHelper.AlmostLessThan(eq.Location.Depth, tubingBottom))
                    .OrderBy(l => l.Location.Depth);
            }

            return equipments.OfType<T>()
                .Where(eq => DataHelper.AlmostGreaterThanOrEqualTo(eq.Location.Depth, tubingTop) && DataHelper.AlmostLessThanOrEqualTo(eq.Location.Depth, tubingBottom))
                .OrderBy(l => l.Location.Depth);
        }

        /// <summary>
        /// A perforation is dropped only when it starts above the range top and ends below the
        /// range bottom: with range 2000–2500, 1900–2100 is kept and 1900–2600 is dropped.
        /// </summary>
        private IEnumerable<Perforation> GetPerforationsInRange(IEnumerable<Equipment> equipments, double tubingTop, double tubingBottom)
        {
            return equipments.OfType<Perforation>()
                .Where(eq => !DataHelper.AlmostLessThan(eq.Location.DownholeLocation.TopMeasuredDepth, tubingTop) ||
                             !DataHelper.AlmostGreaterThan(eq.Location.DownholeLocation.BottomMeasuredDepth, tubingBottom))
                .OrderBy(l => l.Location.Depth);
        }

        /// <summary>
        /// Tail pipe flow needs TubingString with a tail pipe, a casing, no packer strictly between
        /// the tubing bottom and the tail pipe top, some perforation from the tail pipe top to the
        /// casing length, and a valid tail pipe section.
        /// </summary>
        private bool IsTailPipeFlowPossible(IEnumerable<Equipment> equipments, WellString casing, WellString tubing)
        {
            if (TubingString == null || TubingString.FirstTailPipe == null || casing == null)
            {
                return false;
            }

            double tubingBottom = tubing.CalcTotalLengthTubingOnly();
            // For a concentric inner string shorter than the outer, the gap is measured from the
            // longer tubing's bottom.
            if (wellStringTopBottomHelper.IsConcentricString && tubing.IsInnerString && wellStringTopBottomHelper.InnerIsShorterThanOuter)
            {
                tubingBottom = wellStringTopBottomHelper.BottomLongerTubing;
            }

            var packersAboveTailPipe = GetEquipmentsInRange<Packer>(equipments, tubingBottom, TubingString.FirstTailPipe.TopMeasuredDepth, false);
            if (packersAboveTailPipe.Any())
            {
                return false;
            }

            var perforations = GetPerforationsInRange(equipments, TubingString.FirstTailPipe.TopMeasuredDepth, casing.CalcTotalLength(true));
            if (!perforations.Any())
            {
                return false;
            }

            var tailPipeSections = TubingString.ValidOrderedSections.Where(s => s.IsTailPipe);
            return tailPipeSections.Any();
        }

        /// <summary>
        /// Adds the other concentric tubing's active gas lift valves when the tubing being
        /// processed is the inner one and injection is not through the outer tubing, or is the
        /// outer one and it is. For the inner string the outer must be longer and plugged at or
        /// above the inner bottom, and only valves at or below the inner bottom are added.
        /// </summary>
        private void AddGasLiftValvesOfOtherConcentricTubing(List<Equipment> equipments, WellString tubing)
        {
            if (!wellStringTopBottomHelper.Well.UseGasliftValve || !wellStringTopBottomHelper.IsConcentricString)
            {
                return;
            }

            if (tubing.IsInnerString == wellStringTopBottomHelper.Well.IsInjectionThroughOuterTubing)
            {
                return;
            }

            WellString otherTubing = tubing.IsInnerString ? wellStringTopBottomHelper.OuterTubing : wellStringTopBottomHelper.InnerTubing;
            var gasLiftValves = otherTubing.EquipmentsInRangeNotTailPipe(null).OfType<GasLiftInjection>().Where(IsEquipmentActiveWithInactiveIgnoreMode);
            if (tubing.IsInnerString)
            {
                if (!wellStringTopBottomHelper.InnerIsShorterThanOuter)
                {
                    return;
                }

                var outerTubingPlugs = wellStringTopBottomHelper.OuterTubing.DownholeEquipment.OfType<TubingPlug>().Where(
                    u => IsEquipmentActiveWithInactiveIgnoreMode(u) &&
                         DataHelper.AlmostLessThanOrEqualTo(u.Location.Depth, wellStringTopBottomHelper.BottomInnerTubing));
                if (!outerTubingPlugs.Any())
                {
                    return;
                }

                gasLiftValves = gasLiftValves.Where(g => DataHelper.AlmostGreaterThanOrEqualTo(g.Location.Depth, wellStringTopBottomHelper.BottomInnerTubing));
            }

            equipments.AddRange(gasLiftValves);
        }

        /// <summary>
        /// For a concentric inner string shorter than the outer, adds the outer tubing's active
        /// flow control valves in the short-long range.
        /// </summary>
        private void AddOuterTubingFcvsInShortLongRange(List<Equipment> equipments)
        {
            if (!wellStringTopBottomHelper.IsConcentricString)
            {
                return;
            }

            if (!wellStringTopBottomHelper.InnerIsShorterThanOuter || wellStringTopBottomHelper.ShortLongRange == null)
            {
                return;
            }

            var fcvs = wellStringTopBottomHelper.OuterTubing.ActiveEquipmentsInRange(wellStringTopBottomHelper.ShortLongRange, true).OfType<FlowControlValve>();
            equipments.AddRange(fcvs);
        }

        /// <summary>
        /// For a concentric inner string longer than the outer, keeps inner valves in the
        /// short-long range that lie above the shallowest in-range casing packer, provided the
        /// outer tubing has no active plug. It then adds flow-unit nodes from the deepest kept
        /// valve down and, with a tail pipe, tail-top and tubing-end nodes on both sides.
        /// </summary>
        private void AddInnerTubingFcvsInShortLongRange(List<Equipment> equipments)
        {
            if (!wellStringTopBottomHelper.IsConcentricString)
            {
                return;
            }

            if (wellStringTopBottomHelper.InnerIsShorterThanOuter || wellStringTopBottomHelper.ShortLongRange == null)
            {
                return;
            }

            var fcvs = wellStringTopBottomHelper.InnerTubing.ActiveEquipmentsInRange(wellStringTopBottomHelper.ShortLongRange, true).OfType<FlowControlValve>().ToList();
            if (!fcvs.Any())
            {
                return;
            }

            bool hasPlugInOuterTubing = wellStringTopBottomHelper.OuterTubing.DownholeEquipment.OfType<TubingPlug>().Any(
                t => IsEquipmentActiveWithInactiveIgnoreMode(t) &&
                     DataHelper.AlmostLessThanOrEqualTo(t.Location.Depth, wellStringTopBottomHelper.BottomOuterTubing));
            var packers = wellStringTopBottomHelper.Casing.DownholeEquipment.OfType<Packer>()
                .Where(pk => IsEquipmentActiveWithInactiveIgnoreMode(pk) && wellStringTopBottomHelper.IsWithinLongAndShort(pk.Location.Depth))
                .OrderBy(p => p.Location.Depth)
                .ToList();
            if (!packers.Any() || hasPlugInOuterTubing)
            {
                return;
            }

            fcvs = fcvs.Where(f => DataHelper.AlmostLessThan(f.Location.Depth, packers[0].Location.Depth))
                .OrderBy(l => l.Location.Depth)
                .ToList();
            if (!fcvs.Any())
            {
                return;
            }

            DoubleRange range = new DoubleRange(fcvs.Last().Location.Depth, wellStringTopBottomHelper.BottomInnerTubing);
            // These nodes go straight into the node lists during GenerateNodes, which sorts both
            // lists at its end, so insertion order does not matter.
            AddInnerTubingFlowUnitNodes(range);
            if (TubingString != null && TubingString.FirstTailPipe != null)
            {
                double tailTopDepth = GetTailPipeVirtualSlidingSleeveDepth(wellStringTopBottomHelper.InnerTubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, TubingString);
                tubingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(wellStringTopBottomHelper.InnerTubing, tailTopDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, tailTopDepth));
                casingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(wellStringTopBottomHelper.Casing, tailTopDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, tailTopDepth));
                double innerTubingLength = wellStringTopBottomHelper.InnerTubing.CalcTotalLength(true);
                TubingFlowPathNode innerTubingNode = new TubingFlowPathNode(wellStringTopBottomHelper.InnerTubing, null, innerTubingLength);
                tubingPath.Add(innerTubingNode);
                TubingFlowPathNode casingNode = new TubingFlowPathNode(wellStringTopBottomHelper.Casing, null, innerTubingLength);
                casingPath.Add(casingNode);
            }

            equipments.AddRange(fcvs);
        }

        /// <summary>
        /// Without a plug in the range the inner tubing bottom node is added; with one, only the
        /// deepest sleeve, flow control valve or separator ESP in the range gets a node pair.
        /// </summary>
        private void AddInnerTubingFlowUnitNodes(DoubleRange range)
        {
            var equipments = wellStringTopBottomHelper.InnerTubing.ActiveEquipmentsInRange(range, true).ToList();
            if (!equipments.OfType<TubingPlug>().Any())
            {
                AddInnerTubingBottomNode();
                return;
            }

            var flowUnits = GetOrderedFlowUnits(equipments);
            if (!flowUnits.Any())
            {
                return;
            }

            Equipment lastFlowUnit = flowUnits.Last();
            AddFlowUnitNodes(lastFlowUnit);
        }

        private void AddInnerTubingBottomNode()
        {
            TubingFlowPathNode node = new TubingFlowPathNode(wellStringTopBottomHelper.InnerTubing, null, wellStringTopBottomHelper.BottomInnerTubing);
            tubingPath.Add(node);
        }

        /// <summary>
        /// OfType matches subclasses, unlike the exact-type checks used elsewhere; the combined
        /// list is sorted by depth.
        /// </summary>
        private List<Equipment> GetOrderedFlowUnits(IEnumerable<Equipment> equipments)
        {
            var slidingSleeves = equipments.OfType<SlidingSleeve>();
            var fcvs = equipments.OfType<FlowControlValve>();
            var esps = equipments.OfType<ESP>().Where(eq => eq.HasGasSeparator);
            return slidingSleeves.Cast<Equipment>()
                .Concat(fcvs)
                .Concat(esps)
                .OrderBy(e => e.Location.Depth)
                .ToList();
        }

        /// <summary>
        /// The same flow unit gets one node on the inner tubing and one on the casing, so the
        /// traversal can cross between them at that depth.
        /// </summary>
        private void AddFlowUnitNodes(Equipment flowUnit)
        {
            FlowPathNode tubingNode = CreateFlowUnitNode(flowUnit, wellStringTopBottomHelper.InnerTubing);
            FlowPathNode casingNode = CreateFlowUnitNode(flowUnit, wellStringTopBottomHelper.Casing);
            tubingPath.Add(tubingNode);
            casingPath.Add(casingNode);
        }

        /// <summary>
        /// Checked in this order, so an equipment matching several tests gets the first matching
        /// node type; other types throw.
        /// </summary>
        private FlowPathNode CreateFlowUnitNode(Equipment equipment, WellString wellString)
        {
            if (equipment is ESP)
            {
                return new EspFlowPathNode(equipment, wellString, null);
            }

            if (equipment is FlowControlValve fcv)
            {
                return new SlidingSleevePathNode(fcv, wellString, null, _isInactiveIgnoreMode);
            }

            if (equipment is SlidingSleeve slidingSleeve)
            {
                return new SlidingSleevePathNode(slidingSleeve, wellString, null, _isInactiveIgnoreMode);
            }

            throw new ArgumentException("Unsupported flow unit type", nameof(equipment));
        }

        /// <summary>
        /// Gathers casing and tubing equipment, keeps good, active items at valid depths, then
        /// builds casing-side nodes (top, tail pipe and ESP virtual nodes, perforations, bottom
        /// stop, tubing-bottom split, equipment) and tubing-side nodes (top sink, bottom split,
        /// equipment, measurement points, concentric extras), sorting both lists last.
        /// </summary>
        private void GenerateNodes(WellString casing, WellString tubing)
        {
            TubingSection firstTailPipe = TubingString.FirstTailPipe;
            // Decides which sleeves and flow control valves may be added; its AllowAll is cleared
            // below when tail pipe flow is impossible in a dual string.
            var canAddFlowThroughEquipment = new FlowPathCanAddFlowThroughEquipment(TubingString);
            WellHead wellHead = null;
            var equipments = new List<Equipment>();
            if (casing != null)
            {
                equipments.AddRange(casing.EquipmentsInRange());
                wellHead = casing.Borehole.WellHead;
            }

            if (tubing != null)
            {
                equipments.AddRange(GetTubingAndTailPipeEquipments(tubing));
                wellHead = tubing.Borehole.WellHead;
                AddGasLiftValvesOfOtherConcentricTubing(equipments, tubing);
                if (tubing.IsInnerString && wellStringTopBottomHelper.InnerIsShorterThanOuter)
                {
                    AddOuterTubingFcvsInShortLongRange(equipments);
                }

                if (tubing.IsOuterString && wellStringTopBottomHelper.InnerIsLongerThanOuter)
                {
                    AddInnerTubingFcvsInShortLongRange(equipments);
                }
            }

            bool hasTailPipe = wellHead != null && firstTailPipe != null && wellHead.WellType == WellType.Advanced;
            // The cast throws when an equipment is not a DomainObjectBase.
            equipments = equipments.Where(e => ((DomainObjectBase)e).IsGood && IsEquipmentActiveWithInactiveIgnoreMode(e) && IsValidLocation(e)).ToList();

            var topDepths = new List<double>();
            if (casing != null)
            {
                var casingSections = casing.GetSections().Where(item => DataHelper.IsNotNaN(item.TopMeasuredDepth));
                topDepths.AddRange(casingSections.Select(item => item.TopMeasuredDepth));
                topDepths.Sort();
            }

            // Zero when there is no casing or no section top is known.
            double casingTop = topDepths.Count == 0 ? 0 : topDepths[0];
            double casingBottom = casing == null ? 0 : casing.CalcTotalLength(true);

            topDepths = new List<double>();
            if (tubing != null)
            {
                var tubingSections = tubing.RetrieveSections(SectionType.Tubing)
                    .Concat(TubingString.RetrieveSections(SectionType.TailPipe))
                    .Where(item => DataHelper.IsNotNaN(item.TopMeasuredDepth));
                topDepths.AddRange(tubingSections.Select(item => item.TopMeasuredDepth));
                topDepths.Sort();
            }

            double tubingTop = topDepths.Count == 0 ? 0 : topDepths[0];
            double tubingBottom = 0;
            if (tubing != null)
            {
                // With a tail pipe the bottom is the whole tubing string including tail pipe; a
                // failed tail pipe check below resets it to the tubing-only length.
                tubingBottom = hasTailPipe ? TubingString.CalcTotalLengthTubingString(true, true) : tubing.CalcTotalLengthTubingOnly();
            }

            FlowPathNode node;
            if (casing != null)
            {
                node = new TubingFlowPathNode(casing, null, casingTop);
                // Annulus loops make the casing top a source; otherwise it is a sink where flow
                // leaves.
                node.FlowEffect = createCasingFlowAtTopOfString ? FlowEffectType.enFlowSource : FlowEffectType.enFlowSink;
                casingPath.Add(node);
                if (hasTailPipe && tubing != null)
                {
                    canTailPipeFlow = IsTailPipeFlowPossible(equipments, casing, tubing);
                    if (canTailPipeFlow)
                    {
                        AddTailPipeVirtualNodes(casing, tubing, equipments, tubingTop);
                    }
                    else
                    {
                        double packerDepth = GetTailPipeVirtualPackerDepth(tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, TubingString);
                        // When tail pipe flow is impossible, a virtual packer at the tail pipe top
                        // plus 0.04 closes the annulus there.
                        casingPath.Add(PackerFlowPathNode.VirtualNode(casing, packerDepth));
                        if (wellHead.TubingConfig == TubingConfigType.DualString)
                        {
                            canAddFlowThroughEquipment.AllowAll = false;
                        }

                        tubingBottom = tubing.CalcTotalLengthTubingOnly();
                    }
                }

                AddEspVirtualNodes(casing, tubing, equipments);
                // Perforations come from their own builder, which may split distributed
                // perforations into segments.
                var perforationNodes = createPerforationNodesForDualString(casing, casing.Borehole.TubingWellStringsForCurrentConfiguration, equipments, tubingTop, tubing).ToList();
                casingPath.AddRange(perforationNodes);
                node = new TubingFlowPathNode(casing, null, casingBottom);
                node.FlowEffect = FlowEffectType.enFlowStop;
                // The stop node sits one unit below the casing length.
                node.MD += 1;
                casingPath.Add(node);
            }

            if (tubing != null)
            {
                // The casing-side split at the tubing bottom is omitted only for a concentric
                // inner string shorter than the outer when tail pipe flow is impossible.
                if (!wellStringTopBottomHelper.IsConcentricString || !wellStringTopBottomHelper.InnerIsShorterThanOuter || !tubing.IsInnerString || canTailPipeFlow)
                {
                    node = new TubingFlowPathNode(casing, null, tubingBottom);
                    node.FlowEffect = FlowEffectType.enFlowSplit;
                    casingPath.Add(node);
                }

                if (ShouldAddOtherTubingBottomNode(tubing))
                {
                    // The second tubing uses the first tubing's bottom, and any other tubing uses
                    // the second tubing's bottom.
                    double otherTubingBottom = tubing.TubingSectionsType == TubingSectionsType.SecondTubing
                        ? wellStringTopBottomHelper.BottomFirstTubing
                        : wellStringTopBottomHelper.BottomSecondTubing;
                    TubingFlowPathNode otherTubingBottomNode = new TubingFlowPathNode(casing, null, otherTubingBottom);
                    casingPath.Add(otherTubingBottomNode);
                }
            }

            foreach (Equipment equipment in equipments)
            {
                if (equipment is Packer)
                {
                    node = new PackerFlowPathNode(equipment, casing, null);
                }
                else if (equipment is Choke || equipment is EngineKeywords)
                {
                    var location = equipment.Location as DownholeLocation;
                    // A choke or engine keyword at or inside the tubing span is skipped here and
                    // picked up on the tubing side instead; with tubing 0–2000, a choke at 1500
                    // goes to tubing, one at 2500 to casing.
                    if (location == null ||
                        (tubing != null && !(tubingTop > location.TopMeasuredDepth) && !(tubingBottom < location.TopMeasuredDepth)))
                    {
                        continue;
                    }

                    node = new OtherEquipmentFlowPathNode(equipment, casing, null);
                }
                else if (equipment is SlidingSleeve casingSleeve && canAddFlowThroughEquipment.CanAdd(equipment))
                {
                    if (!_isInactiveIgnoreMode && !casingSleeve.IsOpen)
                    {
                        continue;
                    }

                    node = new SlidingSleevePathNode(casingSleeve, casing, null, _isInactiveIgnoreMode);
                }
                else if (equipment is FlowControlValve casingFcv && canAddFlowThroughEquipment.CanAdd(equipment))
                {
                    if (!_isInactiveIgnoreMode && !casingFcv.IsActive)
                    {
                        continue;
                    }

                    node = new SlidingSleevePathNode(casingFcv, casing, null, _isInactiveIgnoreMode);
                }
                else
                {
                    // The last branch also skips perforations, which were already added as
                    // perforation nodes, and all other unmatched types.
                    if (!_isAdvancedWell)
                    {
                        continue;
                    }

                    var gasLiftValve = equipment as GasLiftInjection;
                    if (gasLiftValve == null ||
                        tubing == null ||
                        !tubing.Borehole.WellHead.UseGasliftValve ||
                        (!_isInactiveIgnoreMode && !gasLiftValve.IsActive) ||
                        !getValidGasLiftValveForFlowAllocation(gasLiftValve))
                    {
                        continue;
                    }

                    node = new GasLiftInjectionValvePathNode(gasLiftValve, casing, null, _isInactiveIgnoreMode);
                }

                casingPath.Add(node);
            }

            // Measurement points become nodes only in wells that are not advanced.
            if (casing != null && !wellHead.IsAdvancedType())
            {
                foreach (MeasurementPoint measurement in casing.Measurements)
                {
                    node = new NodalFlowPathNode(measurement, casing, null);
                    casingPath.Add(node);
                }
            }

            // Sorted with FlowPathNode's default comparison; neighbour lookups rely on this order.
            casingPath.Sort();
            if (tubing != null)
            {
                node = new TubingFlowPathNode(tubing, null, tubingTop);
                node.FlowEffect = FlowEffectType.enFlowSink;
                // Tubing top is the sink and tubing bottom the split, the counterpart of the
                // casing-side split.
                tubingPath.Add(node);
                node = new TubingFlowPathNode(tubing, null, tubingBottom);
                node.FlowEffect = FlowEffectType.enFlowSplit;
                tubingPath.Add(node);
                foreach (Equipment equipment in equipments)
                {
                    if (equipment is SlidingSleeve tubingSleeve)
                    {
                        // In ignore mode the open state and the CanAdd filter are both bypassed
                        // for tubing-side sleeves.
                        if (!_isInactiveIgnoreMode && (!tubingSleeve.IsOpen || !canAddFlowThroughEquipment.CanAdd(equipment)))
                        {
                            continue;
                        }

                        node = new SlidingSleevePathNode(tubingSleeve, tubing, null, _isInactiveIgnoreMode);
                    }
                    else if (equipment is FlowControlValve tubingFcv)
                    {
                        if (!_isInactiveIgnoreMode && (!IsEquipmentActiveWithInactiveIgnoreMode(tubingFcv) || !canAddFlowThroughEquipment.CanAdd(equipment)))
                        {
                            continue;
                        }

                        node = new SlidingSleevePathNode(tubingFcv, tubing, null, _isInactiveIgnoreMode);
                    }
                    else if (equipment is GasLiftInjection tubingGasLiftValve)
                    {
                        // Gas lift valves not used for flow still get a generic node, so they stay
                        // in the tubing list as plain equipment.
                        if (_isAdvancedWell &&
                            (_isInactiveIgnoreMode || tubingGasLiftValve.IsActive) &&
                            tubing.Borehole.WellHead.UseGasliftValve)
                        {
                            node = new GasLiftInjectionValvePathNode(tubingGasLiftValve, tubing, null, _isInactiveIgnoreMode);
                        }
                        else
                        {
                            node = new OtherEquipmentFlowPathNode(equipment, tubing, null);
                        }
                    }
                    else if (equipment is TubingPlug)
                    {
                        // A plug is modelled as a packer-type node on the tubing, a barrier inside
                        // it.
                        node = new PackerFlowPathNode(equipment, tubing, null);
                    }
                    else if (equipment is Packer || equipment is Perforation)
                    {
                        // Packers and perforations belong to the casing side only.
                        continue;
                    }
                    else if (equipment is Choke choke)
                    {
                        var chokeLocation = choke.Location as DownholeLocation;
                        if (chokeLocation == null ||
                            !(tubingTop <= chokeLocation.TopMeasuredDepth) ||
                            !(chokeLocation.TopMeasuredDepth <= tubingBottom))
                        {
                            continue;
                        }

                        node = new OtherEquipmentFlowPathNode(equipment, tubing, null);
                    }
                    else if (equipment is ESP esp && _isAdvancedWell && esp.HasGasSeparator)
                    {
                        node = new EspFlowPathNode(equipment, tubing, null);
                    }
                    else
                    {
                        node = new OtherEquipmentFlowPathNode(equipment, tubing, null);
                    }

                    tubingPath.Add(node);
                }

                if (!wellHead.IsAdvancedType())
                {
                    foreach (MeasurementPoint measurement in tubing.Measurements)
                    {
                        node = new NodalFlowPathNode(measurement, tubing, null);
                        tubingPath.Add(node);
                    }
                }

                if (wellStringTopBottomHelper.IsConcentricString)
                {
                    // In a concentric pair with a shorter inner string, the outer tubing gets a
                    // node: at the inner bottom when processing the outer, or at its own bottom
                    // when processing the inner and no active outer plug sits at or below the
                    // inner bottom.
                    if (wellStringTopBottomHelper.InnerIsShorterThanOuter)
                    {
                        var plugsBelowInnerTubing = wellStringTopBottomHelper.OuterTubing.DownholeEquipment.OfType<TubingPlug>().Where(
                            b => IsEquipmentActiveWithInactiveIgnoreMode(b) &&
                                 DataHelper.AlmostGreaterThanOrEqualTo(b.Location.Depth, wellStringTopBottomHelper.BottomInnerTubing));
                        if (!plugsBelowInnerTubing.Any() || tubing.IsOuterString)
                        {
                            double outerTubingDepth = tubing.IsOuterString ? wellStringTopBottomHelper.BottomInnerTubing : wellStringTopBottomHelper.BottomOuterTubing;
                            WellString outerTubing = wellStringTopBottomHelper.OuterTubing;
                            TubingFlowPathNode outerTubingNode = new TubingFlowPathNode(outerTubing, null, outerTubingDepth);
                            tubingPath.Add(outerTubingNode);
                        }
                    }

                    if (tubing.IsOuterString)
                    {
                        // While the outer string is processed, inner-tubing separator ESPs in the
                        // shared span get virtual nodes placed on the outer tubing.
                        AddInnerTubingEspVirtualNodes(wellStringTopBottomHelper.InnerTubing);
                    }
                }
            }

            tubingPath.Sort();
        }

        /// <summary>
        /// Non-concentric dual strings always add the node; concentric ones skip it only for the
        /// outer string when the inner is shorter.
        /// </summary>
        private bool ShouldAddOtherTubingBottomNode(WellString tubing)
        {
            if (!wellStringTopBottomHelper.IsDualOrConcentric)
            {
                return false;
            }

            if (!wellStringTopBottomHelper.IsConcentricString)
            {
                return true;
            }

            return !wellStringTopBottomHelper.InnerIsShorterThanOuter || tubing.IsInnerString;
        }

        /// <summary>
        /// TailTop gives the tail pipe top, TubingBottom gives the tubing-only length, and any
        /// other type gives NaN.
        /// </summary>
        public static double GetTailPipeVirtualSlidingSleeveDepth(WellString tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes locationType, WellString tailPipeWellString)
        {
            if (locationType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop)
            {
                double tailPipeTop = tailPipeWellString.FirstTailPipe.TopMeasuredDepth;
                return tailPipeTop;
            }

            if (locationType != SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom)
            {
                return double.NaN;
            }

            double tubingBottom = tubing.CalcTotalLengthTubingOnly();
            return tubingBottom;
        }

        /// <summary>
        /// Same positions shifted down: tail pipe top 2500 gives 2500.04, tubing length 2000 gives
        /// 2001; other types give NaN.
        /// </summary>
        public static double GetTailPipeVirtualPackerDepth(WellString tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes locationType, WellString tailPipeWellString)
        {
            if (locationType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop)
            {
                double tailPipeTop = tailPipeWellString.FirstTailPipe.TopMeasuredDepth;
                return tailPipeTop + 0.04;
            }

            if (locationType != SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom)
            {
                return double.NaN;
            }

            double tubingBottom = tubing.CalcTotalLengthTubingOnly();
            return tubingBottom + 1;
        }

        /// <summary>
        /// Adds a virtual node pair, on tubing and casing, 0.3 above each active separator ESP of
        /// this tubing, e.g. ESP at 1800 gives 1799.7. Concentric inner-string ESPs at or above the
        /// shorter tubing bottom are left to AddInnerTubingEspVirtualNodes.
        /// </summary>
        private void AddEspVirtualNodes(WellString casing, WellString tubing, List<Equipment> equipments)
        {
            if (!_isAdvancedWell)
            {
                return;
            }

            var esps = equipments.OfType<ESP>()
                .Where(eq => eq.HasGasSeparator && IsEquipmentActiveWithInactiveIgnoreMode(eq) && eq.WellString.Id == tubing.Id)
                .OrderBy(l => l.Location.Depth);
            foreach (ESP esp in esps)
            {
                if (!wellStringTopBottomHelper.IsConcentricString ||
                    !DataHelper.AlmostLessThanOrEqualTo(esp.Location.Depth, wellStringTopBottomHelper.BottomShorterTubing) ||
                    !esp.WellString.IsInnerString)
                {
                    double virtualDepth = esp.Location.Depth - 0.3;
                    tubingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(tubing, virtualDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.Esp, esp.Location.Depth));
                    casingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(casing, virtualDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.Esp, esp.Location.Depth));
                }
            }
        }

        /// <summary>
        /// Called with the inner tubing; adds a tubing-side virtual node on the outer tubing 0.3
        /// above each inner separator ESP at or above the shorter tubing bottom, with no
        /// casing-side partner.
        /// </summary>
        private void AddInnerTubingEspVirtualNodes(WellString tubing)
        {
            if (!_isAdvancedWell)
            {
                return;
            }

            if (!wellStringTopBottomHelper.IsConcentricString || !tubing.IsInnerString)
            {
                return;
            }

            var equipments = GetTubingAndTailPipeEquipments(tubing);
            var esps = equipments.OfType<ESP>()
                .Where(eq => eq.HasGasSeparator && IsEquipmentActiveWithInactiveIgnoreMode(eq) && eq.WellString.Id == tubing.Id)
                .OrderBy(l => l.Location.Depth);
            foreach (ESP esp in esps)
            {
                if (DataHelper.AlmostLessThanOrEqualTo(esp.Location.Depth, wellStringTopBottomHelper.BottomShorterTubing))
                {
                    double virtualDepth = esp.Location.Depth - 0.3;
                    tubingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(wellStringTopBottomHelper.OuterTubing, virtualDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.Esp, esp.Location.Depth));
                }
            }
        }

        /// <summary>
        /// Single strings filter the given list by string reference. Otherwise it reads all
        /// wellhead equipment that is active, at a valid depth and on this string; for the second
        /// tubing it also adds the first tubing's equipment from its tail pipe top down.
        /// </summary>
        private IEnumerable<T> GetEquipmentsOfType<T>(List<Equipment> allEquip, WellString tubing) where T : Equipment
        {
            WellHead wellHead = tubing.Borehole.WellHead;
            if (wellHead.TubingConfig == TubingConfigType.SingleString)
            {
                return allEquip.OfType<T>().Where(e => e.WellString == tubing);
            }

            var equipments = wellHead.Equipments.OfType<T>()
                .Where(e => IsEquipmentActiveWithInactiveIgnoreMode(e) && e.WellString == tubing && IsValidLocation(e));
            if (tubing.TubingSectionsType == TubingSectionsType.SecondTubing && tubing.Borehole.TubingWellString.HasTailPipe)
            {
                TubingSection firstTs = tubing.Borehole.TubingWellString.ValidOrderedSections.FirstOrDefault(t => t.IsTailPipe);
                if (firstTs != null && DataHelper.IsNotNaN(firstTs.TopMeasuredDepth))
                {
                    // The recursive call is made on the first tubing, whose own call does not
                    // re-enter this branch unless that string is itself of SecondTubing type.
                    var tailPipeEquipments = GetEquipmentsOfType<T>(allEquip, tubing.Borehole.TubingWellString)
                        .Where(e => DataHelper.AlmostGreaterThanOrEqualTo(e.Location.Depth, firstTs.TopMeasuredDepth));
                    equipments = equipments.Concat(tailPipeEquipments);
                }
            }

            return equipments;
        }

        /// <summary>
        /// False when an active packer sits at the tubing depth. Otherwise true unless the deepest
        /// plug in the span has no sleeve, flow control valve or (when considered) gas lift valve
        /// below it. A concentric inner-shorter plug at or above the inner bottom is ignored.
        /// </summary>
        private bool needToAddBottomTubingLocation(List<Equipment> allEquipments,
                                                   double tubingTop,
                                                   double tubingDepth,
                                                   WellString tubing)
        {
            var slidingSleeves = GetEquipmentsInRange<SlidingSleeve>(GetEquipmentsOfType<SlidingSleeve>(allEquipments, tubing), tubingTop, tubingDepth, true);
            var fcvs = GetEquipmentsInRange<FlowControlValve>(GetEquipmentsOfType<FlowControlValve>(allEquipments, tubing), tubingTop, tubingDepth, true);
            IEnumerable<double> flowUnitDepths = slidingSleeves.Select(e => e.Location.Depth)
                .Concat(fcvs.Select(e => e.Location.Depth))
                .OrderBy(d => d);
            if (_considerGasliftValvesInWellboreFlow)
            {
                var gasLiftValves = GetEquipmentsInRange<GasLiftInjection>(GetEquipmentsOfType<GasLiftInjection>(allEquipments, tubing), tubingTop, tubingDepth, true)
                    .Where(IsEquipmentActiveWithInactiveIgnoreMode);
                flowUnitDepths = flowUnitDepths.Concat(gasLiftValves.Select(e => e.Location.Depth)).OrderBy(d => d);
            }

            if (allEquipments.OfType<Packer>().Any(p => IsEquipmentActiveWithInactiveIgnoreMode(p) && DataHelper.AlmostEqual(p.Location.Depth, tubingDepth)))
            {
                return false;
            }

            TubingPlug lastTubingPlug = GetEquipmentsInRange<TubingPlug>(GetEquipmentsOfType<TubingPlug>(allEquipments, tubing), tubingTop, tubingDepth, true).LastOrDefault();
            if (lastTubingPlug != null &&
                wellStringTopBottomHelper.IsConcentricString &&
                wellStringTopBottomHelper.InnerIsShorterThanOuter &&
                DataHelper.AlmostLessThanOrEqualTo(lastTubingPlug.Location.Depth, wellStringTopBottomHelper.BottomInnerTubing))
            {
                lastTubingPlug = null;
            }

            return lastTubingPlug == null || flowUnitDepths.Any(d => DataHelper.AlmostGreaterThan(d, lastTubingPlug.Location.Depth));
        }

        /// <summary>
        /// Adds the midpoint of two depths when it falls in the segment, e.g. 2000 and 2100 give
        /// 2050; a NaN input adds nothing, and the argument order does not matter.
        /// </summary>
        private static void splitDepthIfWithinRange(double item1, double item2, List<double> splitDepths, DoubleRange segmentRange)
        {
            if (DataHelper.IsNaN(item1) || DataHelper.IsNaN(item2))
            {
                return;
            }

            var splitDepthStart = Math.Min(item1, item2);
            var splitDepthEnd = Math.Max(item1, item2);

            var splitDepth = splitDepthStart + (splitDepthEnd - splitDepthStart) / 2;
            if (segmentRange.IsWithin(splitDepth))
            {
                splitDepths.Add(splitDepth);
            }
        }

        /// <summary>
        /// Returns a live view of the shared perforation dictionary, so nodes from earlier strings
        /// in the same borehole stay in it. Distributed perforations of advanced wells are cut at
        /// split depths from tubing bottoms, the tail pipe, packers, flow units, midpoints and the
        /// split helper, one node per segment.
        /// </summary>
        private IEnumerable<PerforationFlowPathNode> createPerforationNodesForDualString(
            WellString ds,
            IEnumerable<WellString> dualStrings,
            List<Equipment> equipments,
            double tubingTop,
            WellString ffuWs)
        {
            // Writes into the field dictionary; a later node with the same key replaces the
            // earlier one.
            void addFlowPath(PerforationFlowPathNode perforationNode)
            {
                var perforation = perforationNode.ParentObject as Perforation;
                if (perforation == null)
                {
                    return;
                }

                string key = perforation.IsDistributedCompletion()
                    ? string.Concat(perforationNode.PerforationName, "_Distributed")
                    : perforation.Name;
                perforationFlowPathNodes[key] = perforationNode;
            }

            var perforations = equipments.OfType<Perforation>();
            // Wells that are not advanced get one whole node per perforation, with no splitting.
            if (!this._isAdvancedWell)
            {
                foreach (Perforation perf in perforations)
                {
                    addFlowPath(new PerforationFlowPathNode(perf, ds, null, ffuWs));
                }

                return perforationFlowPathNodes.Values;
            }

            // Perforation key is combination of Perforation name and Tubing String name
            // Key is changed to Perforation name and well string id because perforation may flow in both tubings in recursion => path can be duplicate if names are used
            Dictionary<int, PerforationFlowPathNode> gliftValvePerforationNodes = new Dictionary<int, PerforationFlowPathNode>();
            var splitDistributedPerfs = new HashSet<int>();

            // Create path for all non distributed perforation path
            // Path for distributed perforation will be generated after generating path for all sectors
            var nonDistributedPerforations = perforations.Where(p => !p.IsDistributedCompletion());
            foreach (Perforation perf in nonDistributedPerforations)
            {
                addFlowPath(new PerforationFlowPathNode(perf, ds, null, ffuWs));
            }

            var distributedPerforation = perforations.Where(p => p.IsDistributedCompletion() && _isAdvancedWell).ToList();

            if (!distributedPerforation.Any())
            {
                return perforationFlowPathNodes.Values;
            }

            // Compared by exact runtime type in the filter below.
            var sleeveFcvTypes = new[] { typeof(SlidingSleeve), typeof(FlowControlValve), typeof(Packer) };

            var equipmentTypesThatCanCausePerfSplit =
                equipments.Where(
                    eq => sleeveFcvTypes.Contains(eq.GetType()))
                    .ToList();

            // Dual and concentric wells replace the list with the casing string's active packers
            // plus active sleeves, flow control valves and packers of each tubing, all at valid
            // depths.
            if (wellStringTopBottomHelper.IsDualOrConcentric)
            {
                // Reset list as only top packer depth is relevant to identify what is above perf in
                // the outer tubing
                equipmentTypesThatCanCausePerfSplit.Clear();
                equipmentTypesThatCanCausePerfSplit.AddRange(ds.ActivePackers.Where(IsValidLocation));

                foreach (var wellSting in dualStrings)
                {
                    equipmentTypesThatCanCausePerfSplit.AddRange(
                                                                       wellSting.DownholeEquipment.Where(
                                                                                 eq =>
                                                                                     IsEquipmentActiveWithInactiveIgnoreMode(eq) &&
                                                                                     sleeveFcvTypes.Contains(eq.GetType())&&
                                                                                     IsValidLocation(eq)));
                }
            }

            if (!dualStrings.Any())
            {
                return perforationFlowPathNodes.Values;
            }

            var splitDepths = new List<double>();
            var equipmentsByDepth = new Dictionary<double, Equipment>();
            var orderedSplitEquipments = new List<Equipment>();
            double tailPipeBottom = double.NaN;
            var hasCirculationNode = new Dictionary<int, bool>();
            // Per tubing, collects split depths: its bottom when flow can reach it, the tail pipe
            // top and bottom, and its relevant packers and flow units. It also records whether the
            // tubing has a circulation node.
            foreach (WellString tubing in dualStrings)
            {
                if (tubing == null)
                {
                    continue;
                }

                double tubingBottom = tubing.CalcTotalLengthTubingOnly();
                if (needToAddBottomTubingLocation(equipments, tubingTop, tubingBottom, tubing))
                {
                    // A concentric inner string shorter than the outer gets no bottom split and no
                    // circulation mark from this branch.
                    bool addTubingBottom = !wellStringTopBottomHelper.IsConcentricString ||
                                           !tubing.IsInnerString ||
                                           !wellStringTopBottomHelper.InnerIsShorterThanOuter;
                    if (addTubingBottom)
                    {
                        splitDepths.Add(tubingBottom);
                        hasCirculationNode[tubing.Id] = true;
                    }
                }
                else
                {
                    //add valve node to circulation node if it is within the short long range
                    var flowControlValves = tubing.EquipmentsInRangeNotTailPipeOrderedByDepth<FlowControlValve>(null);
                    var locations = flowControlValves.Select(e => e.Location.Depth);
                    if (locations.Any(d => wellStringTopBottomHelper.IsWithinLongAndShort(d)))
                    {
                        hasCirculationNode[tubing.Id] = true;
                    }
                }

                // The tail pipe top is added again for each tubing; duplicates are removed when
                // segment ends are built.
                if (TubingString.FirstTailPipe != null)
                {
                    splitDepths.Add(TubingString.FirstTailPipe.TopMeasuredDepth);
                    tailPipeBottom = TubingString.CalcTotalLengthTailPipeString();
                    if (needToAddBottomTubingLocation(equipments, TubingString.FirstTailPipe.TopMeasuredDepth, tailPipeBottom, tubing))
                    {
                        splitDepths.Add(tailPipeBottom);
                    }
                }

                // Keeps packers, this tubing's equipment and anything in the tail pipe span; each
                // tubing's chunk is sorted, but the accumulated list is not re-sorted as a whole.
                var equipmentInRange = equipmentTypesThatCanCausePerfSplit
                    .Where(eq => eq is Packer ||
                                 eq.WellString.Id == tubing.Id ||
                                 (wellStringTopBottomHelper.TailPipeRange != null && wellStringTopBottomHelper.TailPipeRange.IsWithin(eq.Location.Depth)))
                    .OrderBy(n => n.Location.Depth);
                orderedSplitEquipments.AddRange(equipmentInRange);

                foreach (var equip in orderedSplitEquipments)
                {
                    // Equipment at the same depth overwrites an earlier entry, so a segment sees
                    // only the last one.
                    equipmentsByDepth[equip.Location.Depth] = equip;
                }

                splitDepths.AddRange(orderedSplitEquipments.Select(e => e.Location.Depth));
            }

            // True only when exactly two tubings were recorded and both carry the mark.
            bool hasCirculationNodeInBothTubings = hasCirculationNode.Count == 2 && hasCirculationNode.All(e => e.Value);
            var flowPathPerforationHelper = wellStringTopBottomHelper.
                                                SetFlowPathPerforationHelper(perforations, hasCirculationNodeInBothTubings, _calcSplitPointDepth);
            foreach (Perforation perf in distributedPerforation)
            {
                // The split point of each perforation stays in splitDepths for the next ones, but
                // the range filter below discards depths outside each perforation.
                double? perforationSplitPointDepth = flowPathPerforationHelper.SplitDepth(perf);

                if (perforationSplitPointDepth.HasValue)
                {
                    splitDepths.Add(perforationSplitPointDepth.Value);
                }

                DoubleRange perfRange = new DoubleRange(perf.Location.DownholeLocation.TopMeasuredDepth,
                                                        perf.Location.DownholeLocation.BottomMeasuredDepth);
                var newPointsOnTubing = new List<double>(splitDepths);
                AddSplitDepthsBetweenFlowUnits(equipments, orderedSplitEquipments, newPointsOnTubing, perfRange, tailPipeBottom, wellStringTopBottomHelper);
                // Only depths strictly inside the perforation interval can split it.
                newPointsOnTubing = newPointsOnTubing.Where(d => perfRange.IsWithinExcludingStartEnd(d)).OrderBy(d => d).ToList();
                if (!newPointsOnTubing.Any())
                {
                    // An unsplit perforation is recorded at once for single strings and held back
                    // for other configurations until all perforations are done.
                    PerforationFlowPathNode node = new PerforationFlowPathNode(perf, ds, null, dualStrings.First());
                    if (ds.Borehole.TubingConfig == TubingConfigType.SingleString)
                    {
                        addFlowPath(node);
                    }
                    else
                    {
                        gliftValvePerforationNodes[perf.Id] = node;
                    }

                    continue;
                }

                newPointsOnTubing.Insert(0, perfRange.Start);
                newPointsOnTubing.Add(perfRange.End);
                // Ends are added, exact duplicates removed and the list sorted: perforation
                // 2000–2200 with interior points 2050 and 2120 gives segments 2000–2050, 2050–2120
                // and 2120–2200 with indices 0, 1 and 2.
                newPointsOnTubing = new List<double>(new HashSet<double>(newPointsOnTubing));
                newPointsOnTubing.Sort();

                for (int i = 0; i < newPointsOnTubing.Count - 1; i++)
                {
                    var segmentPerforationFlowPathNode = PerforationFlowPathNode.SplitPerforationFlowPathNode(perf,
                        ds,
                        dualStrings.First(),
                        newPointsOnTubing[i],
                        newPointsOnTubing[i + 1],
                        i,
                        equipmentsByDepth);

                    // A segment the node factory rejects is skipped, but a perforation with at
                    // least one accepted segment counts as split.
                    if (segmentPerforationFlowPathNode != null)
                    {
                        splitDistributedPerfs.Add(perf.Id);
                        addFlowPath(segmentPerforationFlowPathNode);
                    }
                }
            }

            foreach (var perforation in gliftValvePerforationNodes.Where(kvp => !splitDistributedPerfs.Contains(kvp.Key)))
            {
                addFlowPath(perforation.Value);
            }

            return perforationFlowPathNodes.Values;
        }

        /// <summary>
        /// Adds midpoints between consecutive sleeves or flow control valves on the same string in
        /// the same section (both above the tubing bottom, or both inside the tail pipe). It also
        /// adds midpoints toward the tubing bottom and the tail pipe bottom when flow units there
        /// are open to them, e.g. sleeves at 2000 and 2100 give 2050.
        /// </summary>
        private static void AddSplitDepthsBetweenFlowUnits(
            List<Equipment> allEquipments,
            List<Equipment> splitEquipments,
            List<double> splitDepths,
            DoubleRange perfRange,
            double tailPipeBottom,
            WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            var sleeveFcvTypes = new[] { typeof(SlidingSleeve), typeof(FlowControlValve) };
            // Pairs follow list order, which is only sorted within each tubing's chunk.
            var equipments = splitEquipments.Where(eq => eq.GetType() != typeof(Perforation)).ToList();
            for (int i = 0; i < equipments.Count; i++)
            {
                Equipment current = equipments[i];
                if (!sleeveFcvTypes.Contains(current.GetType()))
                {
                    continue;
                }

                Equipment next = i == equipments.Count - 1 ? null : equipments[i + 1];
                if (next == null)
                {
                    break;
                }

                if (sleeveFcvTypes.Contains(next.GetType()) && current.WellString.Id == next.WellString.Id)
                {
                    double tubingBottom = current.WellString.CalcTotalLengthTubingOnly();
                    bool isWithinSameSection = DataHelper.AlmostLessThan(current.Location.Depth, tubingBottom) &&
                                               DataHelper.AlmostLessThan(next.Location.Depth, tubingBottom);
                    if (!isWithinSameSection && DataHelper.IsNotNaN(tailPipeBottom))
                    {
                        DoubleRange tailPipeRange = new DoubleRange(tubingBottom, tailPipeBottom);
                        isWithinSameSection = tailPipeRange.IsWithinExcludingStartEnd(current.Location.Depth) &&
                                              tailPipeRange.IsWithinExcludingStartEnd(next.Location.Depth);
                    }

                    if (isWithinSameSection)
                    {
                        splitDepthIfWithinRange(current.Location.Depth, next.Location.Depth, splitDepths, perfRange);
                    }
                }
            }

            var flowUnits = splitEquipments.Where(eq => sleeveFcvTypes.Contains(eq.GetType())).ToList();
            if (flowUnits.Any())
            {
                // The bottom comes from the string of the last flow unit in the list, and the unit
                // chosen is the last one strictly above that bottom.
                double bottomOfTubing = flowUnits.Last().WellString.CalcTotalLengthTubingOnly();
                Equipment lastFlowUnit = flowUnits.LastOrDefault(e => e.Location.Depth < bottomOfTubing);
                if (lastFlowUnit != null && IsFlowUnitOpenToBottom(allEquipments, lastFlowUnit, bottomOfTubing))
                {
                    splitDepthIfWithinRange(lastFlowUnit.Location.Depth, bottomOfTubing, splitDepths, perfRange);
                }
            }

            // Without a tail pipe bottom or tail pipe range the tail pipe midpoint is skipped.
            if (DataHelper.IsNaN(tailPipeBottom) || wellStringTopBottomHelper.TailPipeRange == null)
            {
                return;
            }

            Equipment lastTailPipeEquipment = splitEquipments.LastOrDefault(e => wellStringTopBottomHelper.TailPipeRange.IsWithin(e.Location.Depth));
            if (lastTailPipeEquipment != null && IsFlowUnitOpenToBottom(allEquipments, lastTailPipeEquipment, tailPipeBottom))
            {
                splitDepthIfWithinRange(lastTailPipeEquipment.Location.Depth, tailPipeBottom, splitDepths, perfRange);
            }
        }

        /// <summary>
        /// Open when no active packer or plug sits between the flow unit and the bottom. Only the
        /// deepest active one is tested: sleeve 2000, bottom 2300 and deepest plug 2200 is blocked,
        /// a deepest plug at 1500 is open, and a plug at 2200 with a deeper packer at 2500 counts
        /// as open.
        /// </summary>
        private static bool IsFlowUnitOpenToBottom(List<Equipment> allEquipments, Equipment flowUnit, double bottomDepth)
        {
            if (flowUnit == null)
            {
                return false;
            }

            if (flowUnit.WellString.TubingSectionsType == TubingSectionsType.Casing)
            {
                return false;
            }

            if (DataHelper.AlmostGreaterThanOrEqualTo(flowUnit.Location.Depth, bottomDepth))
            {
                return false;
            }

            var plugAndPackerTypes = new[] { typeof(Packer), typeof(TubingPlug) };
            var plugsAndPackers = allEquipments.Where(e => plugAndPackerTypes.Contains(e.GetType())).ToList();
            // For dual-string wells the flow unit's own string adds its downhole packers and
            // plugs, which may repeat entries already in the list.
            if (flowUnit.WellString.Borehole.WellHead.IsDualString())
            {
                var tubingPlugsAndPackers = flowUnit.WellString.DownholeEquipment.Where(e => plugAndPackerTypes.Contains(e.GetType())).ToList();
                if (tubingPlugsAndPackers.Any())
                {
                    plugsAndPackers.AddRange(tubingPlugsAndPackers);
                }
            }

            Equipment lastActive = plugsAndPackers.OrderBy(e => e.Location.Depth).LastOrDefault(t => t.IsActive);
            if (lastActive == null)
            {
                return true;
            }

            DoubleRange range = new DoubleRange(flowUnit.Location.Depth, bottomDepth);
            return !range.IsWithin(lastActive.Location.Depth);
        }

        /// <summary>
        /// Places a virtual packer at the tail pipe top plus 0.04 on the casing and paired virtual
        /// sleeve nodes at the tail pipe top. Tubing-bottom virtual nodes follow when a flow unit
        /// sits below the last tubing plug; otherwise a plain casing node at the tubing bottom is
        /// added if none exists.
        /// </summary>
        private void AddTailPipeVirtualNodes(WellString casing, WellString tubing, List<Equipment> equipments, double tubingTop)
        {
            double packerDepth = GetTailPipeVirtualPackerDepth(tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, TubingString);
            casingPath.Add(PackerFlowPathNode.VirtualNode(casing, packerDepth));
            double tailTopDepth = GetTailPipeVirtualSlidingSleeveDepth(tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, TubingString);
            tubingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(tubing, tailTopDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, tailTopDepth));
            casingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(casing, tailTopDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop, tailTopDepth));
            if (!HasFlowUnitBelowLastTubingPlug(equipments, tubingTop, tubing.CalcTotalLengthTubingOnly()))
            {
                if (!_isAdvancedWell || !wellStringTopBottomHelper.HasTailPipe)
                {
                    return;
                }

                double tubingBottom = tubing.CalcTotalLengthTubingOnly();
                // Prevents a second casing tubing node at the tubing bottom depth.
                if (casingPath.OfType<TubingFlowPathNode>().Any(n => DataHelper.AlmostEqual(n.MD, tubingBottom)))
                {
                    return;
                }

                TubingFlowPathNode tubingBottomNode = new TubingFlowPathNode(casing, null, tubingBottom);
                casingPath.Add(tubingBottomNode);
                return;
            }

            double tubingBottomDepth = GetTailPipeVirtualSlidingSleeveDepth(tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom, TubingString);
            tubingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(tubing, tubingBottomDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom, tubingBottomDepth));
            // The casing-side tubing-bottom node is left out for a concentric inner string shorter
            // than the outer.
            if (!wellStringTopBottomHelper.IsConcentricString || !wellStringTopBottomHelper.InnerIsShorterThanOuter || !tubing.IsInnerString)
            {
                casingPath.Add(SlidingSleevePathNode.VirtualCalculationNode(casing, tubingBottomDepth, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom, tubingBottomDepth));
            }

            if (!createCasingFlowAtTopOfString ||
                tubing.Borehole.WellHead.TubingConfig == TubingConfigType.SingleString ||
                canTailPipeFlow)
            {
                return;
            }

            packerDepth = GetTailPipeVirtualPackerDepth(tubing, SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom, TubingString);
            casingPath.Add(PackerFlowPathNode.VirtualNode(casing, packerDepth));
        }

        /// <summary>
        /// Finds nodeFrom in its string's list by depth and parent object and returns the entry
        /// before it. It returns null at the list start, for a visited node, when stepping from a
        /// tubing tail-top virtual node back to a tubing-bottom one, or across the tail pipe
        /// boundary.
        /// </summary>
        internal static FlowPathNode GetPreviousNode(
            FlowPathNode nodeFrom,
            List<FlowPathNode> casingNodes,
            List<FlowPathNode> tubingNodes,
            Dictionary<FlowPathNode, bool> visitedNodes,
            WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            List<FlowPathNode> nodes = nodeFrom.ParentString.IsValidTubing ? tubingNodes : casingNodes;
            FlowPathNode sameNode = nodes.Find(node => IsSameNode(node, nodeFrom));
            if (sameNode != null)
            {
                int index = nodes.IndexOf(sameNode);
                if (index == 0)
                {
                    return null;
                }

                FlowPathNode previousNode = nodes[index - 1];
                if (!visitedNodes.ContainsKey(previousNode))
                {
                    if (previousNode is SlidingSleevePathNode previousSleeve &&
                        nodeFrom is SlidingSleevePathNode fromSleeve &&
                        previousSleeve.VirtualNodeType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom &&
                        fromSleeve.VirtualNodeType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop &&
                        previousSleeve.ParentString.IsValidTubing)
                    {
                        return null;
                    }

                    if (!IsTailPipeTransitionValid(nodeFrom, previousNode, wellStringTopBottomHelper))
                    {
                        return null;
                    }

                    return previousNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Mirror of GetPreviousNode toward the end of the list, blocking the step from a
        /// tubing-bottom virtual node to a tail-top one on tubing.
        /// </summary>
        internal static FlowPathNode GetNextNode(
            FlowPathNode nodeFrom,
            List<FlowPathNode> casingNodes,
            List<FlowPathNode> tubingNodes,
            Dictionary<FlowPathNode, bool> visitedNodes,
            WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            List<FlowPathNode> nodes = nodeFrom.ParentString.IsValidTubing ? tubingNodes : casingNodes;
            FlowPathNode sameNode = nodes.Find(node => IsSameNode(node, nodeFrom));
            if (sameNode != null)
            {
                int index = nodes.IndexOf(sameNode);
                if (index == nodes.Count - 1)
                {
                    return null;
                }

                FlowPathNode nextNode = nodes[index + 1];
                if (!visitedNodes.ContainsKey(nextNode))
                {
                    if (nextNode is SlidingSleevePathNode nextSleeve &&
                        nodeFrom is SlidingSleevePathNode fromSleeve &&
                        nextSleeve.VirtualNodeType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TailTop &&
                        fromSleeve.VirtualNodeType == SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom &&
                        nextSleeve.ParentString.IsValidTubing)
                    {
                        return null;
                    }

                    if (!IsTailPipeTransitionValid(nodeFrom, nextNode, wellStringTopBottomHelper))
                    {
                        return null;
                    }

                    return nextNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Nodes match at the same depth when both parents count as null objects or share the same
        /// parent reference, so two parentless nodes at one depth match each other and Find returns
        /// the first.
        /// </summary>
        private static bool IsSameNode(FlowPathNode node, FlowPathNode nodeFrom)
        {
            if (!DataHelper.AlmostEqual(node.MD, nodeFrom.MD))
            {
                return false;
            }

            if (DataHelper.IsNullObject(node.ParentObject) && DataHelper.IsNullObject(nodeFrom.ParentObject))
            {
                return true;
            }

            return node.ParentObject == nodeFrom.ParentObject;
        }

        /// <summary>
        /// Only tubing-to-tubing steps are restricted; with no tail pipe, or when either node is on
        /// casing, any step is allowed.
        /// </summary>
        private static bool IsTailPipeTransitionValid(FlowPathNode fromNode, FlowPathNode toNode, WellStringTopBottomHelper wellStringTopBottomHelper)
        {
            DoubleRange tailPipeRange = wellStringTopBottomHelper.TailPipeRange;
            if (tailPipeRange == null)
            {
                return true;
            }

            if (fromNode.ParentString.IsValidCasing || toNode.ParentString.IsValidCasing)
            {
                return true;
            }

            // Both nodes must be either inside or outside of the tail pipe
            return tailPipeRange.IsWithin(fromNode.MD) == tailPipeRange.IsWithin(toNode.MD);
        }

        /// <summary>
        /// Only tubing, sleeve, flow control valve and gas lift valve nodes can join the two
        /// strings or pull in nodes at the same depth.
        /// </summary>
        private static bool IsConnectableNodeType(FlowPathNode node)
        {
            if (node == null)
            {
                return false;
            }

            var connectableTypes = new[] { FlowPathNodeType.Tubing, FlowPathNodeType.SlidingSleeve, FlowPathNodeType.Fcv, FlowPathNodeType.GasLiftValve };
            return connectableTypes.Contains(node.FlowPathNodeType);
        }

        /// <summary>
        /// Searches the opposite list for a node at the same depth with the same runtime type; it
        /// must be connectable and unvisited.
        /// </summary>
        internal static FlowPathNode GetMatchingNodeOnOtherString(
            FlowPathNode nodeFrom,
            List<FlowPathNode> casingNodes,
            List<FlowPathNode> tubingNodes,
            Dictionary<FlowPathNode, bool> visitedNodes)
        {
            List<FlowPathNode> nodes = nodeFrom.ParentString.IsValidTubing ? casingNodes : tubingNodes;
            FlowPathNode matchingNode = nodes.Find(node => DataHelper.AlmostEqual(node.MD, nodeFrom.MD) && node.GetType() == nodeFrom.GetType());
            if (!IsConnectableNodeType(matchingNode))
            {
                return null;
            }

            if (visitedNodes.ContainsKey(matchingNode))
            {
                return null;
            }

            return matchingNode;
        }

        /// <summary>
        /// One line per path, e.g. "FlowPath: A(B) -&gt; C()", where a node without a parent object
        /// shows empty brackets.
        /// </summary>
        public IEnumerable<string> ConvertFlowPathsToString()
        {
            var result = new List<string>();
            foreach (FlowPath flowPath in FlowPaths)
            {
                string line = "FlowPath: ";
                var nodeTexts = new List<string>();
                foreach (FlowPathNode node in flowPath)
                {
                    string nodeText = node.ParentString.Name + "(";
                    nodeText += DataHelper.IsNullObject(node.ParentObject) ? "" : node.ParentObject.Name;
                    nodeText += ")";
                    nodeTexts.Add(nodeText);
                }

                line += string.Join(" -> ", nodeTexts.ToArray());
                result.Add(line);
            }

            return result;
        }

        /// <summary>
        /// Marks the node visited and clones it with the nearest non-nodal stack entry as parent. A
        /// source clone plus the stack becomes a merged path, and traversal still continues past it
        /// into unvisited children. The return value tells whether a source was found in this
        /// subtree.
        /// </summary>
        private bool TraverseNode(FlowPathNode node, bool startFromTubing, WellStringTopBottomHelper topBottomHelper)
        {
            bool foundSource = false;
            mathGenerated[node] = true;
            // Stack enumeration starts at the top, so the loop finds the most recent non-nodal
            // node; if every entry is nodal the top entry stays the parent.
            FlowPathNode parentNode = stackMathGenerated.Count > 0 ? stackMathGenerated.Peek() : null;
            if (parentNode is NodalFlowPathNode)
            {
                var stackNodes = stackMathGenerated.ToList();
                for (int i = 0; i < stackNodes.Count; i++)
                {
                    FlowPathNode stackNode = stackNodes[i];
                    if (!(stackNode is NodalFlowPathNode))
                    {
                        parentNode = stackNode;
                        break;
                    }
                }
            }

            FlowPathNode clonedNode = node.Clone();
            clonedNode.ParentNode = parentNode;
            if (clonedNode.FlowEffect == FlowEffectType.enFlowSource)
            {
                var nodes = new List<FlowPathNode>();
                nodes.Add(clonedNode);
                nodes.AddRange(stackMathGenerated);
                MergeNodesAtSameDepth(nodes);
                foundSource = true;
                AddFlowPath(nodes);
            }

            // Children are found on the clone, then the clone is pushed so each child sees it as
            // its parent.
            clonedNode.FindChildren(casingPath, tubingPath, mathGenerated, startFromTubing, topBottomHelper);
            stackMathGenerated.Push(clonedNode);
            foreach (FlowPathNode child in clonedNode.Neighbors)
            {
                if (!mathGenerated.ContainsKey(child) && TraverseNode(child, startFromTubing, topBottomHelper))
                {
                    foundSource = true;
                }
            }

            stackMathGenerated.Pop();
            return foundSource;
        }

        /// <summary>
        /// Each connectable node first pulls in every node of its list within tolerance at the same
        /// depth, in priority order, and then itself; ContainsNode keeps each depth, string and
        /// parent combination once.
        /// </summary>
        private void MergeNodesAtSameDepth(List<FlowPathNode> nodes)
        {
            var mergedNodes = new List<FlowPathNode>();
            foreach (FlowPathNode node in nodes)
            {
                if (IsConnectableNodeType(node))
                {
                    List<FlowPathNode> nodesAtSameDepth = FindNodesAtSameDepth(node);
                    if (nodesAtSameDepth.Count > 0)
                    {
                        AddMissingNodes(mergedNodes, nodesAtSameDepth);
                    }
                }

                if (!ContainsNode(mergedNodes, node))
                {
                    mergedNodes.Add(node);
                }
            }

            nodes.Clear();
            nodes.AddRange(mergedNodes);
        }

        private List<FlowPathNode> FindNodesAtSameDepth(FlowPathNode node)
        {
            // At zero depth the tolerance argument is 0.0254, otherwise 0.0254 divided by the
            // depth, e.g. 0.0000254 at depth 1000.
            double mdTolerance = DataHelper.AlmostEqual(node.MD, 0) ? 0.0254 : 0.0254 / node.MD;
            List<FlowPathNode> nodesAtSameDepth = node.ParentString.IsValidTubing
                ? tubingPath.FindAll(item => DataHelper.AlmostEqual(item.MD, node.MD, mdTolerance))
                : casingPath.FindAll(item => DataHelper.AlmostEqual(item.MD, node.MD, mdTolerance));
            // List.Sort is not stable, so nodes of equal priority may come in any order.
            nodesAtSameDepth.Sort((node1, node2) => GetFlowPathPriority(node1).CompareTo(GetFlowPathPriority(node2)));
            return nodesAtSameDepth;
        }

        /// <summary>
        /// A user-defined node reports its own priority; fluid links rank 1, measurement points 3
        /// and everything else 4, and lower values sort first.
        /// </summary>
        internal static int GetFlowPathPriority(FlowPathNode node)
        {
            if (node is Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.UserDefinedFlowPathNode userDefinedNode)
            {
                return userDefinedNode.FlowPathPriority;
            }

            if (node.ParentObject is FluidLink)
            {
                return 1;
            }

            if (node.ParentObject is MeasurementPoint)
            {
                return 3;
            }

            return 4;
        }

        private void AddMissingNodes(List<FlowPathNode> targetNodes, List<FlowPathNode> nodesToAdd)
        {
            nodesToAdd.ForEach(item =>
            {
                if (!ContainsNode(targetNodes, item))
                {
                    targetNodes.Add(item);
                }
            });
        }

        /// <summary>
        /// Matches depth within tolerance, the same parent string reference and the same parent
        /// object, or both parents null.
        /// </summary>
        private bool ContainsNode(List<FlowPathNode> nodes, FlowPathNode node)
        {
            return nodes.Exists(item =>
                DataHelper.AlmostEqual(node.MD, item.MD) &&
                node.ParentString == item.ParentString &&
                ((node.ParentObject == null && item.ParentObject == null) || node.ParentObject == item.ParentObject));
        }

        /// <summary>
        /// For each existing path covered by the new one, a path of equal node count marks it as a
        /// duplicate and one of any other count is removed. The new path is added unless a
        /// duplicate was found; iterating a copy allows the removals.
        /// </summary>
        private void AddFlowPath(List<FlowPathNode> nodes)
        {
            if (nodes.Count == 0)
            {
                throw new ArgumentException("Flow path nodes cannot be empty");
            }

            var flowPath = new FlowPath(wellStringTopBottomHelper);
            flowPath.AddRange(nodes);
            bool alreadyExists = false;
            foreach (FlowPath existingPath in path.ToArray())
            {
                if (existingPath.IsCoveredby(flowPath))
                {
                    if (existingPath.Count == flowPath.Count)
                    {
                        alreadyExists = true;
                    }
                    else
                    {
                        path.Remove(existingPath);
                    }
                }
            }

            if (!alreadyExists)
            {
                path.Add(flowPath);
            }
        }

        /// <summary>
        /// Among the paths of greatest length, returns the one with most nodes; the first wins a
        /// tie, and an empty input gives null.
        /// </summary>
        public static FlowPath FindLongestFlowPathWithMostNode(IEnumerable<FlowPath> flowPaths)
        {
            if (!flowPaths.Any())
            {
                return null;
            }

            var longestFlowPaths = FindLongestFlowPaths(flowPaths);
            FlowPath result = longestFlowPaths.First();
            int maxNodeCount = result.Count;
            foreach (FlowPath flowPath in longestFlowPaths)
            {
                if (maxNodeCount < flowPath.Count)
                {
                    result = flowPath;
                    maxNodeCount = flowPath.Count;
                }
            }

            return result;
        }

        /// <summary>
        /// ToDictionary runs eagerly, so the maximum is known before the lazy Where filters on it;
        /// the same path twice throws, and an empty input gives null, not an empty sequence.
        /// </summary>
        public static IEnumerable<FlowPath> FindLongestFlowPaths(IEnumerable<FlowPath> flowPaths)
        {
            if (!flowPaths.Any())
            {
                return null;
            }

            double longestFlowPathLength = 0;
            Dictionary<FlowPath, double> flowPathLengths = flowPaths.ToDictionary(
                x => x,
                y =>
                {
                    double length = y.GetTotalLength();
                    if (longestFlowPathLength < length)
                    {
                        longestFlowPathLength = length;
                    }

                    return length;
                });
            return flowPathLengths.Keys.Where(x => DataHelper.AlmostEqual(flowPathLengths[x], longestFlowPathLength));
        }

        /// <summary>
        /// Checks the tubing's own equipment plus TubingString's tail pipe equipment for an active
        /// gas lift valve at a valid depth.
        /// </summary>
        private bool HasValidGasliftValveInWellstring(WellString tubing)
        {
            return GetTubingAndTailPipeEquipments(tubing)
                .OfType<GasLiftInjection>()
                .Any(g => IsEquipmentActiveWithInactiveIgnoreMode(g) && IsValidLocation(g));
        }
    }
}
