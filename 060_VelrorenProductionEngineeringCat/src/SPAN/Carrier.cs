/*
 * Holds one catalog row describing a gun carrier's geometry and shot layout, linked to the gun
 * systems that use it.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Catalogs.SPAN
{
    public class Carrier
    {
        public Carrier()
        {
            // The collection starts empty rather than null, so a new carrier can be enumerated
            // before any gun system is attached.
            GunSystems = new HashSet<GunSystem>();
        }
        public int ID { get; set; }
        public string CarrierShortName { get; set; }
        public string CarrierLongName { get; set; }
        public string Type { get; set; }
        public string Phase { get; set; }
        public int? ShotPerFoot { get; set; }
        public double? BHStandOff { get; set; }
        public double? GunOD { get; set; }
        public double? GunID { get; set; }
        public double? WebThickness { get; set; }
        public double? ScallopDepth { get; set; }
        public string PartNo { get; set; }

        public virtual ICollection<GunSystem> GunSystems { get; set; }
    }
}
