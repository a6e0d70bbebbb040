using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "OperatingValvesType")]
    public enum OperatingValvesType
    {
        /// <summary />
        [EnumMember(Value = "Orifice")]
        [Description("Orifice")]
        Orifice = 0,

        /// <summary />
        [EnumMember(Value = "IPO")]
        [Description("IPO")]
        IPO = 1,

        /// <summary />
        [EnumMember(Value = "PPO")]
        [Description("PPO")]
        PPO = 2
    }



}
