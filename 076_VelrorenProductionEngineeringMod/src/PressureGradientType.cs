using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "PressureGradientType")]
    public enum PressureGradientType
    {
        /// <summary />
        [EnumMember(Value = "FrictionElevation")]
        [Description("FrictionElevation")]
        FrictionElevation,

        /// <summary />
        [EnumMember(Value = "Static")]
        [Description("Static")]
        Static,
        [EnumMember] Measured
    }



}
