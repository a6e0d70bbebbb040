/*
 * Lists eleven horizontal correlation codes, numbered in declaration order from BBO (0) to XIAO
 * (10), each serialized under its own member name. Pairs such as BBO and BBOTD, or BBR and BBRTD,
 * are separate values, and no member has a Description.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "HorizontalCorrelationMapBja")]
    public enum HorizontalCorrelationMapBja
    {
        [EnumMember(Value = "BBO")]
        BBO,
        [EnumMember(Value = "BBOTD")]
        BBOTD,
        [EnumMember(Value = "BBR")]
        BBR,
        [EnumMember(Value = "BBRTD")]
        BBRTD,
        [EnumMember(Value = "BJA")]
        BJA,
        [EnumMember(Value = "DKAGAD")]
        DKAGAD,
        [EnumMember(Value = "DKAGAF")]
        DKAGAF,
        [EnumMember(Value = "MB")]
        MB,
        [EnumMember(Value = "NOSLIP")]
        NOSLIP,
        [EnumMember(Value = "OLIEMANS")]
        OLIEMANS,
        [EnumMember(Value = "XIAO")]
        XIAO
    }
}
