/*
 * Chooses how an equipment pressure is specified: as a discharge pressure (0), a pressure change
 * (1) or a pressure ratio (2), serialized under the EnumMember names.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Specification for the well pressure
    /// </summary>
    [DataContract(Name = "EquipmentPressureSpec")]
    public enum EquipmentPressureSpec
    {
        [EnumMember(Value = "dischargePressure"), Description("Discharge Pressure")]
        dischargePressure,
        [EnumMember(Value = "deltaPressure"), Description("Delta Pressure")]
        deltaPressure,
        [EnumMember(Value = "pressureRatio"), Description("Pressure Ratio")]
        pressureRatio
    }
}
