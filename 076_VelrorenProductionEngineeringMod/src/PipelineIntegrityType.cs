using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "PipelineIntegrityType")]
    public enum PipelineIntegrityType
    {
        /// <summary />
        [EnumMember(Value = "Erosion")]
        [Description("Erosion")]
        Erosion = 0,

        /// <summary />
        [EnumMember(Value = "Corrosion")]
        [Description("Corrosion")]
        Corrosion = 1,

        /// <summary />
        [EnumMember(Value = "MAOP")]
        [Description("MAOP")]
        MAOP = 2
    }
}
