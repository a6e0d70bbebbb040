using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "ProdPressureCurveType")]
    public enum ProdPressureCurveType
    {
        /// <summary />
        [EnumMember(Value = "Model")]
        [Description("Model")]
        Model,
        [EnumMember] Static
    }



}
