/*
 * Serializable group listing whose four members share their names and types with members of
 * CaseInfo, without its per-case counts, status or names.
 */
using System.Runtime.Serialization;
using System;


namespace Velroren.Production.Simulation
{
    [DataContract]
    public class GroupInfo
    {
        [DataMember]
        public Int32 NumberOfCaseMembers { get; set; }
        [DataMember]
        public Int32 NumberOfCaseGroups { get; set; }
        [DataMember]
        public String[] CaseGroupNames { get; set; }
        [DataMember]
        public SystemResults[] SystemData { get; set; }
    }
}
