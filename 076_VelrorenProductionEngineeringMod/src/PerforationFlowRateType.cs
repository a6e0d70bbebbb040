using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Perforation flow rate type for predicting skin for deviated wells
    /// </summary>
    [DataContract(Name = "PerforationFlowRateType")]
    public enum PerforationFlowRateType
    {
        /// <summary>
        /// Liquid flow rate
        /// </summary>
        [EnumMember(Value = "Liquid")]
        [Description("Liquid")]
        LiquidFlowRate = 0,

        /// <summary>
        /// Gas flow rate
        /// </summary>
        [EnumMember(Value = "Gas")]
        [Description("Gas")]
        GasFlowRate = 1
    }
}
