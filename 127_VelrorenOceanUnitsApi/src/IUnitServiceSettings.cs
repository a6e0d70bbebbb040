namespace Velroren.Ocean.Units
{
    using System;

    /// <summary>
    /// The unit settings of an application: the catalog in use, the system values are shown in
    /// and the system values are stored in.
    /// </summary>
    public interface IUnitServiceSettings
    {
        /// <summary>Gets the catalog in use.</summary>
        IUnitCatalog CurrentCatalog { get; }

        /// <summary>Gets the system values are shown in.</summary>
        IUnitSystem CurrentUISystem { get; }

        /// <summary>Gets the system values are stored in.</summary>
        IUnitSystem InvariantSystem { get; }

        /// <summary>Raised when a setting changes.</summary>
        event EventHandler<UnitSettingsEventArgs> SettingsChanged;
    }
}
