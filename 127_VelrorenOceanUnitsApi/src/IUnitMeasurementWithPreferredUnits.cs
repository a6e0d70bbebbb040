namespace Velroren.Ocean.Units
{
    using System.Collections.Generic;

    /// <summary>
    /// A measurement that names the units a user should be offered.
    /// </summary>
    public interface IUnitMeasurementWithPreferredUnits : IUnitMeasurement
    {
        /// <summary>Gets the preferred units.</summary>
        IEnumerable<IUnit> PreferredUnits { get; }
    }
}
