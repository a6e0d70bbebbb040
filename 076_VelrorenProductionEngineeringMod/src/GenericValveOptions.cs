using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// Calculation options for a generic valve.
    /// </summary>
    [DataContract(Name = "GenericValveOptions")]
    public enum GenericValveOptions
    {
        /// <summary>
        /// Sets whether the valve is sized by an equivalent choke area or by its port diameter.
        /// </summary>
        [EnumMember(Value = "EquivalentChokeArea"), Description("EquivalentChokeArea")]
        EquivalentChokeArea,
        [EnumMember(Value = "PortDiameter"), Description("PortDiameter")]
        PortDiameter,
        [EnumMember] PressureRatioBelowWhichGasFlowRateIsCapped,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "None"), Description("None")]
        None
    }
}
