/*
 * Indexes units by name and by symbol and measurements by name, and picks out the dimensionless
 * unit and measurement along the way. The internal parameterless constructor leaves all three
 * dictionaries empty and both dimensionless members null.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.WebApi.Stingray.Units
{
    public class UnitsMeasurements : Interfaces.IUnitsMeasurements
    {
        internal UnitsMeasurements()
        {
            UnitsByName = new Dictionary<string, UnitInfo>();
            UnitsBySymbol = new Dictionary<string, UnitInfo>();
            MeasurementsByName = new Dictionary<string, MeasurementInfo>();
        }

        public UnitsMeasurements(IEnumerable<UnitInfo> units, IEnumerable<MeasurementInfo> measurements)
        {
            UnitsByName = new Dictionary<string, UnitInfo>();
            UnitsBySymbol = new Dictionary<string, UnitInfo>();
            // A null units or measurements argument leaves its dictionary empty instead of
            // throwing.
            if (units != null)
            {
                foreach (var item in units)
                {
                    // The unit check is lowercase and the measurement check capitalised; both
                    // match exactly, and if several items match, the last one wins.
                    if (item.Name == @"dimensionless")
                    {
                        DimensionlessUnit = item;
                    }
                    // A repeated unit name overwrites the earlier entry, while a repeated symbol
                    // makes Add throw ArgumentException.
                    UnitsByName[item.Name] = item;
                    UnitsBySymbol.Add(item.Symbol, item);
                }
            }

            MeasurementsByName = new Dictionary<string, MeasurementInfo>();
            if (measurements != null)
            {
                foreach (var item in measurements)
                {
                    if (item.Name == @"Dimensionless")
                    {
                        DimensionlessMeasurement = item;
                    }

                    // A repeated measurement name throws ArgumentException.
                    MeasurementsByName.Add(item.Name, item);
                }
            }
        }

        public UnitInfo DimensionlessUnit { get; private set; }

        public MeasurementInfo DimensionlessMeasurement { get; private set; }

        public Dictionary<string, UnitInfo> UnitsByName { get; private set; }

        public Dictionary<string, UnitInfo> UnitsBySymbol { get; private set; }

        public Dictionary<string, MeasurementInfo> MeasurementsByName { get; private set; }
    }
}
