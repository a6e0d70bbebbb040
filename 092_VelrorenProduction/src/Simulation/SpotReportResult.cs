/*
 * Adds one serialized string member to EquipmentResult and no other data.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class SpotReportResult : EquipmentResult
    {
        [DataMember]
        public String Gfa { get; set; }
    }
}
