using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>What sets the ports of a node on the map: its item type and, for a well, its type and tubing.</summary>
    public class PortType
    {
        public ModelItemType ModelItemType { get; set; }

        public WellType WellType { get; set; }

        public TubingConfigType TubingConfigType { get; set; }
    }
}
