using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    /// <summary>
    /// Written for the build: what an advanced well's strings are connected to at the surface. Each
    /// well string flows out through its stream outlet; the network branches that hold the outlet
    /// lead to the surface equipment of that string. The collector gives, by well string id, the
    /// equipment of those branches; the names of that equipment (the surface of the well); and the
    /// branches themselves, which are written with the well and not again by the network writer. A
    /// branch that holds nothing but the outlet and the well (an in-flow) is left out.
    /// </summary>
    internal class WellBranchEquipmentCollector
    {
        private readonly WellHead _well;
        private readonly StandardDomain.Operation _operation;
        private readonly List<Branch> _processedNoneWellBranches = new List<Branch>();

        public WellBranchEquipmentCollector(WellHead well, StandardDomain.Operation operation)
        {
            _well = well;
            _operation = operation;
        }

        /// <summary>The names of the equipment that the well's strings are connected to.</summary>
        public HashSet<string> SurfaceEquipmentNames { get; } = new HashSet<string>();

        /// <summary>The network branches found by <see cref="FindConnectedEquipments"/>.</summary>
        public IEnumerable<Branch> ProcessedNoneWellBranches => _processedNoneWellBranches;

        /// <summary>The equipment of the branches that leave each well string's stream outlet, by well string id.</summary>
        public Dictionary<int, List<Equipment>> FindConnectedEquipments()
        {
            var connectedEquipments = new Dictionary<int, List<Equipment>>();
            var branches = _operation.GetAllBranches();
            foreach (var wellString in _well.DefaultBorehole.WellStrings)
            {
                var outlet = wellString.StreamOutlet;
                if (outlet == null)
                {
                    continue;
                }

                var equipments = new List<Equipment>();
                foreach (var branch in branches.Where(b => b.Nodes.Contains(outlet)))
                {
                    var external = branch.Nodes.Where(n => n != outlet && n != _well).ToList();
                    if (!external.Any())
                    {
                        continue;
                    }

                    equipments.AddRange(external.Where(n => !equipments.Contains(n)));
                    foreach (var equipment in external)
                    {
                        SurfaceEquipmentNames.Add(equipment.Name);
                    }
                    if (!_processedNoneWellBranches.Contains(branch))
                    {
                        _processedNoneWellBranches.Add(branch);
                    }
                }
                connectedEquipments[wellString.Id] = equipments;
            }
            return connectedEquipments;
        }
    }
}
