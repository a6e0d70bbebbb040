using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// The equipment that shares a location with a piece of equipment: what a connection joins to
    /// it directly. A flowline runs between two locations, so it joins no cluster and its ends
    /// are not clustered through it.
    /// </summary>
    public class EquipmentConnectionProvider : IGeographicConnectionProvider<Equipment>
    {
        public IEnumerable<Equipment> GetConnectedNodes(Equipment node)
        {
            if (node is Flowline)
                return Enumerable.Empty<Equipment>();

            return node.GetConnections()
                .Select(connection => Equals(connection.StartEquipment, node) ? connection.EndEquipment : connection.StartEquipment)
                .Where(other => other != null && !(other is Flowline))
                .Distinct();
        }
    }
}
