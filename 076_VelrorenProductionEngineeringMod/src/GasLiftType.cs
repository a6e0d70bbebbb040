/*
 * Chooses how gas lift is given: as an injection gas rate (0), a GLR (1) or a GLR increase (2),
 * serialized under these names.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GasLiftType")]
    public enum GasLiftType
    {
        [EnumMember(Value = "InjectionGasRate")]
        InjectionGasRate,
        [EnumMember(Value = "GLR")]
        GLR,
        [EnumMember(Value = "GLRIncrease")]
        GLRIncrease
    }
}
