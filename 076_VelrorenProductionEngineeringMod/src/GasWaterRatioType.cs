using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The Gas Water ratio can be specified in different equivalents.
    /// This type specifies what ratio type should be used.
    /// </summary>
    [DataContract(Name = "GasWaterRatioType")]
    public enum GasWaterRatioType
    {
        /// <summary>
        /// WaterCut is 0 and is the default; GWR and WGR are inverse ratios of each other.
        /// </summary>
        [EnumMember(Value = "WaterCut")]
        WaterCut,

        [EnumMember(Value = "GWR")]
        GWR,

        [EnumMember(Value = "WGR")]
        WGR,
        [EnumMember] NoGWR
    }
}
