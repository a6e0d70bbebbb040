/*
 * Turns an operation's network of branches, boundary nodes, junctions and separators into engine
 * input text, returned as three strings (branch lines, boundary lines and branch profile lines)
 * plus the list of branch line writers. The constructor primes the boundary conditions into a
 * dictionary keyed by boundary node and caches the rate constraints that have constraints.
 * GenerateNetworkSimulationInputLines then walks each branch through a
 * NetworkInputLineWriterDelegate and an NSBranchInputHandler, deciding per branch whether to write
 * a profile, a branch line and a boundary entry. After that walk it writes boundary lines for
 * wells, sources, sinks and junctions, and separator lines. Whenever a UID generator is present,
 * each generated keyword draws a UID and records a KeywordInfo in the shared keyword map, so
 * engine results can be traced back to model items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// Writes the engine input lines for network simulations.
    /// </summary>
    internal class NetworkSimulationInputWriter : StandardDomainSimulationEngineWriter
    {
        /// <summary>
        /// Handed to every SingleBranchInputWriter created in generateBranchInputLines, which
        /// produces the output items for these variables.
        /// </summary>
        private readonly IEnumerable<IOutputVariable> _outputVariables;
        /// <summary>
        /// Rate constraints that actually carry constraints, materialised once with ToList so that
        /// the later enumerations do not rerun the filter. They are read by GenerateBranchLine1 and
        /// passed to every BranchLineWriter and to the handler's AddBranchAndBoundaryLines.
        /// </summary>
        private readonly IEnumerable<RateConstraintItem> _filteredConstraints;
        /// <summary>
        /// Boundary conditions keyed by boundary node, or by perforation for subsurface wells, as
        /// built by GetPrimedBoundaries. It is also consulted directly by IsEquipmentActive and
        /// handed to each single-branch writer.
        /// </summary>
        protected readonly IDictionary<NamedItem, IBoundaryPairExtension> _boundaryConditions;
        /// <summary>
        /// Copy of the constructor flag; the same flag is also handed to the base writer.
        /// </summary>
        private bool ignoreInactive;

        /// <summary>The end of a line of the network input that carries no options.</summary>
        protected static readonly string GeneralOptionsSectionNull = Environment.NewLine;

        /// <summary>
        /// Create a new write object
        /// </summary>
        /// <param name="operation">Operation to generate engine input for</param>
        /// <param name="outputVariables"><see cref="IOutputVariable"/> to generate output items for</param>
        /// <param name="boundaries"><see cref="IBoundaryPairExtension"/> for boundary conditons.</param>
        /// <param name="ignoreInactive">True to ignore inactive</param>
        public NetworkSimulationInputWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IEnumerable<IOutputVariable> outputVariables, IEnumerable<IBoundaryPairExtension> boundaries, bool ignoreInactive)
            : this(operation, ReadOnlyDictionaryExtension.Empty<string, string>(), outputVariables, boundaries, ignoreInactive)
        {
        }

        /// <summary>
        /// Create a new write object
        /// </summary>
        /// <param name="operation">Operation to generate engine input for</param>
        /// <param name="mainCodeItems">Read-only dictionary of main code items - a mapping from Equipment/UID pair to full input line</param>
        /// <param name="outputVariables"><see cref="IOutputVariable"/> to generate output items for</param>
        /// <param name="boundaries"><see cref="IBoundaryPairExtension"/> for boundary conditons.</param>
        /// <param name="ignoreInactive">True to ignore inactive</param>
        public NetworkSimulationInputWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, IEnumerable<IOutputVariable> outputVariables, IEnumerable<IBoundaryPairExtension> boundaries, bool ignoreInactive)
            : base(operation, mainCodeItems, ignoreInactive)
        {
            // Reads the Operation property that the base constructor has set, so it has to run
            // after base(...). It throws ArgumentException when the operation has no parent model.
            _boundaryConditions = GetPrimedBoundaries(Operation, boundaries);
            this.ignoreInactive = ignoreInactive;
            _outputVariables = outputVariables;
            // ToList fixes the filtered set at construction; constraints added to the operation
            // later are not seen by this writer.
            _filteredConstraints = Operation.RateConstraints.Where(e => e.HasConstraints).ToList();
        }

        /// <summary>
        /// Per-item full input lines are not produced by this writer; network input only comes from
        /// GenerateNetworkSimulationInputLines.
        /// </summary>
        public override string GenerateFullInputLines(ModelItem item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Determines if branch can be skipped for the optimizer.
        /// </summary>        
        public virtual bool CanSkipBranchForOptimizer(Equipment first, Equipment last)
        {
            // By default no branch is skipped. When an override returns true, the branch keeps its
            // well active, gets no #profile block and is written with branch type "t" instead of
            // "s".
            return false;
        }

        /// <summary>
        /// Maps a well head to a (UID, line text) pair. Entries are copied in from each
        /// SingleBranchInputWriter, and the UID part is replaced in WriteUidCodeForWell once the
        /// well's boundary line has been given its own UID.
        /// </summary>
        public Dictionary<WellHead, Tuple<int, string>> WellProfileLines { get { return wellProfileLines; } }
        /// <summary>
        /// Shared with the NetworkInputLineWriterDelegate and cleared at the start of each
        /// generation. Three-phase separator expansion also appends its synthetic branch writers
        /// here directly.
        /// </summary>
        internal List<BranchLineWriter> allBranchLineWriters = new List<BranchLineWriter>();
        private readonly Dictionary<WellHead, Tuple<int, string>> wellProfileLines = new Dictionary<WellHead, Tuple<int, string>>();

        /// <summary>
        /// When an override returns true, a source branch whose check valve was set to Off because
        /// its boundary was inactive gets neither a branch line nor boundary lines.
        /// </summary>
        protected virtual bool IgnoreInactiveSource { get { return false; } }

        /// <summary>
        /// Consulted only for branches whose boundary node is a well head; the default keeps the
        /// branch lines of every such well.
        /// </summary>
        protected virtual bool CanWriteBranchForInactiveWell(WellHead well)
        {
            return true;
        }

        /// <summary>
        /// A branch is dropped only if it has no boundary node, has at least one node, and its
        /// first node is a well head of advanced type. Empty branches and branches with a non-well
        /// first node are kept.
        /// </summary>
        private bool onlyNetworkSimulationBranch(Branch b)
        {
            Equipment boundaryNode;
            if(b.TryGetBoundaryNode(out boundaryNode))
                return true;

            if (!b.Nodes.Any())
                return true;

            var wellHead = b.Nodes[0] as WellHead;
            if (null == wellHead)
                return true;

            return !wellHead.IsAdvancedType();
        }

        private IEnumerable<Branch> onlyNetworkSimulationBranches(IEnumerable<Branch> branches)
        {
            // Lazy filter, so the predicate runs again each time the result is enumerated.
            return branches.Where(onlyNetworkSimulationBranch);
        }

        /// <summary>
        /// Only interior nodes are checked, from index 1 to Count-2. A branch with fewer than three
        /// nodes has no interior and returns false; with three nodes only index 1 is tested.
        /// </summary>
        private bool branchContainsAdvancedWells(Branch branch)
        {
            for (var i = 1; i < (branch.Nodes.Count - 1); i++) //skip first and last node
            {
                var wellBranch = branch.Nodes[i] as WellHead;
                if (null != wellBranch && wellBranch.IsAdvancedType())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Generates input lines for network simulations
        /// </summary>
        /// <returns>IEnumerable of BranchLineWriter representing the input lines.</returns>
        public virtual IEnumerable<BranchLineWriter> GenerateNetworkSimulationInputLines(out string branchLines, out string boundaryLines, ref HashSet<Fluid> usedFluidSet, out string branchProfileLines)
        {
            // Its HasActiveAdvancedWells flag changes how duplicate branch lines and results info
            // are handled below.
            var network = Model.DefaultNetwork;

            // Clears the writers of a previous call so that repeated generation does not
            // accumulate stale branch lines.
            allBranchLineWriters.Clear();
            // These three maps are keyed by the trimmed branch name. They are shared with the
            // handler, filled during the branch loop and published to ResultsHelper at the end.
            var branchEquipmentMap = new Dictionary<string, IList<INamedExtension>>();
            var branchJunctionsMap = new Dictionary<string, Tuple<INamedExtension, INamedExtension>>();
            var branchesInfoForResults = new Dictionary<string, Results.NetworkBranchInfoForResults>();

            // The handler gets the same maps, so entries it adds for branches it handles itself
            // are kept rather than overwritten by the loop below.
            var processor = new NSBranchInputHandler(Operation, EngineUIDGenerator, branchEquipmentMap, branchJunctionsMap, branchesInfoForResults);
            
            // The HashSet removes duplicate branches before the advanced-well filter is applied.
            var onlyNetworkBranches = onlyNetworkSimulationBranches(new HashSet<Branch>(Operation.GetAllBranches()));
            var hasAdvancedWells = network.HasActiveAdvancedWells;
            var lineWriter = new NetworkInputLineWriterDelegate(allBranchLineWriters, hasAdvancedWells, processor, onlyNetworkBranches);

            // Errors are counted rather than thrown at once, so that every bad connection is
            // logged before generation fails.
            int errorCount = 0;
            // For each multi-port equipment, holds the branch attached at each port index; used
            // afterwards to name the inlet and outlet branches of separators.
            var equipmentBranches = new Dictionary<Equipment, Branch[]>();

            var useSurfaceConditions = UsesSurfaceConditionsIfNetwork(Operation);

            // Keys of the form (Item1, Item3) that occur more than once mark branches that share
            // the same end pair; GetBranchName then adds the connection to their names to keep
            // them distinct.
            var processedBranches = new HashSet<Tuple<int, int>>();
            var conflictingBranches = new HashSet<Tuple<int, int>>();

            foreach (var b in lineWriter.BranchCollection)
            {
                var x = System.Tuple.Create(b.Key.Item1, b.Key.Item3);

                // The first occurrence of a pair goes into processedBranches; a second one fails
                // Add, so the pair is recorded as conflicting. For example, two parallel branches
                // between the same two nodes both end up with connection-qualified names.
                if (!processedBranches.Add(x))
                {
                    conflictingBranches.Add(x);
                }
            }

            foreach (var branch in lineWriter.BranchCollection)
            {
                // Branches with an advanced well in their interior produce no network input here.
                if (branchContainsAdvancedWells(branch))
                    continue;

                // Branches the handler has already processed get no new profile or junction lines,
                // although their boundary data may still be recorded.
                var processingNetworkNonWellBranch = processor.ProcessedNonWellBranches.Contains(branch);

                // A branch that starts and ends at the same node is valid only when some
                // connection at that node carries an advanced well head. In that case it is
                // treated as already handled; otherwise an error is logged and counted.
                if (branch.FirstNode == branch.LastNode)
                {
                    var connections = branch.FirstNode.GetConnections();
                    bool incorrectInputs = !connections.Any(c => c.Equipments.Any(eq =>
                    {
                        var wellHead = eq as WellHead;
                        return null != wellHead && wellHead.IsAdvancedType();
                    }));
                    if (incorrectInputs)
                    {
                        NuLogger.Error(string.Format(CoreResourceStrings.InvalidConnectionBetweenBoundaryNodes, branch.FirstNode.Name));
                        errorCount++;
                    }
                    else
                    {
                        processingNetworkNonWellBranch = true;
                    }
                }

                // Only real equipment with more than two ports, such as separators, is recorded.
                // The last node is skipped on a loop branch so that the same equipment is not
                // written into its port array twice for one branch.
                if ((!branch.FirstNodeIsPseudoJunction) &&
                        (branch.FirstNode.Ports.Count() > 2))
                    addToBranchMap(equipmentBranches, branch, branch.FirstNode, branch.FirstConnection);
                if ((!branch.LastNodeIsPseudoJunction) &&
                        (branch.LastNode.Ports.Count() > 2) && (branch.FirstNode != branch.LastNode))
                    addToBranchMap(equipmentBranches, branch, branch.LastNode, branch.LastConnection);

                Equipment boundaryNode;
                string branchName;
                // Stays None unless the boundary node is a well head, which supplies its own check
                // valve setting, or the boundary branch turns out to be inactive, which sets it to
                // Off.
                var branchFlow = CheckValveOptions.None;
                // May be replaced below by a surface branch for wells; the original branch still
                // serves as the key for all delegate calls.
                var workBranch = branch;
                //when including network BC, generate a surface branch only for active wellheads
                //that have active wellstream
                bool skipNetworkBranch = CanSkipBranchForOptimizer(workBranch.FirstNode, workBranch.LastNode);            
                // Set only when the boundary node is a well head, which gates the
                // CanWriteBranchForInactiveWell check further down.
                bool setCheckValves = false;
                bool isSource = false;
                bool isSourceOrSink = false;

                // The result of TryGetBoundaryNode is not used; the code that follows treats a
                // null boundaryNode as a branch without a boundary node.
                branch.TryGetBoundaryNode(out boundaryNode);
                lineWriter.SetBranchBoundaryNode(branch, boundaryNode);
                if (boundaryNode != null)
                {
                    branchName = boundaryNode.Name;
                    // A boundary branch is also treated as already generated when the handler has
                    // processed a branch whose boundary node has the same name.
                    if(!processingNetworkNonWellBranch)
                        processingNetworkNonWellBranch = isBranchAlreadyGenerated(processor, branchName);

                    isSource = boundaryNode is Source;
                   
                    isSourceOrSink = isSource || boundaryNode is Sink; 
                    var wellHead = boundaryNode as WellHead;
                    processor.ProcessBoundaryNode(boundaryNode);

                    if(wellHead != null)
                    {
                        setCheckValves = true;
                        branchFlow = wellHead.CheckValveSetting;

                        // When the branch may be skipped for the optimizer, the well is treated as
                        // active even if it is not.
                        bool wellShouldbeActive = wellHead.IsActive || skipNetworkBranch;

                        // With surface boundary conditions, an active well that has a well-stream
                        // outlet gets a surface branch in place of its own. The direction depends
                        // on whether the well head is the branch's first node or its last node.
                        if (useSurfaceConditions && wellHead.WellStreamOutlet != null && wellShouldbeActive) //US 1327150
                            workBranch = (boundaryNode == branch.FirstNode) ? branch.SurfaceBranchFromWellheadOutletWithSource(wellHead) : branch.SurfaceBranchToWellheadOutletWithSource(wellHead);
                    }

                    string profileLines;
                    // Profile lines supplied by the handler take precedence. In that case no
                    // boundary node entry is recorded, so no boundary line is generated for it in
                    // the loop after the branch walk.
                    if (processor.AddProfileLines(wellHead, KeywordInfoMap, ref usedFluidSet, out profileLines))
                    {
                        lineWriter.AddProfileLine(branch, profileLines);
                    }
                    else
                    {
                        var branchProfilelinesBuilder = new StringBuilder();
                        IBoundaryPairExtension condition;
                        // The condition comes out null when the node has no primed boundary entry.
                        // A false return means the node is deactivated, so the branch's check
                        // valve option becomes Off.
                        if (!ProcessBoundaryBranch(boundaryNode, workBranch, branchName, branchProfilelinesBuilder, ref usedFluidSet, out condition, skipNetworkBranch))
                            branchFlow = CheckValveOptions.Off;
                        // The profile text is dropped for branches that were already generated,
                        // but the boundary node entry is still added, so its boundary line is
                        // written later.
                        if(!processingNetworkNonWellBranch)
                            lineWriter.AddProfileLine(branch, branchProfilelinesBuilder.ToString());
                        lineWriter.AddBoundaryNode(branch, boundaryNode, condition);
                    }
                }
                else
                {
                    // Branches without a boundary node are named from their end nodes, with the
                    // connection added when the end pair is conflicting.
                    branchName = GetBranchName(branch, conflictingBranches);
                    if (!processingNetworkNonWellBranch)
                    {
                        var sb = new StringBuilder();
                        // Plain network branches are never skipped here, so each one gets its own
                        // #profile block.
                        ProcessNetworkBranch(branch, branchName, sb, ref usedFluidSet, false);
                        lineWriter.AddProfileLine(branch, sb.ToString());
                    }
                }

                bool addBranchAndBoundaryLine = true;
                // Only sources are affected: an inactive source yields no lines at all when
                // IgnoreInactiveSource is overridden to return true.
                if (isSource && branchFlow == CheckValveOptions.Off && IgnoreInactiveSource)
                {
                    addBranchAndBoundaryLine = false;
                }
                if (addBranchAndBoundaryLine && setCheckValves) //checkValve flags is set only for wells
                {
                    // The cast is safe here because setCheckValves is true only when boundaryNode
                    // is a WellHead.
                    addBranchAndBoundaryLine = CanWriteBranchForInactiveWell(boundaryNode as WellHead);
                }
                if (addBranchAndBoundaryLine)
                {
                    IEnumerable<BranchLineWriter> branchLineWriters;

                    // Writers and boundary lines supplied by the handler take precedence over the
                    // default branch line below.
                    if (processor.AddBranchAndBoundaryLines(boundaryNode, out branchLineWriters, out boundaryLines, _filteredConstraints))
                    {
                        lineWriter.AddBranchLineWriter(branch, branchLineWriters);
                        lineWriter.AddBoundaryLine(branch, boundaryLines);
                    }
                    else if (!processingNetworkNonWellBranch || !hasAdvancedWells)
                    {
                        // A default branch line is written when there are no active advanced wells
                        // or when the boundary node is neither a source nor a sink. Otherwise it
                        // is written only if no existing writer already starts or ends at that
                        // node, which avoids a second line for the same node.
                        var wellTypeOption = !hasAdvancedWells || !isSourceOrSink;
                        if (!wellTypeOption)
                        {
                            var nodeName = boundaryNode != null ? boundaryNode.Name : string.Empty;
                            wellTypeOption = !allBranchLineWriters.Any(w => w.StartNodeName.Equals(nodeName) || w.EndNodeName.Equals(nodeName));
                        }
                        if (wellTypeOption)
                        {   
                            // The start name comes from workBranch, which may be the substituted
                            // surface branch, while the end name comes from the original branch;
                            // the node list is taken from workBranch.
                            var lineWriter2 = new BranchLineWriter(branchName, getFirstBranchNode(workBranch), getLastBranchNode(branch),
                                                                   branchFlow, skipNetworkBranch, _filteredConstraints,
                                                                   workBranch.Nodes, false);
                            lineWriter.AddBranchLineWriter(branch, lineWriter2);
                        }
                    }                     
                }

                // A single-node branch, or a two-node branch that starts at a separator or source,
                // records only its first and last nodes instead of every node.
                bool ignoreJunctions = workBranch.Nodes.Count == 1;
                if (workBranch.Nodes.Count == 2)
                {
                    var node = workBranch.Nodes.First();
                    if (isFacilityNode(node))
                        ignoreJunctions = true;
                }

                //Store in dictionary: branch name, equipment list and <external junction,node junction> 
                //so that the external junction can be displayed in advanced wells
                if (!branchEquipmentMap.ContainsKey(branchName.Trim()))
                {
                    // Only the first branch seen with a given trimmed name is recorded, so entries
                    // the handler added earlier, or an earlier branch with the same name, are
                    // kept.
                    branchEquipmentMap[branchName.Trim()] = !ignoreJunctions ?
                        workBranch.Nodes.ToList<INamedExtension>() :
                        new List<INamedExtension>(new[]{ getFirstNode(workBranch), getLastNode(workBranch) });

                    branchJunctionsMap[branchName.Trim()] = new Tuple<INamedExtension, INamedExtension>(getFirstNode(workBranch),
                        getLastNode(workBranch));
                    branchesInfoForResults[branchName.Trim()] = new Results.NetworkBranchInfoForResults(hasAdvancedWells);
                }

                // Junction entries collected here are turned into #junction boundary lines after
                // the branch loop.
                if (!processingNetworkNonWellBranch)
                    lineWriter.PopulateBranchJunctions(branch);
            }

            // Item1 is the boundary equipment and Item2 its condition, which may be null; a null
            // condition makes each generator fall back to the equipment's own values.
            foreach (var item in lineWriter.BoundaryNodesMap)
            {
                var boundaryDetails = item.Value;
                if (boundaryDetails.Item1 is WellHead wellHead)
                {
                    // Boundary nodes of advanced wells get no boundary line from this writer.
                    if (wellHead.IsAdvancedType())
                    {
                        //advanced wells are already included in vertical flow performance
                        continue;
                    }

                    lineWriter.AddBoundaryLine(item.Key, GenerateBoundaryLine(wellHead, boundaryDetails.Item2, useSurfaceConditions));
                }
                else if (boundaryDetails.Item1 is Source source)
                {
                    // Goes through the virtual hook so that derived writers can change how source
                    // boundaries are written.
                    string boundaryLine = GetSourceBoundaryLine(source, boundaryDetails.Item2);
                    lineWriter.AddBoundaryLine(item.Key, boundaryLine);
                }
                else if (boundaryDetails.Item1 is Sink sink)
                {
                    lineWriter.AddBoundaryLine(item.Key, GenerateBoundaryLine(sink, boundaryDetails.Item2));
                }
            }

            foreach (var item in lineWriter.BranchJunctionsMap)
            {
                foreach (var junction in item.Value)
                {
                    // Writes one #junction line per junction collected for the branch, each with a
                    // UID when a generator is present.
                    lineWriter.AddBoundaryLine(item.Key, GenerateBoundaryLine(junction));
                }
            }

            // Separator output below is appended to the delegate's builders only after Populate
            // has run.
            lineWriter.Populate();
        
            var threePhaseSeparators = equipmentBranches.Where(x => x.Key is ThreePhaseSeparator);
            foreach (var item in threePhaseSeparators)
            {
                // A null slot means a port of the separator has no recorded branch, so the
                // separator cannot be wired up; this is logged and counted as an error.
                if (item.Value.Any(x => x == null))
                {
                    NuLogger.Error(string.Format(CoreResourceStrings.InvalidConnectionBetweenBoundaryNodes, item.Key.Name));
                    errorCount++;
                }
                else
                {
                    generateThreePhaseSeperatorInputLines((ThreePhaseSeparator)item.Key, item.Value, conflictingBranches, lineWriter.BranchProfileLinesBuilder, lineWriter.BoundaryLinesBuilder, lineWriter.BranchLinesBuilder);
                }
            }

            var twoPhaseSeparators = equipmentBranches.Where(x => x.Key is TwoPhaseSeparator);
            foreach (var item in twoPhaseSeparators)
            {
                // Inactive two-phase separators, and those without multiple outlets, produce no
                // line.
                generateTwoPhaseSeperatorInputLines((TwoPhaseSeparator)item.Key, item.Value, conflictingBranches, lineWriter.BoundaryLinesBuilder);
            }
            // Thrown only after all branches and separators have been processed. In that case the
            // branch maps are not published to ResultsHelper and no output is returned.
            if (errorCount > 0)
                throw new Exception(CoreResourceStrings.ErrorsWhileGeneratingSimulatorInput);

            // Publishes the branch names, equipment lists, junction pairs and results info under
            // the operation's Id for later results mapping.
            Results.ResultsHelper.SetBranchEquipmentMap(Operation.Id, branchEquipmentMap, branchJunctionsMap, branchesInfoForResults);
            branchLines = lineWriter.BranchLinesBuilder.ToString();
            boundaryLines = lineWriter.BoundaryLinesBuilder.ToString();
            branchProfileLines = lineWriter.BranchProfileLinesBuilder.ToString();

            return lineWriter.AllBranchLineWriters;
        }

        /// <summary>
        /// Linear scan over the processed branches, comparing boundary node names with Equals,
        /// which is case-sensitive.
        /// </summary>
        private static bool isBranchAlreadyGenerated(NSBranchInputHandler processor, string lookUpNodeName)
        {
            foreach (var b in processor.ProcessedNonWellBranches)
            {
                Equipment boundaryNode;
                if (b.TryGetBoundaryNode(out boundaryNode) && boundaryNode.Name.Equals(lookUpNodeName)) 
                    return true; //skip this branch from input lines generation
            }
            return false;
        }
 
        /// <summary>
        /// Generates boundary line
        /// </summary>
        /// <returns></returns>
        protected virtual string GetSourceBoundaryLine(Source src, IBoundaryPairExtension condition)
        {
            // Default hook; it writes a source boundary line from the source or its condition.
            return GenerateBoundaryLine(src, condition);
        }

        /// <summary>
        /// Used to decide when a two-node branch records only its end nodes in the results map.
        /// </summary>
        private static bool isFacilityNode(Equipment equipment)
        {
            return equipment is TwoPhaseSeparator ||
                   equipment is ThreePhaseSeparator ||
                   equipment is Source;
        }

        /// <summary>
        /// Returns 'pressure-death' port for the separator
        /// </summary>
        /// <param name="separator"></param>
        /// <returns></returns>
        private static int deadPressurePort(TwoPhaseSeparator separator)
        {
            // Gas or gas-oil separators report their gas outlet, on the top port, as the
            // dead-pressure port; every other separated fluid uses the bottom outlet.
            return (separator.SeparatedFluid == SeparatorFluidType.gas || separator.SeparatedFluid == SeparatorFluidType.gasOil)
                    ? separator.TopOutletPort
                    : separator.BottomOutletPort;
        }

        /// <summary>Adds branch to the branch map</summary>
        private static void addToBranchMap(Dictionary<Equipment, Branch[]> equipmentBranches, Branch branch, Equipment equipment, Connection connection)
        {
            // The port array is created on first use with one slot per port of the equipment. It
            // is indexed by the connection's port on this equipment, so a later branch at the same
            // port overwrites the earlier one.
            Branch[] branches;
            if (!equipmentBranches.TryGetValue(equipment, out branches))
            {
                branches = new Branch[equipment.Ports.Count()];
                equipmentBranches.Add(equipment, branches);
            }

            // The port is taken from whichever end of the connection is this equipment.
            int port = ((connection.StartEquipment == equipment) ? connection.StartPort : connection.EndPort);
            branches[port] = branch;
        }

        /// <summary>Processed a branch that is connected to a boundary node</summary>
        /// <returns>Returns false if the node is disabled, else true.</returns> 
        protected virtual bool ProcessBoundaryBranch(Equipment boundaryNode, Branch branch, string branchName,
                                                     StringBuilder branchProfilelinesBuilder, ref HashSet<Fluid> usedFluidSet, out IBoundaryPairExtension condition,
                                                     bool skipBranch)
        {
            // The condition stays null when the node has no primed boundary entry, and
            // IsEquipmentActive then decides with that null condition.
            _boundaryConditions.TryGetValue(boundaryNode, out condition);

            // A branch that may be skipped for the optimizer is processed even if its boundary
            // node is inactive.
            if (skipBranch || IsEquipmentActive(boundaryNode, condition))
            {
                ProcessNetworkBranch(branch, branchName, branchProfilelinesBuilder, ref usedFluidSet, skipBranch);
                return true;
            }
            else //deactivated
            {
                // A deactivated boundary branch is written only as engine comment lines followed
                // by a blank line, with no profile input.
                branchProfilelinesBuilder.AppendLine("#comment " + branchName + " deactivated");
                branchProfilelinesBuilder.AppendLine("#comment no input at all");
                branchProfilelinesBuilder.AppendLine(string.Empty);
            }
            return false;
        }

        protected void ProcessNetworkBranch(Branch branch, string branchName,
                                                     StringBuilder branchProfilelinesBuilder, ref HashSet<Fluid> usedFluidSet, bool skipBranch)
        {
            // Appends the #profile block for the branch's nodes, or nothing when skipBranch is
            // true.
            branchProfilelinesBuilder.Append(generateBranchInputLines(_boundaryConditions, branch.Nodes.ToList(), branchName, ref usedFluidSet, skipBranch));
        }
        /// <summary>
        /// When the branch has a first external separator, that separator is reported as the first
        /// node; with any other external node, the branch's first internal node is used instead.
        /// </summary>
        private Equipment getFirstNode(Branch branch)
        {
            if (null != branch.FirstExternalNode && branch.Nodes.Any())
            {
                return (branch.FirstExternalNode is TwoPhaseSeparator || branch.FirstExternalNode is ThreePhaseSeparator) ?
                     branch.FirstExternalNode : branch.Nodes.First();
            }

            return branch.FirstNode;
        }
        private Equipment getLastNode(Branch branch)
        {
            // An external last node, of any type, replaces the branch's last node whenever the
            // branch has nodes.
            if (null != branch.LastExternalNode && branch.Nodes.Any())
                return branch.LastExternalNode;

            return branch.LastNode;
        }

        //for outlets of three-phase separators
        private string modifyFirstNode(Equipment firstNode, Connection firstConnection)
        {
            // Only an active three-phase separator is renamed, and only when the branch leaves
            // from a port other than its inlet or top outlet.
            var separator = firstNode as ThreePhaseSeparator;
            if (separator != null && firstConnection != null && IsActive(separator))
            {
                //gas or liquid outlets have to be substituted 
                var portNo = firstConnection.StartEquipment == firstNode ? firstConnection.StartPort : firstConnection.EndPort;
                // The bottom-outlet side maps onto the water-oil separator that three-phase
                // expansion creates, so "S1" becomes "S1.wos".
                if (portNo != separator.InletPort && portNo != separator.TopOutletPort)
                    return firstNode.Name + ".wos";
            }

            return firstNode.Name;
        }

        /// <summary>
        /// With an external first node, the name joins two node names with "_". For example, if
        /// FirstNode is the external separator "SEP" and the branch's first internal node is "P1",
        /// the result is "P1_SEP"; if FirstNode is "J1" and the external node is "SEP", it is
        /// "SEP_J1".
        /// </summary>
        private string getFirstBranchNode(Branch branch)
        {
            if (null == branch.FirstExternalNode)
            {
                return modifyFirstNode(branch.FirstNode, branch.FirstConnection); 
            }
            else
            {
                string firstNode, firstExternalNode;
                if (branch.FirstNode == branch.FirstExternalNode)
                {   
                    // When the last node sits at the front of the node list, the name is taken
                    // from the other end of the list.
                    firstNode = ((branch.LastNode == branch.Nodes.First()) ? branch.Nodes.Last().Name : branch.Nodes.First().Name); //US1240325
                    firstExternalNode = branch.FirstExternalNode.Name;
                }
                else
                {
                    firstNode = branch.FirstExternalNode.Name;
                    firstExternalNode = branch.FirstNode.Name;
                }
                return firstNode  + "_" + firstExternalNode;
            }
        }

        /// <summary>
        /// Mirrors getFirstBranchNode for the branch's last end, including the three-phase
        /// renaming.
        /// </summary>
        private string getLastBranchNode(Branch branch)
        {
            if (null == branch.LastExternalNode)
            {
                // The three-phase renaming applies to the last end as well, using the last
                // connection.
                return modifyFirstNode(branch.LastNode, branch.LastConnection); 
            }
            else
            {
                string lastNode, lastExternalNode;
                if (branch.LastNode == branch.LastExternalNode)
                {
                    lastNode = ((branch.FirstNode == branch.Nodes.First()) ? branch.Nodes.Last().Name : branch.Nodes.First().Name);//US1240325
                    lastExternalNode = branch.LastExternalNode.Name;
                }
                else
                {
                    lastNode = branch.LastExternalNode.Name;
                    lastExternalNode = branch.LastNode.Name;
                }
                return lastNode + "_" + lastExternalNode;
            }
        }

        private string GetBranchName(Equipment boundaryNode)
        {
            // Boundary branches are named after their boundary node alone.
            return boundaryNode.Name;
        }

        private string GetBranchName(Branch branch, HashSet<Tuple<int, int>> conflictingBranchSet)
        {
            Equipment boundaryNode;
            if (branch.TryGetBoundaryNode(out boundaryNode))
                return GetBranchName(boundaryNode);

            var firstNode = branch.FirstNode;
            var lastNode = branch.LastNode;
            var connection = branch.FirstConnection;
            var connName = string.Empty;
            
            // The pair is ordered by Id, smaller first, before it is looked up in the conflicting
            // set.
            var tuple = firstNode.Id < lastNode.Id ? System.Tuple.Create(firstNode.Id, lastNode.Id) : System.Tuple.Create(lastNode.Id, firstNode.Id);
            if (conflictingBranchSet.Contains(tuple))
            {
                if (connection != null)
                {
                    // The connection's far end is used as a reference. If it lies between the end
                    // nodes, it is named: A to B via P gives "A_across_P_across_B". If it is one
                    // of the end nodes, the connection Id is used instead.
                    var pseudoReferenceNode = (connection.EndEquipment != firstNode) ? connection.EndEquipment : connection.StartEquipment;
                    if (pseudoReferenceNode != null && pseudoReferenceNode != firstNode && pseudoReferenceNode != lastNode)
                        connName = "_across_" + pseudoReferenceNode.Name;
                    else if (pseudoReferenceNode == firstNode || pseudoReferenceNode == lastNode) //connection "node" is actually an equipment itself
                        connName = "_across_" + connection.Id;
                }
                return firstNode.Name + connName + "_across_" + lastNode.Name;
            }
            else
            {
                // Branches without a conflict are named from their first and last branch node
                // names, for example "A_across_B".
                return getFirstBranchNode(branch) + "_across_" + getLastBranchNode(branch);
            }
        }

        protected virtual bool GetEquipmentOrConditionActiveStatus(Equipment equipment, IBoundaryPairExtension condition)
        {
            // An inactive equipment makes the branch inactive whatever its condition says.
            if (!equipment.IsActive)
                return false;  // disabled equipment always turns branch off

            // A missing condition also counts as inactive, although IsEquipmentActive can still
            // return true when IgnoreInactive is set.
            if (condition == null)
                return false; // no condition for boundary node

            return condition.IsActive;
        }

        protected virtual bool IsEquipmentActive(Equipment equipment, IBoundaryPairExtension condition)
        {
            bool conditionActive = GetEquipmentOrConditionActiveStatus(equipment, condition);
            // IgnoreInactive overrides the status for every case except subsurface wells in a
            // network operation, which are handled below.
            var activeWithIgnoreChecked = IgnoreInactive || conditionActive;

            // Non-network operations rely only on the equipment and condition status.
            var networkOperation = Operation as NetworkSimOperation;
            if (networkOperation == null)
                return activeWithIgnoreChecked;

            var wellHead = equipment as WellHead;

            // Non-well nodes, and wells that use surface boundary conditions, rely on that status
            // as well.
            if ((null == wellHead) || networkOperation.UseSurfaceBoundaryConditions)
                return activeWithIgnoreChecked;

            // For a subsurface well, at least one active perforation must have an active condition
            // in the primed map; IgnoreInactive does not override this check.
            var perforations = wellHead.AllEquipments<Perforation>().Where(p => p.IsActive).ToList();

            if (!perforations.Any())
                return false;

            if (_boundaryConditions == null)
                return false;

            foreach (var perforation in perforations)
            {
                IBoundaryPairExtension perforationCondition;
                if (_boundaryConditions.TryGetValue(perforation, out perforationCondition) && perforationCondition.IsActive)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Generates full input lines for single branch
        /// </summary>
        /// <returns></returns>
        private string generateBranchInputLines(IDictionary<NamedItem, IBoundaryPairExtension> boundaryConditions, IEnumerable<NamedItem> nodes, string branchName, ref HashSet<Fluid> usedFluidSet, bool skipBranch)
        {
            // Inactive items are ignored per branch according to the operation's own flag, which
            // is false when the operation is not a NetworkSimOperation.
            var operation = Operation as NetworkSimOperation;
            bool ignoreInactive = operation != null ? operation.IgnoreInactive : false;

            // A fresh single-branch writer is created for each branch, sharing this writer's UID
            // generator so that UIDs stay unique across the whole input.
            var writer = new SingleBranchInputWriter(Operation, _outputVariables, _engineUIDGenerator, ignoreInactive);

            var resultBuilder = new StringBuilder();

            string branchInputLines = writer.GenerateSingleBranchInputLines(boundaryConditions, nodes, branchName, false, null, false, true, null, ref usedFluidSet, null);
            // Well profile entries from the branch writer overwrite any existing entry for the
            // same well head.
            foreach (var item in writer.WellProfileLines)
                WellProfileLines[item.Key] = item.Value;
            // A skipped branch still merges its keyword info but gets no #profile block. Otherwise
            // the block reads "#profile {#label profile NAME} ", then a newline, the branch lines,
            // and "#end".
            if (!skipBranch)
            {
                resultBuilder.AppendFormat("{0} {{#label profile {1}}} {2}", "#profile", branchName, GeneralOptionsSectionNull);
                resultBuilder.Append(branchInputLines);
                resultBuilder.AppendLine().AppendLine("#end").AppendLine();
            }

            // Each keyword entry from the branch writer is copied in and stamped with the branch
            // name, replacing any entry with the same UID.
            foreach (var item in writer.KeywordInfoMap)
            {
                KeywordInfoMap[item.Key] = item.Value;
                KeywordInfoMap[item.Key].BranchName = branchName;
            }
            
            return resultBuilder.ToString();
        }

        public static BoundarySpec GetBoundaryCondition(IBoundaryPairExtension condition)
        {
            // A PQ curve takes precedence over every pressure and flow-rate value.
            if (condition.UsePQCurve)
                return BoundarySpec.conditionCurve;

            // Flow-rate types outside the three listed cases leave the value as NaN, so no flow
            // rate is specified.
            var value = double.NaN;
            switch (condition.FlowRateType)
            {
                case FlowRateType.GasFlowRate: value = condition.GasFlowRate; break;
                case FlowRateType.LiquidFlowRate: value = condition.LiquidFlowRate; break;
                case FlowRateType.MassFlowRate: value = condition.MassFlowRate; break;
            }
            bool isValueValid = !(double.IsNaN(value));

            // For example, a pressure of 50 with a gas flow rate type and a NaN gas flow gives
            // conditionPressure; a NaN pressure with a valid rate gives conditionFlowrate.
            if (!double.IsNaN(condition.Pressure))
            {
                return isValueValid ? BoundarySpec.conditionPressureFlowrate : BoundarySpec.conditionPressure;
            }
            return isValueValid ? BoundarySpec.conditionFlowrate : BoundarySpec.conditionNone;
        }

        internal virtual bool IsInactiveCondition(NamedItem item, IBoundaryPairExtension condition)
        {
            // A missing condition is not treated as inactive.
            return condition != null && !condition.IsActive;
        }

        internal virtual string GenerateBoundaryLine(WellHead well, IBoundaryPairExtension condition, bool useSurfaceConditions)
        {
            BoundarySpec conditionOption;
            string upstreamString, mainBoundKeyword;

            BuildWellBoundaryKeyword(well, condition, useSurfaceConditions, out conditionOption, out upstreamString, out mainBoundKeyword);

            // An inactive condition still writes the well line, marked with an inline #inactive
            // suffix.
            if (IsInactiveCondition(well, condition))
                mainBoundKeyword += " #inactive";

            var retBuilder = new StringBuilder();
            retBuilder.AppendLine(mainBoundKeyword);

            // Curve lines follow the keyword line only when the boundary uses a PQ curve.
            AppendWellPQLines(well, conditionOption, retBuilder);

            return retBuilder.ToString();
        }

        internal void BuildWellBoundaryKeyword(WellHead well, IBoundaryPairExtension condition, bool useSurfaceConditions, out BoundarySpec conditionOption, out string mainCode, out string line)
        {
            double pressure;
            double temperature;
            double gasFlowRate;
            double liquidFlowRate;
            double massFlowRate;
            FlowRateType flowRateType;
            // Values come from the condition when there is one, and from the well otherwise.
            GetWellBoundaryValues(well, this.Operation, condition, out conditionOption, out pressure, out temperature, out gasFlowRate, out liquidFlowRate, out massFlowRate, out flowRateType);
            // The keyword line starts as "#production {#label W}" or "#injection {#label W}".
            // Temperature, pressure, flow rate and the UID are then appended in that order.
            BuildWellMainCode(well, out mainCode, out line);
            AppendWellTemperature(well, useSurfaceConditions, temperature, ref line);
            if (HasPressureCondition(conditionOption))
            {
                AppendPressure(pressure, ref line);
            }
            if (HasFlowRateCondition(well, conditionOption, useSurfaceConditions))
            {
                AppendFlowRate(gasFlowRate, liquidFlowRate, massFlowRate, flowRateType, ref line);
            }
            WriteUidCodeForWell(well, mainCode, ref line);
        }

        internal static void AppendWellPQLines(WellHead well, BoundarySpec conditionOption, StringBuilder builder)
        {
            if (conditionOption == BoundarySpec.conditionCurve)
            {
                // The well-stream outlet supplies the curve points, and the curve keys use the
                // well's #production or #injection code.
                builder.Append(GeneratePQLines((well.WellStreamOutlet), well.Name, GetWellMainCode(well)));
            }
        }

        internal static string GetWellMainCode(WellHead well)
        {
            if (well.IsInjection)
                return "#injection";
            return "#production";
        }

        internal static void BuildWellMainCode(WellHead well, out string mainCode, out string line)
        {
            mainCode = GetWellMainCode(well);
            line = mainCode + " {#label " + well.Name + "}";
        }

        internal static void AppendWellTemperature(WellHead well, bool useSurfaceConditions, double temperature, ref string line)
        {
            // Temperature is written for producers under surface conditions and for injectors
            // under subsurface conditions.
            if ((useSurfaceConditions && !well.IsInjection) || (!useSurfaceConditions && well.IsInjection))
            {
                line += EngineHelper.Format("temperature", "C", temperature);
            }
        }

        internal static void GetWellBoundaryValues(WellHead well, Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IBoundaryPairExtension condition, out BoundarySpec conditionOption, out double pressure, out double temperature, out double gasFlowRate, out double liquidFlowRate, out double massFlowRate, out FlowRateType flowRateType)
        {
            if (null == condition)
            {
                // Without a condition, every value comes from the well itself.
                conditionOption = well.GetBoundaryCondition();
                pressure = well.GetPressure();
                temperature = well.GetTemperature();
                gasFlowRate = well.GasFlowRate;
                liquidFlowRate = well.LiquidFlowRate;
                massFlowRate = well.MassFlowRate;
                flowRateType = well.FlowRateType;
            }
            else
            {
                conditionOption = GetBoundaryCondition(condition);
                // When the condition's linked zone has an active boundary pair of the same surface
                // type, its pressure and temperature take precedence. NaN values in that pair fall
                // back to the linked zone's own values.
                var pair = FindActiveZoneBoundaryPair(condition, operation);
                if (pair != null)
                {
                    pressure = !DataHelper.IsNaN(pair.Pressure) ? pair.Pressure : condition.GetLinkedZone().Pressure;
                    temperature = !DataHelper.IsNaN(pair.Temperature) ? pair.Temperature : condition.GetLinkedZone().Temperature;
                }
                else
                {
                    pressure = condition.Pressure;
                    temperature = condition.Temperature;
                }
                // Flow rates always come from the condition, whether or not a zone pair was found.
                gasFlowRate = condition.GasFlowRate;
                liquidFlowRate = condition.LiquidFlowRate;
                massFlowRate = condition.MassFlowRate;
                flowRateType = condition.FlowRateType;
            }
        }

        private static BoundaryPair FindActiveZoneBoundaryPair(IBoundaryPairExtension boundaryCondition, Velroren.Production.Engineering.Model.StandardDomain.Operation operation)
        {
            var condition = boundaryCondition;
            var deckZone = condition.GetLinkedZone();
            if (null == deckZone)
                return null;

            //use active boundary pair conditions of the same type on the linked zone - there could be multiple - and first one wins
            return operation.BoundaryConditions
                .Where(b => b.BoundaryType == BoundaryPair.BoundaryNodeType.Zone)
                .Where(b => b.BoundaryNode == deckZone)
                .Where(b => b.IsActive)
                .Where(b => b.IsSurfaceCondition == condition.IsSurfaceCondition)
                .FirstOrDefault();
        }
        private bool HasPressureCondition(BoundarySpec conditionOption)
        {
            // Pressure is written only for the pressure and pressure-plus-flow-rate options.
            return conditionOption == BoundarySpec.conditionPressure || conditionOption == BoundarySpec.conditionPressureFlowrate;
        }
        private bool HasFlowRateCondition(WellHead well, BoundarySpec conditionOption, bool useSurfaceConditions)
        {
            if (conditionOption != BoundarySpec.conditionFlowrate && conditionOption != BoundarySpec.conditionPressureFlowrate)
                return false;

            // A multilayered well gets a flow rate only when surface conditions are in use.
            return (useSurfaceConditions || !well.IsMultilayered());
        }

        internal static void AppendPressure(double pressure, ref string line)
        {
            line += EngineHelper.Format("pressure", "bara", pressure);
        }

        internal static void AppendFlowRate(double gasFlowRate, double liquidFlowRate, double massFlowRate, FlowRateType flowRateType, ref string line)
        {
            // Only the rate that matches the flow rate type is written, and a NaN rate is skipped;
            // any other type appends nothing.
            switch (flowRateType)
            {
                case FlowRateType.GasFlowRate:
                    if (!double.IsNaN(gasFlowRate))
                    {
                        line += EngineHelper.Format("gasflow", "sm3/d", gasFlowRate);
                    }
                    break;
                case FlowRateType.LiquidFlowRate:
                    if (!double.IsNaN(liquidFlowRate))
                    {
                        line += EngineHelper.Format("liquidflow", "sm3/d", liquidFlowRate);
                    }
                    break;
                case FlowRateType.MassFlowRate:
                    if (!double.IsNaN(massFlowRate))
                    {
                        line += EngineHelper.Format("massflow", "kg/d", massFlowRate);
                    }
                    break;
                default:
                    break;
            }
        }
        protected void WriteUidCodeForWell(WellHead well, string mainCode, ref string line)
        {
            // Without a UID generator, the line gets no UID, no keyword info is recorded, and
            // WellProfileLines is left unchanged.
            if (_engineUIDGenerator == null)
            {
                return;
            }
            // The UID is drawn from the well's durable instance id and recorded under the well's
            // main code, so results can be mapped back to the well.
            int uid = _engineUIDGenerator.GetNextUID(well.DurableId.Instance);
            _keywordInfoMap[uid] = new KeywordInfo(well.DurableId)
            {
                Keyword = mainCode,
                Uid = uid,
                Label = well.Name
            };

            line += string.Format(System.Globalization.CultureInfo.InvariantCulture, " {{#uid {0}}}", uid);
            // The well's profile entry keeps its line text but takes this boundary UID.
            if (WellProfileLines.ContainsKey(well))
            {
                var branchLine = WellProfileLines[well].Item2;
                WellProfileLines[well] = new Tuple<int, string>(uid, branchLine);
            }
        }

        private string GenerateBoundaryLine(Source src, IBoundaryPairExtension condition)
        {
            var retBuilder = new StringBuilder();
            BoundarySpec conditionOption;
            double temperature;
            double pressure;
            double gasFlowRate;
            double liquidFlowRate;
            double massFlowRate;
            FlowRateType flowRateType;

            // Without a condition, every value comes from the source itself, including its
            // selected rate type.
            if (condition == null)
            {
                conditionOption = src.GetBoundaryCondition();
                temperature = src.Temperature;
                pressure = src.Pressure;
                gasFlowRate = src.GasFlowRate;
                liquidFlowRate = src.LiquidFlowRate;
                massFlowRate = src.MassFlowRate;
                flowRateType = src.SelectedRateType;
            }
            else
            {
                conditionOption = GetBoundaryCondition(condition);
                temperature = condition.Temperature;
                pressure = condition.Pressure;
                gasFlowRate = condition.GasFlowRate;
                liquidFlowRate = condition.LiquidFlowRate;
                massFlowRate = condition.MassFlowRate;
                flowRateType = condition.FlowRateType;
            }

            // A source is written with the #production keyword and its plain name, with no label
            // braces, followed by its temperature; its keyword info uses #source.
            string mainBoundKeyword = string.Format("{0} {1} {2}",
                "#production",
                src.Name,
                EngineHelper.Format("temperature", "C", temperature));

            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(src.DurableId.Instance);

                _keywordInfoMap[uid] = new KeywordInfo(src.DurableId)
                {
                    Keyword = "#source",
                    Uid = uid,
                    Label = src.Name
                };
                // The UID goes before any pressure and flow options here, unlike well lines, where
                // it comes last.
                mainBoundKeyword += string.Format(System.Globalization.CultureInfo.InvariantCulture, " {{#uid {0}}}", uid);
            }

            if (conditionOption == BoundarySpec.conditionPressure || conditionOption == BoundarySpec.conditionPressureFlowrate)
            {
                mainBoundKeyword += EngineHelper.Format("pressure", "bara", pressure);
            }

            // Only the first matching rate type with a non-NaN value is written.
            if ((conditionOption == BoundarySpec.conditionFlowrate) || (conditionOption == BoundarySpec.conditionPressureFlowrate))
            {
                if (flowRateType == FlowRateType.GasFlowRate && !double.IsNaN(gasFlowRate))
                {
                    mainBoundKeyword += EngineHelper.Format("gasflow", "sm3/d", gasFlowRate);
                }
                else if ((flowRateType == FlowRateType.LiquidFlowRate) && !double.IsNaN(liquidFlowRate))
                {
                    mainBoundKeyword += EngineHelper.Format("liquidflow", "sm3/d", liquidFlowRate);
                }
                else if ((flowRateType == FlowRateType.MassFlowRate) && !double.IsNaN(massFlowRate))
                {
                    mainBoundKeyword += EngineHelper.Format("massflow", "kg/d", massFlowRate);
                }
            }

            retBuilder.AppendLine(mainBoundKeyword);

            if (conditionOption == BoundarySpec.conditionCurve)
            {
                // Curve lines for a source use "#source" as the key prefix.
                retBuilder.Append(GeneratePQLines(src, src.Name, "#source"));
            }
            return retBuilder.ToString();
        }

        private string GenerateBoundaryLine(Sink sink, IBoundaryPairExtension condition)
        {
            BoundarySpec conditionOption;
            double pressure;
            double gasFlowRate;
            double liquidFlowRate;
            double massFlowRate;
            FlowRateType flowRateType;

            // Without a condition, every value comes from the sink itself.
            if (condition == null)
            {
                conditionOption = sink.GetBoundaryCondition();
                pressure = sink.Pressure;
                gasFlowRate = sink.GasFlowRate;
                liquidFlowRate = sink.LiquidFlowRate;
                massFlowRate = sink.MassFlowRate;
                flowRateType = sink.FlowrateType;
            }
            else
            {
                conditionOption = GetBoundaryCondition(condition);
                pressure = condition.Pressure;
                gasFlowRate = condition.GasFlowRate;
                liquidFlowRate = condition.LiquidFlowRate;
                massFlowRate = condition.MassFlowRate;
                flowRateType = condition.FlowRateType;
            }

            // Formatted with the invariant culture so the line is the same whatever the current
            // culture.
            string mainBoundKeyword = string.Format(System.Globalization.CultureInfo.InvariantCulture, "#sink {0}", sink.Name);

            if (conditionOption == BoundarySpec.conditionPressure || conditionOption == BoundarySpec.conditionPressureFlowrate)
            {
                mainBoundKeyword += EngineHelper.Format("pressure", "bara", pressure);
            }

            if ((conditionOption == BoundarySpec.conditionFlowrate) || (conditionOption == BoundarySpec.conditionPressureFlowrate))
            {
                if (flowRateType == FlowRateType.GasFlowRate && !double.IsNaN(gasFlowRate))
                {
                    // Sink flow rates are written negated, so a gas rate of 1000 sm3/d appears as
                    // -1000.
                    mainBoundKeyword += EngineHelper.Format("gasflow", "sm3/d", -gasFlowRate);
                }
                else if ((flowRateType == FlowRateType.LiquidFlowRate) && !double.IsNaN(liquidFlowRate))
                {
                    mainBoundKeyword += EngineHelper.Format("liquidflow", "sm3/d", -liquidFlowRate);
                }
                else if ((flowRateType == FlowRateType.MassFlowRate) && !double.IsNaN(massFlowRate))
                {
                    mainBoundKeyword += EngineHelper.Format("massflow", "kg/d", -massFlowRate);
                }
            }

            // For sinks the UID is appended after the pressure and flow options.
            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(sink.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(sink.DurableId)
                {
                    Keyword = "#sink",
                    Uid = uid,
                    Label = sink.Name
                };
                mainBoundKeyword += string.Format(System.Globalization.CultureInfo.InvariantCulture, " {{#uid {0}}}", uid);
            }

            return string.Format("{0}{1}", mainBoundKeyword, GeneralOptionsSectionNull);
        }

        private string GenerateBoundaryLine(Junction junction)
        {
            // Junction lines carry only the name and, when a generator is present, a UID.
            string mainBoundKeyword = string.Format(System.Globalization.CultureInfo.InvariantCulture, "#junction {0}", junction.Name);

            if (_engineUIDGenerator == null)
            {
                return mainBoundKeyword + GeneralOptionsSectionNull;
            }

            int uid = _engineUIDGenerator.GetNextUID(junction.DurableId.Instance);

            _keywordInfoMap[uid] = new KeywordInfo(junction.DurableId)
            {
                Keyword = "#junction",
                Uid = uid,
                Label = junction.Name
            };

            mainBoundKeyword += string.Format(System.Globalization.CultureInfo.InvariantCulture, " {{#uid {0}}}", uid);

            return mainBoundKeyword + GeneralOptionsSectionNull;
        }

        protected static string GeneratePQLines(Source source, string sourceName, string mainKeyword)
        {
            // An empty curve writes only a line end.
            if (source.PQCurve.PQList.Count == 0)
                return GeneralOptionsSectionNull;

            var flowRateType = source.PQCurve.FlowRateType;

            // The keys combine the main keyword with the name; the flow key also gets a suffix for
            // the rate type: ".gas", ".liquid" or ".rate_kgd".
            var strP = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.curve.p_bara {1}", mainKeyword, sourceName);
            var strQ = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.curve.q__sm3d {1}", mainKeyword, sourceName);

            switch (flowRateType)
            {
                case FlowRateType.GasFlowRate: strQ += ".gas"; break;
                case FlowRateType.LiquidFlowRate: strQ += ".liquid"; break;
                case FlowRateType.MassFlowRate: strQ += ".rate_kgd"; break;
            }

            var pValues = new List<double>();
            var qValues = new List<double>();
            // Each point is converted to engine units, so both arrays have one value per curve
            // point for the three known rate types. Any other type leaves the flow array empty.
            foreach (var pqItem in source.PQCurve.PQList)
            {
                pValues.Add(ModelUnitConverterFactory.UnitConverter.PressureToEngine(pqItem.Pressure));
                switch (flowRateType)
                {
                    case FlowRateType.GasFlowRate: qValues.Add(ModelUnitConverterFactory.UnitConverter.GasFlowrateToEngine(pqItem.GasFlowRate)); break;
                    case FlowRateType.LiquidFlowRate: qValues.Add(ModelUnitConverterFactory.UnitConverter.LiquidFlowrateToEngine(pqItem.LiquidFlowRate)); break;
                    case FlowRateType.MassFlowRate: qValues.Add(ModelUnitConverterFactory.UnitConverter.MassFlowrateToEngine(pqItem.MassFlowRate)); break;
                }
            }

            strP += GenerateArrayValuesLine(pValues);
            strQ += GenerateArrayValuesLine(qValues);

            // The pressure array line comes first, then the flow array line, each ending with a
            // newline.
            return string.Format(@"{0}{1}{2}{3}", strP, GeneralOptionsSectionNull, strQ, GeneralOptionsSectionNull);
        }

        /// <summary>
        /// Generates a separator input line
        /// </summary>
        private string generateSeparatorLine(NamedItem separator, string separatorName, SeparatorFluidType fluidType,
                                                       double efficiency, double pressure, string liquidBranchName, string gasBranchName)  
        {
            //SEPARATOR Name fluidType efficiency pressure liquidBranch gasBranch
            var retVal = string.Format(@"#separator {0} {1} {{#efficiency {2}}} {{#pressure {3}}} {4} {5}",
                                                   separatorName,
                                                   fluidType,
                                                   EngineHelper.Format("eff", "%", efficiency),
                                                   EngineHelper.Format("pressure", "bara", pressure),
                                                   liquidBranchName,
                                                   gasBranchName);
            // The UID is taken from the separator's durable id even when a derived name such as
            // "S.wos" is written.
            if (_engineUIDGenerator != null)
            {
                int uid = _engineUIDGenerator.GetNextUID(separator.DurableId.Instance);
                _keywordInfoMap[uid] = new KeywordInfo(separator.DurableId)
                {
                    Keyword = "#separator",
                    Uid = uid,
                    Label = separator.Name
                };
                retVal += string.Format(System.Globalization.CultureInfo.InvariantCulture, " {{#uid {0}}}", uid);                    
            }

            // Ends the separator line with a newline.
            return string.Format("{0}{1}",retVal, GeneralOptionsSectionNull);
        }

        protected string GenerateBranchLine1(string branchName,
                                             string startNodeName, string endNodeName, CheckValveOptions blockFlow, bool skipBranch)
        {
            //#branch <name> <t|s> <from_ID> <to_ID> [options]
            var checkValve = string.Empty;
            // Maps the check valve option to a flag: BlockForward gives "#block", BlockReverse
            // gives "#block reverse", Off gives "#deactivate", and None gives no flag.
            if (blockFlow == CheckValveOptions.BlockForward)
                checkValve = "#block";

            if (blockFlow == CheckValveOptions.BlockReverse)
                checkValve = "#block reverse";

            if (blockFlow == CheckValveOptions.Off)
                checkValve = "#deactivate";

            // Skipped branches use type "t", all others "s".
            var branchType = skipBranch ? "t" : "s";
            // The first rate constraint whose name matches either end node is appended; any later
            // matches are ignored.
            foreach (var rate in _filteredConstraints)
            {
                //first output line will get rate constraints
                if (rate.ConstraintName == startNodeName || rate.ConstraintName == endNodeName)
                {
                    var output = string.Format(@"{0} {1} {2} {3} {4} {5} {6}{7}", "#branch",
                                               branchName,
                                               branchType,
                                               startNodeName,
                                               endNodeName,
                                               checkValve,
                                               SingleBranchInputWriter.GetRateConstraintOptions(rate),
                                               GeneralOptionsSectionNull);
                    return output;
                }
            }
            
            {
                // With no matching constraint, the line carries only the name, type, end nodes and
                // check valve flag.
                var output = string.Format(@"{0} {1} {2} {3} {4} {5}{6}", "#branch",
                                               branchName,
                                               branchType,
                                               startNodeName,
                                               endNodeName,
                                               checkValve,
                                               GeneralOptionsSectionNull);
                return output;
            }
        }

        /// <summary>
        /// Genarate separator line for two phase separator
        /// </summary>
        private void generateTwoPhaseSeperatorInputLines(TwoPhaseSeparator separator, Branch[] branches, HashSet<Tuple<int, int>> conflictingBranchSet, StringBuilder separatorLinesBuilder)
        {
            // Inactive separators, and those with a single outlet, write nothing.
            if (!IsActive(separator))
                return;
            
            if (!separator.HasMultipleOutlets)
                return;

            var deadPort = deadPressurePort(separator);
            // The line names the inlet branch first and the dead-pressure port branch second, each
            // named with the same conflict rules as the branch loop.
            separatorLinesBuilder.Append(generateSeparatorLine(separator, separator.Name, separator.SeparatedFluid, separator.Efficiency,
                                 separator.Pressure, GetBranchName(branches[separator.InletPort], conflictingBranchSet), GetBranchName(branches[deadPort], conflictingBranchSet)));
        }

        private void generateThreePhaseSeperatorInputLines(ThreePhaseSeparator separator, Branch[] branches, HashSet<Tuple<int, int>> conflictingBranchSet,
            StringBuilder branchProfileLinesBuilder, StringBuilder boundaryLinesBuilder, StringBuilder branchLinesBuilder)
        {
            if (!IsActive(separator))
                return;

            //
            // Convert to two two-phase separators
            //   gas (GOS) on top
            //   liquid on bottom with separated off water (WOS) on top
            //

            string sepName = separator.Name;
            // A three-phase separator "S" is expanded into the names "S.gas", "S.liquid",
            // "S.water" and "S.wos".
            string sep0GasName = sepName + ".gas";
            string sep0LiqName = sepName + ".liquid";

            // Each synthetic branch gets its own fluid set, so its fluids are not added to the
            // caller's used set.
            var used = new HashSet<Fluid>();
            // The liquid branch has no nodes and no boundary conditions, so its profile block
            // contains only what the single-branch writer produces for an empty node list.
            branchProfileLinesBuilder.Append(generateBranchInputLines(null, new NamedItem[0], sep0LiqName, ref used, false));

            // The branch from "S" to "S.gas" is written straight to the branch builder and writer
            // list, not through the delegate.
            var branch = new BranchLineWriter(sep0LiqName, sepName, sep0GasName, CheckValveOptions.None, false, _filteredConstraints, Enumerable.Empty<NamedItem>(), false);
            {
                allBranchLineWriters.Add(branch);
                branchLinesBuilder.Append(branch.BranchLine);
            }

            // produce the two two-phase separators
            boundaryLinesBuilder.Append(generateSeparatorLine(separator, sepName, 
                                                                   SeparatorFluidType.liquid, separator.GasOilEfficiency, separator.Pressure,
                                                                   GetBranchName(branches[separator.InletPort], conflictingBranchSet), sep0LiqName));

            string sep0WaterName = sepName + ".water";

            used = new HashSet<Fluid>();
            branchProfileLinesBuilder.Append(generateBranchInputLines(null, new NamedItem[0], sep0WaterName, ref used, false));

            string sep1Name = sepName + ".wos";
            // A second synthetic branch runs from "S.gas" to "S.wos".
            branch = new BranchLineWriter(sep0WaterName, sep0GasName, sep1Name, CheckValveOptions.None, false, _filteredConstraints, Enumerable.Empty<NamedItem>(), false);
            {
                allBranchLineWriters.Add(branch);
                branchLinesBuilder.Append(branch.BranchLine);
            }

            // The water-oil separator "S.wos" takes "S.water" and the branch on the real bottom
            // outlet, using the water-oil efficiency.
            boundaryLinesBuilder.Append(generateSeparatorLine(separator, sep1Name,
                                                                   SeparatorFluidType.water, separator.WaterOilEfficiency, separator.Pressure,
                                                                   sep0WaterName, GetBranchName(branches[separator.BottomOutletPort], conflictingBranchSet)));
        }

        private IDictionary<NamedItem, IBoundaryPairExtension> GetPrimedBoundaries(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IEnumerable<IBoundaryPairExtension> boundaryPairs)
        {
            // Fails fast when the operation has no parent model.
            if (operation.Model == null)
                throw new ArgumentException("The operation has no parent model.", "operation");

            // Priming runs before the pairs are filtered, so their state is up to date when
            // surface types are compared.
            OperationAccessor.PrimeBoundaryConditions(new[] { operation }, null);

            //FIND USE SURFACE CONDITIONS AS PER NETWORK
            var useSurfaceConditions = UsesSurfaceConditionsIfNetwork(operation);

            // Keeps only pairs whose surface flag matches the network setting. ToDictionary throws
            // if two remaining pairs share a boundary node.
            var primedBoundaryItems = boundaryPairs
                .Where(x => x.IsSurfaceCondition == useSurfaceConditions)              //and match surface conditions as per network
                .ToDictionary(x => x.BoundaryNode);

            // Surface conditions need no inheritance from inflows.
            if (useSurfaceConditions)
                return primedBoundaryItems;

            var network = Model.DefaultNetwork;

            foreach (var wellHead in network.Wells)
            {
                // Only well heads without a Model of their own, and without an existing entry, are
                // considered.
                if (wellHead.Model != null)
                    continue;

                if (primedBoundaryItems.ContainsKey(wellHead))
                    continue;

                // Such a well head inherits the condition of its deepest active inflow, when that
                // inflow has a primed entry.
                var deepestActiveInflow = FindDeepestActiveInflowWithActiveCondition_IgnoreInactive(wellHead);
                if (deepestActiveInflow != null && primedBoundaryItems.ContainsKey(deepestActiveInflow))
                    primedBoundaryItems[wellHead] = primedBoundaryItems[deepestActiveInflow];
            }

            return primedBoundaryItems;
        }

        private static bool UsesSurfaceConditionsIfNetwork(IOperation operation)
        {
            var networkOperation = operation as INetworkOperation;
            // False for operations that are not network operations.
            return networkOperation != null && networkOperation.UseSurfaceBoundaryConditions;
        }
    }
}
