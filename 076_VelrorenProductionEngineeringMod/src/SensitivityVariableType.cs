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
        GasLiftFlow = 5,
        GasLiftInjectionRate = 6,
        Operation = 7,
        OutletPressure = 8,
        PressureLossOverride = 9,
        Standard = 10,
        WHP = 11,
        WellString = 12,
    }
}
