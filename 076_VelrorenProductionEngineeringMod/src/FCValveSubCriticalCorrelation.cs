/*
 * Chooses the sub-critical FC valve correlation, Mechanistic (0) or Ashford (1), each serialized
 * under its own member name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "FCValveSubCriticalCorrelation")]
    public enum FCValveSubCriticalCorrelation
    {
        // Mechanistic methodology from the commercial tools
        [EnumMember(Value = "Mechanistic")]
        Mechanistic,

        // Ashford correlation
        [EnumMember(Value = "Ashford")]
        Ashford
    }
}
