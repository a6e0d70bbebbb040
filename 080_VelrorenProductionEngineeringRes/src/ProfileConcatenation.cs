using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results
{
    /// <summary>
    /// Lays the branches of a network path end to end: each branch starts at the total distance of
    /// the branches upstream of it (those that end at its start node).
    /// </summary>
    public class ProfileConcatenation
    {
        private readonly Dictionary<string, (string Start, string End, double Length)> branches = new Dictionary<string, (string, string, double)>();
        private readonly Dictionary<string, double> offsets = new Dictionary<string, double>();

        public void AddBranch(KeyValuePair<string, ResultProfile> profile)
        {
            var topology = profile.Value.Topology;
            if (topology == null) return;
            AddBranch(profile.Key,
                topology.IsForward ? topology.StartNodeName : topology.EndNodeName,
                topology.IsForward ? topology.EndNodeName : topology.StartNodeName,
                profile.Value.TotalDistance);
        }

        public void AddBranch(string name, string startNode, string endNode, double length)
        {
            branches[name] = (startNode, endNode, length);
        }

        public void CalculateOffsets()
        {
            offsets.Clear();
            foreach (var name in branches.Keys)
                offsets[name] = Offset(name, new HashSet<string>());
        }

        /// <summary>The distance at which the branch starts; 0 for a branch not added or with nothing upstream.</summary>
        public double GetOffset(string name)
        {
            return name != null && offsets.TryGetValue(name, out var offset) ? offset : 0.0;
        }

        private double Offset(string name, HashSet<string> visited)
        {
            if (!visited.Add(name)) return 0.0;
            var start = branches[name].Start;
            foreach (var branch in branches)
            {
                if (branch.Key != name && branch.Value.End == start && !visited.Contains(branch.Key))
                    return Offset(branch.Key, visited) + branch.Value.Length;
            }
            return 0.0;
        }
    }
}
