/*
 * Chooses the thermodynamic path generic equipment follows: default, constant enthalpy, constant
 * entropy or constant temperature. defaultRoute is 0, so an unset value takes the default route.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "GenericEquipmentRoute")]
    public enum GenericEquipmentRoute
    {
        [EnumMember(Value = "defaultRoute"), Description("Default")]
        defaultRoute,
        [EnumMember(Value = "isenthalpicRoute"), Description("Isenthalpic")]
        isenthalpicRoute,
        [EnumMember(Value = "isentropicRoute"), Description("Isentropic")]
        isentropicRoute,
        [EnumMember(Value = "isothermalRoute"), Description("Isothermal")]
        isothermalRoute
    }
}
