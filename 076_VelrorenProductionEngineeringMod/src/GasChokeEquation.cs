using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Only the stored names are set; there is no display text.
    /// </summary>
    [DataContract(Name = "GasChokeEquation")]
    public enum GasChokeEquation
    {
        // Mechanistic methodology from the commercial tools
        [EnumMember(Value = "Mechanistic")]
        Mechanistic,

        // Based on APIRP11V2
        [EnumMember(Value = "APIRP11V2")]
        APIRP11V2
    }
}
