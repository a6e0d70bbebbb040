namespace Velroren.Ocean.Units
{
    using System.Collections.Generic;

    /// <summary>
    /// A unit measurement, such as "Depth": a node of the catalog's measurement tree. A child
    /// measurement uses the units of its base measurement.
    /// </summary>
    public interface IUnitMeasurement
    {
        /// <summary>Gets the measurement name.</summary>
        string Name { get; }

        /// <summary>Gets the measurement description.</summary>
        string Description { get; }

        /// <summary>Gets the root of the tree the measurement belongs to; a root returns itself.</summary>
        IUnitMeasurement BaseMeasurement { get; }

        /// <summary>Gets the direct child measurements.</summary>
        IEnumerable<IUnitMeasurement> Children { get; }

        /// <summary>Gets the units that values of this measurement can be expressed in.</summary>
        IEnumerable<IUnit> Units { get; }
    }
}
