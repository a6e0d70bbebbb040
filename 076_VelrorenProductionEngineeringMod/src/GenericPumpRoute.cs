/*
 * Chooses the path a generic pump follows, Adiabatic (0), Mollier (1) or Isothermal (2), with
 * matching serialized and display text.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GenericPumpRoute")]
    public enum GenericPumpRoute
    {
        [EnumMember(Value = "Adiabatic"), Description("Adiabatic")]
        Adiabatic,
        [EnumMember(Value = "Mollier"), Description("Mollier")]
        Mollier,
        [EnumMember(Value = "Isothermal"), Description("Isothermal")]
        Isothermal
    }

}
