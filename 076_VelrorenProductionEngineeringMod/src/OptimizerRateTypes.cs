using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Method of determining the backpressure
    /// </summary>
    public enum OptimizerRateTypes
    {
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("FixedLiquidrate")]
        FixedLiquidrate = 0,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("FixedGasrate")]
        FixedGasrate,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("FixedOilrate")]
        FixedOilrate,
    }
}
