/*
 * Entity for a DesignPro motor series that sits between Manufacturer and MotorType. Get<Motor>
 * treats a null DoNotDisplay here as visible, and Motor.ManufacturerName and Series read its
 * Manufacturer and SeriesName.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Catalogs.DesignPro
{
    public class MotorSeries
    {
        public MotorSeries()
        {
            MotorTypes = new HashSet<MotorType>();
        }

        public int      SeriesID        { get; set; }
        public int      ManufacturerID  { get; set; }
        public string   SeriesName      { get; set; }
        public bool?    DoNotDisplay    { get; set; }
        public int?     AppMode         { get; set; }
        public double?  MaxTemperature  { get; set; }
        public double?  MaxBHT          { get; set; }
        public int?     AppMode1        { get; set; }
        public bool?    Obsolete        { get; set; }
        public int?     NumberOfPoles   { get; set; }
        public virtual Manufacturer Manufacturer { get; set; }
        public virtual ICollection<MotorType> MotorTypes { get; set; }
    }
}
