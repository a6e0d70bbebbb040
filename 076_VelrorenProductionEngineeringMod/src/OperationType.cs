using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "OperationType")]
    public enum OperationType
    {
        /// <summary />
        [EnumMember]
        opNone = 0,
        /// <summary />
        [EnumMember]
        opNodalAnalysis = 1,
        /// <summary />
        [EnumMember]
        opSystemAnalysis = 2,
        /// <summary />
        [EnumMember]
        opPTProfile = 3,
        /// <summary />
        [EnumMember]
        opFlowCorrelationMatch = 4,
        /// <summary />
        [EnumMember]
        opOptimumHorizLength = 5,
        /// <summary />
        [EnumMember]
        opReservoirTables = 6,
        /// <summary />
        [EnumMember]
        opPerformanceCurves = 7,
        /// <summary />
        [EnumMember]
        opQgiVsCHP = 8,
        /// <summary />
        [EnumMember]
        opArtificialLiftPerformance = 9,
        /// <summary />
        [EnumMember]
        opWaxDeposition = 10,
        /// <summary />
        [EnumMember]
        opGasLiftDesign = 11,
        /// <summary />
        [EnumMember]
        opGasLiftDiagnostics = 12,
        /// <summary />
        [EnumMember]
        opDIP = 13,
        /// <summary />
        [EnumMember]
        opBracketing = 14,
        /// <summary />
        [EnumMember]
        opGasLiftResponse = 15,
        /// <summary />
        [EnumMember]
        opESPDesign = 16

    }
}
