using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "SensValuesType")]
    public enum SensValuesType
    {
        /// <summary />
        [EnumMember]
        sensUndefined = 0,
        /// <summary />
        [EnumMember]
        sensList = 1,
        /// <summary />
        [EnumMember]
        sensRange = 2
    }
}
