namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    /// <summary>
    ///     Description of the system to which the unit belongs (SI, OIL, etc.).
    /// </summary>
    public interface ISystemInfo {
        /// <summary>
        ///     The fully qualified URI identifier for the System. i.e.
        ///     http://{engineserver}/Keywords/systems/SI
        /// </summary>
        string Id { get; }

        /// <summary>
        ///     The name of the system, if available.
        /// </summary>
        string Name { get; }

        /// <summary>
        ///     The list of units that are available within that system.
        /// </summary>
        /// <remarks>
        ///     There are cases where the same measurement/unit pair will be available in two systems.
        ///     (i.e. a mix of custom unit systems and pre-defined unit systems).
        /// </remarks>
        IEnumerable<IUnitInfo> Units { get; }
    }
}
