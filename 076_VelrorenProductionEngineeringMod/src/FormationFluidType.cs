/*
 * Names the formation fluid. Oil starts at 1, so Water is 2 and Gas is 3, and a default zero value
 * matches no member.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "FormationFluidType")]
    public enum FormationFluidType
    {
        [EnumMember(Value = "Oil"), Description("Oil")]
        Oil = 1,
        [EnumMember(Value = "Water"), Description("Water")]
        Water,
        [EnumMember(Value = "Gas"), Description("Gas")]
        Gas
    }
}
