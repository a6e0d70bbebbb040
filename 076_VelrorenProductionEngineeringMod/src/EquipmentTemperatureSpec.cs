/*
 * Chooses how an equipment temperature is specified: as a temperature difference (0), the
 * discharge temperature itself (1) or a heat duty (2), serialized under the EnumMember names.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///  Specification for the well temperature
    /// </summary>
    [DataContract(Name = "EquipmentTemperatureSpec")]
    public enum EquipmentTemperatureSpec
    {
        [EnumMember(Value = "deltaTemperature"), Description("Temperature Differential")]
        deltaTemperature,
        [EnumMember(Value = "dischargeTemperature"), Description("Discharge Temperature")]
        dischargeTemperature,
        [EnumMember(Value = "duty"), Description("Duty")]
        duty
    }
}
