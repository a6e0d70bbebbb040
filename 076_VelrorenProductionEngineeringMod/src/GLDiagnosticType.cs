using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Says which of injection pressure and injection rate are held fixed in the diagnosis.
    /// </summary>
    [DataContract(Name = "GLDiagnosticType")]
    public enum GLDiagnosticType
    {
        [EnumMember(Value = "FixedPressure"), Description("FixedPressure")]
        FixedPressure,
        [EnumMember(Value = "FixedInjection"), Description("FixedInjection")]
        FixedInjection,
        /// <summary>
        /// Holds both pressure and injection fixed.
        /// </summary>
        [EnumMember(Value = "FixedBoth"), Description("FixedBoth")]
        FixedBoth,
        [EnumMember] FixedRate,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "OptimizeInjectionFlowrate"), Description("OptimizeInjectionFlowrate")]
        OptimizeInjectionFlowrate,
        /// <summary>Named by a caller of another version, which no value of this model sets.</summary>
        [EnumMember(Value = "Production"), Description("Production")]
        Production,
        OperatingPointCalculation,
        HagedornBrownSlipLimit = 7,
        HagedornMultiPhaseLimit = 8,
        SlipFlatGasfield = 9,
    }
}
