/*
 * Names gun positions: Positioned 1, Centered 2 and Eccentered 3, with Top following implicitly at
 * 4 without EnumMember. No member is 0, so a default value matches none.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GunPositionType")]
    public enum GunPositionType
    {
        [EnumMember(Value = "Positioned"), Description("Positioned")]
        Positioned = 1,
        [EnumMember(Value = "Centered"), Description("Centered")]
        Centered = 2,
        [EnumMember(Value = "Eccentered"), Description("Eccentered")]
        Eccentered = 3,
        Top
    }
}
