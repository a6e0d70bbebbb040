/*
 * Holds the single supported gas viscosity correlation, Leeetal, at value 0. The DefaultValue
 * attribute on the type also names Leeetal, matching the zero default.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GasViscosityCorrelation")]
    [DefaultValue(GasViscosityCorrelation.Leeetal)]
    public enum GasViscosityCorrelation
    {
        // Supported Gas Viscosity Correlations                   
        [EnumMember(Value = "Leeetal"), Description("Lee, Gonzalez and Eakin (1966)")]
        Leeetal,
    }
}
