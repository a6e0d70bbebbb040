using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    public enum ReferenceDepthOption
    {
        /// <summary />
        [EnumMember(Value = "OriginalRKB")]
        [Description("Original RKB")]
        OriginalRKB = 0,
        /// <summary />
        [EnumMember]
        [Description("RKB")]
        RKB,
        /// <summary />
        [EnumMember]
        [Description("GL")]
        GL,
        /// <summary />
        [EnumMember]
        [Description("MSL")]
        MSL,
        /// <summary />
        [EnumMember]
        [Description("THF")]
        THF
    }
}
