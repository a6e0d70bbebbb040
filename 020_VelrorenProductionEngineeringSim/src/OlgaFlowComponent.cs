/*
 * Groups a flow network's connections and equipment. Both collections are created on construction,
 * so a new OlgaFlowComponent exposes an empty NetworkEquipment list that callers can add to at
 * once.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaFlowComponent
    {
        #region Public Variables

        public OlgaConnectionCollection ConnectionCollection { get; set; }

        public OlgaNetworkCollection NetworkCollection { get; set; }
        #endregion
        public OlgaFlowComponent()
        {
            NetworkCollection = new OlgaNetworkCollection();
            ConnectionCollection = new OlgaConnectionCollection();
        }
    }

    public class OlgaNetworkCollection
    {
        public List<NetworkEquipment> NetworkEquipment { get; set; }

        public OlgaNetworkCollection()
        {
            // The list is created here so callers can Add without a null check.
            NetworkEquipment = new List<NetworkEquipment>();
        }
    }
    
}
