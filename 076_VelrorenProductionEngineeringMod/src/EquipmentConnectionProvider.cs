using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The equipment that a piece of equipment reaches through a flowline (the flowline's other
    /// end), as the geographic clusters join them.
    /// </summary>
    public class EquipmentConnectionProvider : IGeographicConnectionProvider<Equipment>
    {
        public IEnumerable<Equipment> GetConnectedNodes(Equipment node)
        {
            return Neighbours(node).OfType<Flowline>()
                .SelectMany(Neighbours)
                .Where(x => x != null && !x.Equals(node) && !(x is Flowline))
                .Distinct();
        }

        private static IEnumerable<Equipment> Neighbours(Equipment equipment)
        {
            return equipment.ConnectionsFrom.Select(x => x.EndEquipment)
                .Concat(equipment.ConnectionsTo.Select(x => x.StartEquipment));
        }
    }
}
