using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// Enum of completion enthalpy balance types
    /// </summary>
    public enum CompletionEnthalpyBalanceTypes
    {
        /// <summary>
        /// Not defined
        /// </summary>
        [Description("****")] Undefined,

        /// <summary>
        /// Adiabatic model
        /// </summary>
        [Description("ADIA")] Adiabatic,

        /// <summary>
        /// Isothermal model
        /// </summary>
        [Description("ISOT")] Isothermal
    }
}
