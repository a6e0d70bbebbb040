/*
 * Collects the output for network branches (branch line writers, boundary lines, boundary nodes,
 * profile lines and junctions) and later appends it into three StringBuilders. Each Add method
 * records its branch in a processed list kept in first-seen order without duplicates, and Populate
 * walks that list. Callers register content and call SetBranchBoundaryNode before Populate. When
 * the network has advanced wells, a branch is filtered out if its boundary is a source, sink,
 * separator or junction and the node at its far end is named by fewer than two writers. That
 * result is cached on first check. The constructor orders the branches so that those ending at an
 * advanced well head come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.AppMetricsCommon;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal class BranchLineWriterHelper
    {
        public List<BranchLineWriter> AllBranchLineWriters
        {
            get { return allBranchLineWriters; }
        }
        private readonly List<BranchLineWriter> allBranchLineWriters;
        private readonly bool hasAdvancedWells;
        private readonly NetworkWriterAdvancedWellHelper networkWriterAdvancedWellHelper;

        private bool HasAdvancedWells
        {
            get { return hasAdvancedWells; }
        }

        private NetworkWriterAdvancedWellHelper NetworkWriterAdvancedWellHelper
        {
            get { return networkWriterAdvancedWellHelper; }
        }

        private enum BranchTypeEnum
        {
            AdvancedWell, ConventionalWell, Source, Sink, TwoPhaseSeparator, ThreePhaseSeparator, Junction, Unknown
        }
        /// <summary>
        /// Caches the validity result per branch, so each branch is judged once against the writers
        /// present at that time.
        /// </summary>
        private readonly Dictionary<Branch, bool> isValidBranchMap = new Dictionary<Branch, bool>();
        /// <summary>
        /// The node name recorded by SetBranchBoundaryNode, used to find the opposite end of the
        /// branch during validation.
        /// </summary>
        private readonly Dictionary<Branch, string> branchStartNamesForValidity = new Dictionary<Branch, string>();

        /// <summary>
        /// True when the first or last node of the branch is an advanced well head; filled in the
        /// constructor and used to order BranchCollection.
        /// </summary>
        private readonly Dictionary<Branch, bool> isFirstOrLastNodeEquipmentWellheadAdvancedMap = new Dictionary<Branch, bool>();

        /// <summary>
        /// Always written together with branchStartNamesForValidity, so a branch found here also
        /// has a recorded start name.
        /// </summary>
        private readonly Dictionary<Branch, BranchTypeEnum> equipmentTypeOnBranchMap = new Dictionary<Branch, BranchTypeEnum>();

        /// <summary>
        /// Each boundary equipment appears here at most once, which lets AddBoundaryNode ignore
        /// repeats across branches.
        /// </summary>
        private readonly List<Tuple<Equipment, IBoundaryPairExtension>> boundaryPairExtensions =
            new List<Tuple<Equipment, IBoundaryPairExtension>>();

        /// <summary>
        /// Branches touched by any Add method, in the order first touched; Populate emits output in
        /// this order.
        /// </summary>
        private readonly List<Branch> allresetProcessedBranches = new List<Branch>();

        private readonly Dictionary<Branch, List<BranchLineWriter>> allBranchLineWritersMap =
            new Dictionary<Branch, List<BranchLineWriter>>();

        public Dictionary<Branch, List<Junction>> BranchJunctionsMap { get; } =
            new Dictionary<Branch, List<Junction>>();

        private Dictionary<Branch, string> BranchBoundaryNodeNamesMap { get; } =
            new Dictionary<Branch, string>();

        private Dictionary<Branch, List<string>> BranchBoundaryLinesMap { get; } =
            new Dictionary<Branch, List<string>>();

        public Dictionary<Branch, Tuple<Equipment, IBoundaryPairExtension>> BoundaryNodesMap { get; } =
            new Dictionary<Branch, Tuple<Equipment, IBoundaryPairExtension>>();

        private Dictionary<Branch, string> BranchProfileLinesMap { get; } =
            new Dictionary<Branch, string>();

        public StringBuilder BranchLinesBuilder { get; }
            = new StringBuilder();

        public StringBuilder BoundaryLinesBuilder { get; }
            = new StringBuilder();

        public StringBuilder BranchProfileLinesBuilder { get; }
            = new StringBuilder();

        public BranchLineWriterHelper(List<BranchLineWriter> allBranchLineWriters, bool hasAdvancedWells, NetworkWriterAdvancedWellHelper networkWriterAdvancedWellHelper, IEnumerable<Branch> branchCollection)
        {
            this.allBranchLineWriters = allBranchLineWriters;
            this.hasAdvancedWells = hasAdvancedWells;
            this.networkWriterAdvancedWellHelper = networkWriterAdvancedWellHelper;
            foreach (Branch branch in branchCollection)
            {
                // The node count check guards the reads of FirstNode and LastNode on a branch with
                // no nodes.
                bool isAdvancedWellBranch =
                    branch.Nodes.Count > 0 && (IsAdvancedWell(branch.FirstNode) || IsAdvancedWell(branch.LastNode));
                isFirstOrLastNodeEquipmentWellheadAdvancedMap[branch] = isAdvancedWellBranch;
            }

            // OrderByDescending on a bool puts true first, and because the sort is stable,
            // branches keep their input order within each group. The ordering is deferred until
            // BranchCollection is enumerated.
            BranchCollection = hasAdvancedWells ? branchCollection.OrderByDescending(k => isFirstOrLastNodeEquipmentWellheadAdvancedMap[k]) : branchCollection;
        }

        public IEnumerable<Branch> BranchCollection { get; }

        private Dictionary<Branch, List<BranchLineWriter>> BranchBranchLineMap
        {
            get { return allBranchLineWritersMap; }
        }

        private Dictionary<Branch, List<string>> BranchBoundaryLineMap
        {
            get { return BranchBoundaryLinesMap; }
        }

        private Dictionary<Branch, string> BranchBoundaryNodeMap
        {
            get { return BranchBoundaryNodeNamesMap; }
        }

        private Dictionary<Branch, string> BranchProfileLineMap
        {
            get { return BranchProfileLinesMap; }
        }

        
        public void Populate()
        {
            // The list is built once so each branch is validated a single time, and the same
            // filtered set is reused for the profile lines.
            var branches = GetBranchesToPopulate().ToList();
            foreach (var branchToPopulate in branches)
            {
                PopulateBranchLineWriters(branchToPopulate);
            }
            // Boundary lines are written for every processed branch, without the validity filter
            // used for the writer and profile lines.
            foreach (Branch branchToPopulate in allresetProcessedBranches)
            {
                PopulateBranchBoundaryLines(branchToPopulate);
            }
            foreach (Branch branchToPopulate in branches)
            {
                PopulateBranchProfileLines(branchToPopulate);
            }
        }

        public void PopulateBranchJunctions(Branch branch)
        {
            foreach (Junction junction in branch.Nodes.OfType<Junction>())
            {
                // Only junctions with more than two connections are recorded.
                if (junction.GetConnections().Count() > 2)
                {
                    AddBranchJunction(branch, junction);
                }
            }
        }

        public void SetBranchBoundaryNode(Branch branch, Equipment equipment)
        {
            var (branchType, nodeName) = GetBranchTypeAndNodeName(branch, equipment);
            equipmentTypeOnBranchMap[branch] = branchType;
            branchStartNamesForValidity[branch] = nodeName;
        }

        private static bool IsAdvancedWell(Equipment equipment)
        {
            if (equipment is WellHead wellHead)
            {
                return wellHead.IsAdvancedType();
            }
            return false;
        }

        private (BranchTypeEnum branchType, string nodeName) GetBranchTypeAndNodeName(Branch branch, Equipment equipment)
        {
            switch (equipment)
            {
                // Case order matters: the guarded case takes conventional well heads, so any
                // WellHead reaching the next case is advanced.
                case WellHead conventionalWell when !conventionalWell.IsAdvancedType():
                    return (BranchTypeEnum.ConventionalWell, conventionalWell.Name);

                case WellHead advancedWell:
                    return (BranchTypeEnum.AdvancedWell, advancedWell.Name);
                case Source source:
                    return (BranchTypeEnum.Source, source.Name);

                case Sink sink:
                    return (BranchTypeEnum.Sink, sink.Name);

                // For other equipment, the branch type comes from the branch's own end nodes
                // instead.
                default:
                    (bool isMatchFound, BranchTypeEnum branchType, string nodeName) = GetStartOrEndNodeMatch(branch);
                    return isMatchFound ? (branchType, nodeName) : (BranchTypeEnum.Unknown, string.Empty);
            }
        }

        private (bool isMatchFound, BranchTypeEnum branchType, string nodeName) GetStartOrEndNodeMatch(Branch branch)
        {
            var typesToCheck = new[]
            {
                typeof(ThreePhaseSeparator),
                typeof(TwoPhaseSeparator),
                typeof(Junction)
            };

            // Mapping of Type to BranchNtype
            var typeToBranchType = new Dictionary<Type, BranchTypeEnum>
            {
                { typeof(ThreePhaseSeparator), BranchTypeEnum.ThreePhaseSeparator },
                { typeof(TwoPhaseSeparator), BranchTypeEnum.TwoPhaseSeparator },
                { typeof(Junction), BranchTypeEnum.Junction }
            };

            // The type order sets priority, and each type is checked on the first node before the
            // last. For example, a first node of type Junction and a last node of type
            // TwoPhaseSeparator gives (TwoPhaseSeparator, last node name). Matching uses exact
            // GetType() equality, so subclasses do not match.
            foreach (var type in typesToCheck)
            {
                if (branch.FirstNode.GetType() == type)
                {
                    return (true, typeToBranchType[type], branch.FirstNode.Name);
                }

                if (branch.LastNode.GetType() == type)
                {
                    return (true, typeToBranchType[type], branch.LastNode.Name);
                }
            }

            return (false, BranchTypeEnum.Unknown, string.Empty);
        }
        public bool IsBranchValid(Branch branch)
        {
            if (!HasAdvancedWells)
            {
                return true;
            }
            IsBranchDefinedByAdvancedWell(branch);

            return false;
        }

        public bool
            IsBranchDefinedByAdvancedWell(Branch branch) 
        {
            // True when the advanced well helper has already listed this branch among its
            // processed non-well branches.
            return NetworkWriterAdvancedWellHelper.ProcessedNonWellBranches.Contains(branch);
        }

        public void AddBranchLineWriter(Branch branch, BranchLineWriter branchLineWriter)
        {
            AllBranchLineWriters.Add(branchLineWriter);
            AddBranchToProcessedBranches(branch);
            if (!BranchBranchLineMap.TryGetValue(branch, out var branchLineWriters))
            {
                branchLineWriters = new List<BranchLineWriter>();
                BranchBranchLineMap[branch] = branchLineWriters;
            }
            branchLineWriters.Add(branchLineWriter);
        }

        public void AddBranchLineWriter(Branch branch, IEnumerable<BranchLineWriter> branchLineWriters)
        {
            // An array is used as is; any other sequence is materialized once so it is not
            // enumerated twice.
            var branchLineWriterList = branchLineWriters as BranchLineWriter[] ?? branchLineWriters.ToArray();
            AllBranchLineWriters.AddRange(branchLineWriterList);
            AddBranchToProcessedBranches(branch);
            if (!BranchBranchLineMap.TryGetValue(branch, out var allbranchLineWriters))
            {
                allbranchLineWriters = new List<BranchLineWriter>();
                BranchBranchLineMap[branch] = allbranchLineWriters;
            }
            allbranchLineWriters.AddRange(branchLineWriterList);
        }
       

        public void AddBoundaryLine(Branch branch, string branchLine)
        {
            AddBranchToProcessedBranches(branch);
            if (!BranchBoundaryLineMap.TryGetValue(branch, out var branchLines))
            {
                branchLines = new List<string>();
                BranchBoundaryLineMap[branch] = branchLines;
            }
            branchLines.Add(branchLine);
        }

        public void AddBoundaryNode(Branch branch, Equipment boundaryNode, IBoundaryPairExtension condition)
        {
            AddBranchToProcessedBranches(branch);
            // Equipment already registered under any branch is skipped, so it stays mapped only to
            // the first branch that added it, though the current branch is still marked processed.
            if (boundaryPairExtensions.Any(boundaryAndCondition =>
                    boundaryAndCondition.Item1 == boundaryNode))
            {
                return;
            }
            var item = new Tuple<Equipment, IBoundaryPairExtension>(boundaryNode, condition);
            boundaryPairExtensions.Add(item);
            BoundaryNodesMap[branch] = item;
        }

        public void AddProfileLine(Branch branch, string branchLine)
        {
            AddBranchToProcessedBranches(branch);
            // One profile line per branch; a later call replaces the earlier line.
            BranchProfileLineMap[branch] = branchLine;
        }

        public void AddBranchJunction(Branch branch, Junction junction)
        {
            AddBranchToProcessedBranches(branch);

            // A junction is stored under only one branch, whichever added it first.
            if (BranchJunctionsMap.Values.Any(junctionList => junctionList.Contains(junction)))
            {
                return;
            }
            if (!BranchJunctionsMap.TryGetValue(branch, out var junctionList1))
            {
                junctionList1 = new List<Junction>();
                BranchJunctionsMap[branch] = junctionList1;
            }
            junctionList1.Add(junction);
        }

        private void AddBranchToProcessedBranches(Branch branch)
        {
            if (allresetProcessedBranches.Contains(branch))
            {
                return;
            }
            allresetProcessedBranches.Add(branch);
        }

        private void PopulateBranchBoundaryLines(Branch branch)
        {
            if (!BranchBoundaryLineMap.TryGetValue(branch, out var branchLines))
            {
                return;
            }
            foreach (var line in branchLines)
            {
                BoundaryLinesBuilder.Append(line);
            }
        }

        private void PopulateBranchLineWriters(Branch branch)
        {
            if (!BranchBranchLineMap.TryGetValue(branch, out var branchLineWriters))
            {
                return;
            }
            foreach (var branchLineWriter in branchLineWriters)
            {
                BranchLinesBuilder.Append(branchLineWriter.BranchLine);
            }
        }

        private void PopulateBranchProfileLines(Branch branch)
        {
            if (BranchProfileLineMap.TryGetValue(branch, out var branchLine))
            {
                BranchProfileLinesBuilder.Append(branchLine);
            }
        }
        private IEnumerable<Branch> GetBranchesToPopulate()
        {
            foreach (Branch branch in allresetProcessedBranches)
            {
                if (!IsBranchValidInternal(branch))
                {
                    continue;
                }
                yield return branch;
            }
        }

        private bool IsBranchValidInternal(Branch branch)
        {
            if (!HasAdvancedWells)
            {
                return true;
            }

            if (isValidBranchMap.TryGetValue(branch, out bool isValidBranch))
            {
                return isValidBranch;
            }

            isValidBranch = true; //To fetch branches containing equipment like junctions and separators. So marking them valid by default.
            // The range check depends on the enum order: Source through Junction covers Source,
            // Sink, TwoPhaseSeparator, ThreePhaseSeparator and Junction, while both well types and
            // Unknown stay valid by default.
            if (equipmentTypeOnBranchMap.TryGetValue(branch, out BranchTypeEnum branchType) && branchType >= BranchTypeEnum.Source && branchType <= BranchTypeEnum.Junction)
            {
                // Picks the end opposite the recorded boundary node. For example, a recorded name
                // "Sep1" on a branch running from "Sep1" to "J3" checks "J3". If the recorded name
                // matches neither end, the first node is used.
                string junctionName = branch.FirstNode.Name.Equals(branchStartNamesForValidity[branch]) ? branch.LastNode.Name : branch.FirstNode.Name;
                // Counts writers present now whose start or end node has that name; writers added
                // later do not change the cached result.
                int branchesConnectedToJunction = AllBranchLineWriters.Count(w => w.StartNodeName.Equals(junctionName) || w.EndNodeName.Equals(junctionName));
                if(branchesConnectedToJunction < 2)
                {
                    isValidBranch = false; //Skip this branch, if there are less than 2 branches connected to the junction or if its not connected at all
                }
            }
            isValidBranchMap[branch] = isValidBranch;
            return isValidBranch;
        }

    }
}
