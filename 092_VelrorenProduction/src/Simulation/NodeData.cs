/*
 * Serializable holder for a single node name, with nothing else attached.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class NodeData
    {
        [DataMember]
        public String Name { get; set; }
    }
}
