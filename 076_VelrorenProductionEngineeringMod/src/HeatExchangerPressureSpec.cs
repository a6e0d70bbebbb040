/*
 * Chooses how the heat exchanger pressure is given, as a discharge pressure (0) or a pressure drop
 * (1), serialized under these member names.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [DataContract(Name = "HeatExchangerPressureSpec")]
    public enum HeatExchangerPressureSpec
    {
        [EnumMember(Value = "dischargePressure"), Description("Discharge Pressure")]
        dischargePressure,
        [EnumMember(Value = "pressureDrop"), Description("Pressure Drop")]
        pressureDrop
    }
}
