namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Engineering.WebApiClient.Resources;

    using Velroren.Production.Common.Radix;

    /// <summary>
    /// Represents the response objects for units.
    /// </summary>
    /// <remarks>
    ///     This object is used by the client-side UnitConversionService during initialization. Its graph contains
    ///     arrays of all of the different object types in the unit system to which client-bound units can be bound.
    /// </remarks>
    public interface IUnitResponse {
        /// <summary>
        ///     Gets the units.
        /// </summary>
        IEnumerable<IUnitInfo> GetUnits();

        /// <summary>
        ///     Gets the measurements.
        /// </summary>
        IEnumerable<IMeasurementInfo> GetMeasurements();

        /// <summary>
        ///     Gets the all the units systems.
        /// </summary>
        IEnumerable<ISystemInfo> GetSystems();

        /// <summary>
        ///     Gets the utility lookup table.
        /// </summary>
        IEnumerable<ILookupTableEntry> GetLookupTableEntries();

        /// <summary>
        /// Gets the unit by id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="IUnitInfo"/>.
        /// </returns>
        IStrictOption<IUnitInfo> GetUnitById(string id);

        /// <summary>
        /// Gets the measurement by id,
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="IMeasurementInfo"/>.
        /// </returns>
        IStrictOption<IMeasurementInfo> GetMeasurementById(string id);
    }
}
