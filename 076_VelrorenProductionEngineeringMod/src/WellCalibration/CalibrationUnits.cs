namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    // The units in which the completion calibration parameters are reported and written to the
    // engine (CompletionCalibrationParameters.cs), in the notation of the other parameter lists
    // ("psi", "scf/stb"); a dimensionless value is written without a unit.
    internal static class DimensionLessUnit { internal const string NoUnit = ""; }
    internal static class LengthUnits { internal const string ft = "ft"; internal const string inch = "in"; }
    internal static class PermeabilityUnits { internal const string mD = "mD"; }
    internal static class PressureUnits { internal const string psi = "psi"; }
    internal static class TemperatureUnits { internal const string degF = "degF"; }
    internal static class PIUnits { internal const string STB_d_psi = "stb/d/psi"; internal const string Mscf_d_psi = "Mscf/d/psi"; }
    internal static class VolumeFlowRateUnits { internal const string Stb_day = "stb/d"; internal const string Mscf_d = "Mscf/d"; }
    internal static class InverseVolumeFlowRateLinearDrawdown { internal const string Day_stb = "d/stb"; }
    internal static class VolumeFlowInverseSquared_Day_stb_psi2 { internal const string Day_stb = "d2/stb2"; }
    internal static class InversePressureLinearDrawdownGasJones { internal const string kPa_d_Mscf = "kPa.d/Mscf"; }
    internal static class InversePressureQuadraticDrawdownGasJones { internal const string kPa2_d2_Mscf2 = "kPa2.d2/Mscf2"; }
}
