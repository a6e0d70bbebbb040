using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Method of determining the backpressure
    /// </summary>
    public  enum OptimizerPowerTypes
    {
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("FixedPower")]
        FixedPower = 0,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MaximumPower")]
        MaximumPower,
        Unlimited = 2,
    }
}
