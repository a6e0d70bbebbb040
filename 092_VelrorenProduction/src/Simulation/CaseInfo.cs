/*
 * Serializable summary of a set of cases: a case count, per-case status codes and names, named
 * case groups with their sizes, an equipment count, and SystemResults entries keyed by group and
 * case id.
 */
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class CaseInfo
    {
        /// <summary>
        /// Nothing here ties this count to the lengths of CaseStatus or CaseName.
        /// </summary>
        [DataMember]
        public Int32 TotalCases { get; set; }
        [DataMember]
        public Int32[] CaseStatus { get; set; }
        [DataMember]
        public Int32 NumberOfCaseMembers { get; set; }
        [DataMember]
        public Int32 NumberOfCaseGroups { get; set; }
        [DataMember]
        public Int32[] NumberOfCasesInGroup { get; set; }
        [DataMember]
        public String[] CaseGroupNames { get; set; }
        [DataMember]
        public Int32 NumberOfEquipments { get; set; }
        [DataMember]
        public SystemResults[] SystemData { get; set; }
        [DataMember]
        public String[] CaseName { get; set; }
    }
}
