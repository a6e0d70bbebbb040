using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Running status of the optimization process
    /// </summary>
    public enum OptimizerRunStatusTypes
    {
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Failed")]
        Failed = 0,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Succeeded")]
        Succeeded,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Unconverged")]
        Unconverged

    }
}
