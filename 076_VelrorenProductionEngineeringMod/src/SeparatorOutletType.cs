using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "SeparatorOutletType")]
    public enum SeparatorOutletType
    {
        /// <summary />
        [EnumMember]
        none = 0,
        /// <summary />
        [EnumMember]
        top = 1,
        /// <summary />
        [EnumMember]
        middle = 2,
        /// <summary />
        [EnumMember]
        bottom = 3
    }
}
