/*
 * Names the type of an ESP gauge. gaugeUndefined is 0, so an unset value reads as undefined, and
 * pressure, flow rate and temperature follow at 1 to 3.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Type of gauge used in an ESP.
    /// </summary>
    [DataContract(Name = "GaugeType")]
    public enum GaugeType
    {
        [EnumMember(Value = "gaugeUndefined")]
        gaugeUndefined,
        [EnumMember(Value = "gaugePressure")]
        gaugePressure,
        [EnumMember(Value = "gaugeFlowRate")]
        gaugeFlowRate,
        [EnumMember(Value = "gaugeTemperature")]
        gaugeTemperature
    }
}
