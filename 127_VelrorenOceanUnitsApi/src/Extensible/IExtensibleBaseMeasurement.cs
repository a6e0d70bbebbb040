namespace Velroren.Ocean.Units.Extensible
{
    using System.Collections.Generic;

    /// <summary>
    /// A root measurement of an extensible catalog, which can be given custom units.
    /// </summary>
    public interface IExtensibleBaseMeasurement : IExtensibleUnitMeasurement
    {
        /// <summary>Gets the custom units of the measurement.</summary>
        IEnumerable<ICustomUnit> CustomUnits { get; }

        /// <summary>
        /// Adds a unit whose values convert to the SI unit of the measurement (its unit of scale 1)
        /// as value * scale + offset.
        /// </summary>
        ICustomUnit CreateCustomUnit(string symbol, string name, string description, double scale, double offset);
    }
}
