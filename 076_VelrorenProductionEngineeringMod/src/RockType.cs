using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// RockType Enumeration
    /// </summary>
    [DataContract(Name = "RockType")]
    public enum RockType
    {
        /// <summary>
        /// A sandstone rock crossed by a model wellbore
        /// </summary>
        [EnumMember]
        [Description("Sandstome")]
        Sandstone = 1,
        /// <summary>
        /// A limestone rock crossed by a model wellbore
        /// </summary>
        [EnumMember]
        [Description("Limestone")]
        Limestone = 2,
        /// <summary>
        /// A dolomite rock crossed by a model wellbore
        /// </summary>
        [EnumMember]
        [Description("Dolomite")]
        Dolomite = 3,
        /// <summary>
        /// A shale rock crossed by a model wellbore
        /// </summary>
        [EnumMember]
        [Description("Shale")]
        Shale = 4,
        /// <summary>
        /// A coal rock crossed by a model wellbore
        /// </summary>
        [EnumMember]
        [Description("Coal")]
        Coal = 5
    }
}
