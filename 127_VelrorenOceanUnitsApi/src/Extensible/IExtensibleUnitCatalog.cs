namespace Velroren.Ocean.Units.Extensible
{
    using System.Collections.Generic;

    /// <summary>
    /// A unit catalog that can be given custom systems and measurements.
    /// </summary>
    public interface IExtensibleUnitCatalog : IUnitCatalog
    {
        /// <summary>Gets the name of the catalog this one was copied from.</summary>
        string ReferenceCatalogName { get; }

        /// <summary>Gets the custom systems.</summary>
        IEnumerable<IExtensibleUnitSystem> CustomUnitSystems { get; }

        /// <summary>Gets the custom child measurements.</summary>
        IEnumerable<IExtensibleUnitMeasurement> CustomChildMeasurements { get; }

        /// <summary>Gets the custom base measurements.</summary>
        IEnumerable<IExtensibleBaseMeasurement> CustomBaseMeasurements { get; }

        /// <summary>Creates a system that maps every measurement as the named system does until it is given its own mappings.</summary>
        IExtensibleUnitSystem CreateCustomUnitSystem(string name, string description, string referenceUnitSystemName);

        /// <summary>Creates a root measurement, a new dimension with no units yet.</summary>
        IExtensibleBaseMeasurement CreateCustomBaseMeasurement(string name, string description);

        /// <summary>Creates a measurement under another one; it uses the units of its base measurement.</summary>
        IExtensibleUnitMeasurement CreateCustomChildMeasurement(string name, string description, IUnitMeasurement parent);

        /// <summary>Removes a custom system.</summary>
        void RemoveCustomUnitSystem(IExtensibleUnitSystem system);

        /// <summary>Removes a custom measurement with its children and custom units.</summary>
        void RemoveCustomUnitMeasurement(IExtensibleUnitMeasurement measurement);
    }
}
