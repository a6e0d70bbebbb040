/*
 * One named serializable series, holding Data values with a unit class, an engine unit string and
 * a user-defined flag. VariableResults has the same unit fields for a single value.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class ProfileData
    {
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public Int32 UnitClass { get; set; }
        [DataMember]
        public String EngineUnit { get; set; }
        [DataMember]
        public Double[] Data { get; set; }
        [DataMember]
        public Boolean IsUserDefined { get; set; }
    }
}
