using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Picks the anchor of a cluster of equipment that shares one location (the desktop's
    /// presentation rules and actions use it): a well head before other equipment, else the
    /// equipment whose durable id sorts first.
    /// </summary>
    public class EquipmentClusterRules : GeographicClusterRules<Equipment>
    {
        protected override string GetKey(Equipment node)
        {
            return node.DurableId.Instance;
        }

        protected override int GetPriority(Equipment node)
        {
            return node is WellHead ? 1 : 0;
        }
    }
}
