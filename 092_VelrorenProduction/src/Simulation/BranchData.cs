/*
 * Serializable record of one branch, holding its name and Index, ProfileData series, equipment
 * name, type and index arrays, inlet and outlet streams of a PipesimCSLink type, and its
 * BranchResult.
 */
using PipesimCSLink;
using System.Runtime.Serialization;
using System;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class BranchData
    {
        [DataMember]
        public String Name { get; set; }
        [DataMember]
        public Int32 Index { get; set; }
        [DataMember]
        public ProfileData[] Profiles { get; set; }
        /// <summary>
        /// Set separately from the equipment arrays below, and nothing here checks that it matches
        /// their lengths.
        /// </summary>
        [DataMember]
        public Int32 NumberOfEquipments { get; set; }
        [DataMember]
        public String[] EquipmentNames { get; set; }
        [DataMember]
        public String[] EquipmentTypes { get; set; }
        [DataMember]
        public String[] ProfileSegmentNames { get; set; }
        [DataMember]
        public Int32[] EquipmentNameIndexes { get; set; }
        [DataMember]
        public fman_stream_type InletStream { get; set; }
        [DataMember]
        public fman_stream_type OutletStream { get; set; }
        [DataMember]
        public BranchResult BranchResult { get; set; }
    }
}
