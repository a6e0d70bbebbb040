/*
 * Entity for a DesignPro grip configuration that ties a Pump to its Housings. The constructor sets
 * Housings to an empty HashSet, so a new or materialised instance starts with a non-null
 * collection even when housings are not included.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class HousingGrip
    {
        public HousingGrip()
        {
            Housings = new HashSet<Housing>();
        }

        public int      GripID              { get; set; }
        public int      PumpID              { get; set; }
        public string   ConfigurationName   { get; set; }
        public string   ConfigurationType   { get; set; }
        public string   StageConstruction   { get; set; }
        public int?     AppMode             { get; set; }
        public bool?    Obsolete            { get; set; }
        public virtual ICollection<Housing> Housings { get; set; }
        public virtual Pump Pump            { get; set; }
    }
}
