/*
 * Entity for a DesignPro manufacturer whose Pumps and MotorSeries collections start as empty sets.
 * Get<Pump> and Get<Motor> load it through Include, but neither filters on its DoNotDisplay flag.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class Manufacturer
    {
        public Manufacturer()
        {
            Pumps = new HashSet<Pump>();
            MotorSeries = new HashSet<MotorSeries>();
        }

        public int    ManufacturerID   { get; set; }
        public string ManufacturerName { get; set; }
        public bool?  DoNotDisplay     { get; set; }
        public bool? IsVELROREN             { get; set; }
        public virtual ICollection<Pump>            Pumps       { get; set; }
        public virtual ICollection<MotorSeries>     MotorSeries { get; set; }
    }
}
