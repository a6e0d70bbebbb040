/*
 * Selects the 1983 or the 2009 enthalpy method; Method1983 is 0 and Method2009 is 1, and each
 * serializes under its own name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "EnthalpyCalculationMethod")]
    public enum EnthalpyCalculationMethod
    {
        // Enthalpy Calculation Method                   
        [EnumMember(Value = "Method1983"), Description("1983 Method")]
        Method1983,
        [EnumMember(Value = "Method2009"), Description("2009 Method")]
        Method2009
    }
}
