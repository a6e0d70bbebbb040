/*
 * Lists three horizontal correlation codes, TBB (0), TDUK (1) and TMB (2), each serialized under
 * its own member name.
 */
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "HorizontalCorrelationsMapTulsa")]
    public enum HorizontalCorrelationsMapTulsa
    {
        [EnumMember(Value = "TBB")]
        TBB,
        [EnumMember(Value = "TDUK")]
        TDUK,
        [EnumMember(Value = "TMB")]
        TMB
    }
}
