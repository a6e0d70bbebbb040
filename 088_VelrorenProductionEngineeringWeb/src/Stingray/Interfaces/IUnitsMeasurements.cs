/*
 * Unit and measurement lookups, plus the dimensionless unit and measurement.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using Stingray.Units;

    public interface IUnitsMeasurements
    {
        UnitInfo DimensionlessUnit { get; }

        MeasurementInfo DimensionlessMeasurement { get; }

        /// <summary>
        /// All three dictionaries are marked NotNull, so callers may index them without a null
        /// check.
        /// </summary>
        [NotNull]
        Dictionary<string, UnitInfo> UnitsByName { get; }

        [NotNull]
        Dictionary<string, UnitInfo> UnitsBySymbol { get; }

        [NotNull]
        Dictionary<string, MeasurementInfo> MeasurementsByName { get; }
    }
}
