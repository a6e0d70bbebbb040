using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "ReservoirTableType")]
    public enum ReservoirTableType
    {
        /// <summary />
        [EnumMember]
        [Description("ECLIPSE")]
        TableEclipse = 0,
        /// <summary />
        [EnumMember]
        [Description("Pores")]
        TablePores = 1,
        /// <summary />
        [EnumMember]
        [Description("VIP")]
        TableVIP = 2,
        /// <summary />
        [EnumMember]
        [Description("Comp4")]
        TableComp4 = 3,
        /// <summary />
        [EnumMember]
        [Description("MoRes")]
        TableMoRes = 4,
        [EnumMember] TableREEF3T = 5,
        BottomHole,
        Standard = 7,
    }
}
