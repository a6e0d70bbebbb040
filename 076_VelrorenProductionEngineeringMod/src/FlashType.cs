using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Flash types for pipe temperature calculations
    /// </summary>
    public enum FlashType
    {
        /// <summary>
        /// Each name pairs pressure with the second quantity held fixed during the flash.
        /// </summary>
        PressureTemperature,
        /// <summary>
        /// Enthalpy and entropy come in mass-based and molar-based forms and must match the units
        /// of the values passed in.
        /// </summary>
        PressureEnthalpyMass,
        PressureEntropyMass,
        PressureEnthalpyMolar,
        PressureEntropyMolar
    }
}
