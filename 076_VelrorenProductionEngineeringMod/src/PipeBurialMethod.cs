using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The method used for calculating the heat conducting influence from pipe
    /// shoevels. 
    /// </summary>
    [DataContract(Name = "PipeBurialMethod")]
    public enum PipeBurialMethod
    {
        /// <summary>
        /// Uses method from 1983.
        /// </summary>
        [EnumMember]
        [Description("1983 Method")]
        Method1983 = 0,

        /// <summary>
        /// Uses method from 2000.
        /// </summary>
        [EnumMember]
        [Description("2000 Method")]
        Method2000 = 1,

        /// <summary>
        /// Uses method from 2009.
        /// </summary>
        [EnumMember]
        [Description("2009 Method")]
        Method2009 = 2,
        [EnumMember] None = 3
    }
}
