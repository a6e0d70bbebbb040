/*
 * One named serialized scalar result with its unit class and engine unit string. It has the same
 * unit fields as ProfileData but holds a single Double.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{

    [DataContract]
    public class VariableResults
    {
        [DataMember]
        public String   Name { get; set; }
        [DataMember]
        public Int32 UnitClass { get; set; }
        [DataMember]
        public String EngineUnit { get; set; }
        [DataMember]
        public Double Data{ get; set; }
    }
}
