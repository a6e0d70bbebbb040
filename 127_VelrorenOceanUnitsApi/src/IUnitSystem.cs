namespace Velroren.Ocean.Units
{
    /// <summary>
    /// A unit system: the unit chosen for each measurement, such as "Metric".
    /// </summary>
    public interface IUnitSystem
    {
        /// <summary>Gets the system name.</summary>
        string Name { get; }

        /// <summary>Gets the system description.</summary>
        string Description { get; }

        /// <summary>Gets the unit of this system for a measurement, or null when it maps none.</summary>
        IUnit GetUnit(IUnitMeasurement measurement);
    }
}
