namespace Velroren.Ocean.Units.Extensible
{
    using System.Collections.Generic;

    /// <summary>
    /// A unit system of an extensible catalog. A custom system takes the units of its reference
    /// system, except where it has a custom mapping.
    /// </summary>
    public interface IExtensibleUnitSystem : IUnitSystem
    {
        /// <summary>Gets the name of the system a custom system was created from; empty for other systems.</summary>
        string ReferenceUnitSystemName { get; }

        /// <summary>Returns whether the system has its own mapping for the measurement.</summary>
        bool HasCustomMapping(IUnitMeasurement measurement);

        /// <summary>Maps the measurement to a unit; the measurement must not be mapped yet.</summary>
        void AddCustomMapping(IUnitMeasurement measurement, IUnit unit);

        /// <summary>Replaces the custom mapping of the measurement.</summary>
        void ReplaceCustomMapping(IUnitMeasurement measurement, IUnit unit);

        /// <summary>Adds custom mappings given as measurement name to unit symbol.</summary>
        void AddCustomMappings(IDictionary<string, string> mappings);
    }
}
