using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Method of determining the backpressure
    /// </summary>
    public enum OptimizerInjectionGasrateTypes
    {
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("FixedInjectionGasrate")]
        FixedInjectionGasrate = 0,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("MaximumInjectionGasrate")]
        MaximumInjectionGasrate,
    }
}
