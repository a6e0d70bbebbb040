using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "PumpRoute")]
    public enum PumpRoute
    {
        /// <summary />
        [EnumMember]
        [Description("Adiabatic")]
        routeAdiabatic = 0,
        /// <summary />
        [EnumMember(Value = "Description")]
        [Description("Polytropic")]
        routePolytropic = 1,
        /// <summary />
        [EnumMember]
        [Description("Mollier")]
        routeMollier
    }
}
