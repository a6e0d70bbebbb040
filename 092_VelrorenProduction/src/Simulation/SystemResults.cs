/*
 * Links a case group id and a case id to a serializable array of VariableResults values.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class SystemResults
    {
        [DataMember]
        public Int32 CaseGroupId { get; set; }
        [DataMember]
        public Int32 CaseId { get; set; }
        [DataMember]
        public VariableResults[] Results { get; set; }
    }
}
