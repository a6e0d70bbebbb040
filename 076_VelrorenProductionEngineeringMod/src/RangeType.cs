using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "RangeType")]
    public enum RangeType
    {
        /// <summary />
        [EnumMember]
        rangeIncrement = 0,
        /// <summary />
        [EnumMember]
        rangeDecrement = 1,
        /// <summary />
        [EnumMember]
        rangeStep = 2,
        /// <summary />
        [EnumMember]
        rangeMultiply = 3,
    }
}
