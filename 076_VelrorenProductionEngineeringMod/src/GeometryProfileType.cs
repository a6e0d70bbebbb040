/*
 * Marks a geometry profile as vertical or horizontal. Vertical is 0 and so is the value of an
 * unset field; both serialize under their own names.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GeometryProfileType")]
    public enum GeometryProfileType
    {
        [EnumMember(Value = "Vertical"), Description("Vertical")]
        Vertical,
        [EnumMember(Value = "Horizontal"), Description("Horizontal")]
        Horizontal
    }
}
