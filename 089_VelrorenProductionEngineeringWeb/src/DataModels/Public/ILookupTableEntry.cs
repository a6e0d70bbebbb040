namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    /// <summary>
    ///     The LookupTableEntry object contains string tokens which can be used for client-side
    ///     conversions.
    /// </summary>
    /// <remarks>
    ///     <para>This object corresponds to the units established in the UnitsConversionService.init file.</para>
    /// </remarks>
    public interface ILookupTableEntry {
        /// <summary>
        ///     Description of the system to which the unit belongs (SI, OIL, etc.).
        /// </summary>
        ISystemInfo System { get; }

        /// <summary>
        ///     Description of the unit.
        /// </summary>
        IUnitInfo Unit { get; }

        /// <summary>
        ///     Description of the measurement that binds units into groups of like-unit definitions (T,
        ///     P, V).
        /// </summary>
        IMeasurementInfo Measurement { get; }
    }
}
