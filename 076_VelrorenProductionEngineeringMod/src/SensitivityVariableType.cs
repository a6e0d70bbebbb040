using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "SensitivityVariableType")]
    public enum SensitivityVariableType
    {
        /// <summary />
        [EnumMember]
        varNone = 0,
        /// <summary />
        [EnumMember]
        varInflow = 1,
        /// <summary />
        [EnumMember]
        varOutflow = 2,
        /// <summary />
        [EnumMember]
        varXAxis = 3,
        /// <summary />
        [EnumMember]
        varSensitivity = 4,
        None = varNone,
        Inflow = varInflow,
        GasLiftFlow,
        GasLiftInjectionRate,
        Operation,
        OutletPressure,
        PressureLossOverride,
        Standard,
        WHP,
        WellString,
    }
}
