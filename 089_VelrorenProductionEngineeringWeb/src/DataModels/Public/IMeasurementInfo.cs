namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    /// <summary>
    ///     Description of the measurement that binds units into groups of like-unit definitions (T,
    ///     P, V).
    /// </summary>
    public interface IMeasurementInfo {
        /// <summary>
        ///     The fully qualified URI identifier for the measurement. i.e.
        ///     http://{engineserver}/files/default/Keywords/measurements/temperature
        /// </summary>
        string Id { get; }

        /// <summary>
        ///     The long-form name of the measurement, such as "Temperature"
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     Optional description, if available, of the measurement.
        /// </summary>
        string Description { get; }

        /// <summary>
        ///     The units that belong to the measurement (C, F, K, R)
        /// </summary>
        IEnumerable<IUnitInfo> Units { get; }

        /// <summary>
        ///     Composite measurements my have a dependency on a measurement they modify (i.e. Volumetric
        ///     liquid flowrate depends on Volume).
        /// </summary>
        IMeasurementInfo BaseMeasurement { get; }
    }
}
