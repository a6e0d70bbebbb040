using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Enumeration for setting the active single phase correlations map
    /// </summary>
    [DataContract(Name = "SinglePhaseCorrelationsMap")]
    public enum SinglePhaseCorrelationsMap
    {
        /// <summary />
        [EnumMember]
        MOODY = 0,

        /// <summary />
        [EnumMember]
        AGA = 1,

        /// <summary />
        [EnumMember]
        PANA = 2,

        /// <summary />
        [EnumMember]
        PANB = 3,

        /// <summary />
        [EnumMember]
        HAZWILL = 4,

        /// <summary />
        [EnumMember]
        WEYMOUTH = 5,

        /// <summary />
        [EnumMember]
        CULSMITH = 6
    }
}
