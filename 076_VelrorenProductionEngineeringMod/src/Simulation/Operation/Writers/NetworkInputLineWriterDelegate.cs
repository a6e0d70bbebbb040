using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// Collects what the network writer writes for each branch of the network (its profile, branch
    /// and boundary lines, its boundary node and junctions) and joins them, branch by branch in the
    /// order of the branches, into the three sections of the network input.
    /// </summary>
    internal class NetworkInputLineWriterDelegate
    {
        private readonly List<BranchLineWriter> _allBranchLineWriters;
        private readonly List<Branch> _branches;
        private readonly Dictionary<Branch, StringBuilder> _profileLines = new Dictionary<Branch, StringBuilder>();
        private readonly Dictionary<Branch, StringBuilder> _boundaryLines = new Dictionary<Branch, StringBuilder>();
        private readonly Dictionary<Branch, List<BranchLineWriter>> _branchLineWriters = new Dictionary<Branch, List<BranchLineWriter>>();
        private readonly Dictionary<Branch, Equipment> _branchBoundaryNodes = new Dictionary<Branch, Equipment>();
        private readonly HashSet<Junction> _writtenJunctions = new HashSet<Junction>();

        public NetworkInputLineWriterDelegate(List<BranchLineWriter> allBranchLineWriters, bool hasAdvancedWells,
            NetworkWriterAdvancedWellHelper processor, IEnumerable<Branch> branches)
        {
            _allBranchLineWriters = allBranchLineWriters;
            HasAdvancedWells = hasAdvancedWells;
            Processor = processor;
            _branches = branches.OrderBy(b => b.Key.Item1).ThenBy(b => b.Key.Item2).ThenBy(b => b.Key.Item3).ToList();
        }

        public bool HasAdvancedWells { get; }

        public NetworkWriterAdvancedWellHelper Processor { get; }

        /// <summary>The branches to write, in the order they are written.</summary>
        public IEnumerable<Branch> BranchCollection => _branches;

        /// <summary>The boundary node of each branch that has one, with its boundary condition.</summary>
        public Dictionary<Branch, Tuple<Equipment, IBoundaryPairExtension>> BoundaryNodesMap { get; } = new Dictionary<Branch, Tuple<Equipment, IBoundaryPairExtension>>();

        /// <summary>The junctions each branch writes the boundary line of.</summary>
        public Dictionary<Branch, List<Junction>> BranchJunctionsMap { get; } = new Dictionary<Branch, List<Junction>>();

        public StringBuilder BranchProfileLinesBuilder { get; } = new StringBuilder();

        public StringBuilder BoundaryLinesBuilder { get; } = new StringBuilder();

        public StringBuilder BranchLinesBuilder { get; } = new StringBuilder();

        public IEnumerable<BranchLineWriter> AllBranchLineWriters => _allBranchLineWriters;

        public void SetBranchBoundaryNode(Branch branch, Equipment boundaryNode)
        {
            if (boundaryNode != null)
            {
                _branchBoundaryNodes[branch] = boundaryNode;
            }
        }

        public void AddProfileLine(Branch branch, string profileLines)
        {
            Append(_profileLines, branch, profileLines);
        }

        public void AddBoundaryLine(Branch branch, string boundaryLines)
        {
            Append(_boundaryLines, branch, boundaryLines);
        }

        public void AddBoundaryNode(Branch branch, Equipment boundaryNode, IBoundaryPairExtension condition)
        {
            BoundaryNodesMap[branch] = new Tuple<Equipment, IBoundaryPairExtension>(boundaryNode, condition);
        }

        public void AddBranchLineWriter(Branch branch, BranchLineWriter writer)
        {
            AddBranchLineWriter(branch, new[] { writer });
        }

        public void AddBranchLineWriter(Branch branch, IEnumerable<BranchLineWriter> writers)
        {
            if (!_branchLineWriters.TryGetValue(branch, out var list))
            {
                _branchLineWriters[branch] = list = new List<BranchLineWriter>();
            }
            foreach (var writer in writers.Where(w => w != null))
            {
                list.Add(writer);
                _allBranchLineWriters.Add(writer);
            }
        }

        /// <summary>Gives each junction at an end of the branch to the first branch that reaches it.</summary>
        public void PopulateBranchJunctions(Branch branch)
        {
            foreach (var junction in new[] { branch.FirstNode, branch.LastNode }.OfType<Junction>())
            {
                if (!_writtenJunctions.Add(junction))
                {
                    continue;
                }
                if (!BranchJunctionsMap.TryGetValue(branch, out var junctions))
                {
                    BranchJunctionsMap[branch] = junctions = new List<Junction>();
                }
                junctions.Add(junction);
            }
        }

        /// <summary>Writes the collected lines, branch by branch, into the three sections.</summary>
        public void Populate()
        {
            foreach (var branch in _branches)
            {
                if (_profileLines.TryGetValue(branch, out var profile))
                {
                    BranchProfileLinesBuilder.Append(profile);
                }
                if (_branchLineWriters.TryGetValue(branch, out var writers))
                {
                    foreach (var writer in writers)
                    {
                        BranchLinesBuilder.AppendLine(writer.BranchLine);
                    }
                }
                if (_boundaryLines.TryGetValue(branch, out var boundary))
                {
                    BoundaryLinesBuilder.Append(boundary);
                }
            }
        }

        private static void Append(Dictionary<Branch, StringBuilder> lines, Branch branch, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            if (!lines.TryGetValue(branch, out var builder))
            {
                lines[branch] = builder = new StringBuilder();
            }
            builder.AppendLine(text);
        }
    }
}
