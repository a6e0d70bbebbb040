namespace Velroren.Ocean.Units
{
    using System.Collections.Generic;

    /// <summary>
    /// A unit catalog: its measurements, units and unit systems, and the converters between its
    /// units.
    /// </summary>
    public interface IUnitCatalog
    {
        /// <summary>Gets the catalog name.</summary>
        string Name { get; }

        /// <summary>Gets the catalog description.</summary>
        string Description { get; }

        /// <summary>Gets the unit systems of the catalog.</summary>
        IEnumerable<IUnitSystem> Systems { get; }

        /// <summary>Returns a converter between two units, or null when their dimensions differ.</summary>
        IUnitConverter GetConverter(IUnit from, IUnit to);

        /// <summary>Returns a converter between two units of a measurement, or null when none exists.</summary>
        IUnitConverter GetConverter(IUnitMeasurement measurement, IUnit from, IUnit to);

        /// <summary>Returns the named system; throws <see cref="NotFoundException"/> when there is none.</summary>
        IUnitSystem GetSystem(string name);

        /// <summary>Returns whether the catalog has the named system.</summary>
        bool HasSystem(string name);

        /// <summary>Returns the unit with this symbol, alias or name; throws <see cref="NotFoundException"/> when there is none.</summary>
        IUnit GetUnit(string symbolOrNameOrAlias);

        /// <summary>Returns the named measurement; throws <see cref="NotFoundException"/> when there is none.</summary>
        IUnitMeasurement GetUnitMeasurement(string name);

        /// <summary>Returns every measurement of the catalog.</summary>
        IEnumerable<IUnitMeasurement> GetUnitMeasurements();

        /// <summary>Returns the root measurements of the catalog.</summary>
        IEnumerable<IUnitMeasurement> GetBaseUnitMeasurements();

        /// <summary>Returns every unit of the catalog.</summary>
        IEnumerable<IUnit> GetUnits();

        /// <summary>Returns whether values can be converted between two units.</summary>
        bool CanConvert(IUnit fromUnit, IUnit toUnit);
    }
}
