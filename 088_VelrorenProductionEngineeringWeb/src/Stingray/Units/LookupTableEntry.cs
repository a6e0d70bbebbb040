/*
 * Immutable grouping of a unit system, one of its units and that unit's measurement description;
 * the values are set only by the constructor.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class LookupTableEntry
    {
        public LookupTableEntry(SystemInfo systemInfo, UnitInfo unitInfo, MeasurementInfo measurementInfo)
        {
            SystemInfo = systemInfo;
            UnitInfo = unitInfo;
            MeasurementInfo = measurementInfo;
        }

        public SystemInfo SystemInfo { get; private set; }

        public UnitInfo UnitInfo { get; private set; }

        public MeasurementInfo MeasurementInfo { get; private set; }
    }
}
