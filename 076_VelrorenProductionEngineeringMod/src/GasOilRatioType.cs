using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// The Gas Oil ratio can be specified in different equivalents.
    /// This type specifies what ratio type should be used.
    /// </summary>
    [DataContract(Name = "GasOilRatioType")]
    public enum GasOilRatioType
    {
        /// <summary>
        /// The Description spells out each abbreviation; LGR and OGR are the inverses of GLR and
        /// GOR.
        /// </summary>
        [EnumMember(Value = "GLR")]
        [Description("Gas-liquid ratio (GLR)")]
        GLR,
        [EnumMember(Value = "GOR")]
        [Description("Gas-oil ratio (GOR)")]
        GOR,
        [EnumMember(Value = "LGR")]
        [Description("Liquid-Gas ratio (LGR)")]
        LGR,
        [EnumMember(Value = "OGR")]
        [Description("Oil-Gas ratio (OGR)")]
        OGR,
        [EnumMember] NoGOR
    }
}
