using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "RequiredSpec")]
    public enum RequiredSpec
    {
        /// <summary />
        [EnumMember]
        Passthru = 0,
        /// <summary />
        [EnumMember]
        Required = 1,
        /// <summary />
        [EnumMember]
        NotRequired = 2
    }
}
