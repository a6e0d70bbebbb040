// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.WellCalibration
{
    partial class WellCalibrationResultConstants
    {
        internal const string ApplicationResult = "ApplicationResult";
        internal const string AppliedRate = "AppliedRate";
        internal const string AutoSetSourceVariablesTag = "AutoSetSourceVariablesTag";
        internal const string BhpCalibrationDepthKey = "BhpCalibrationDepthKey";
        internal const string BhpGaugeDepthScalarKey = "BhpGaugeDepthScalarKey";
        internal const string BhpInjectionRateScalarKey = "BhpInjectionRateScalarKey";
        internal const string BoPhase = "BoPhase";
        internal const string BranchOrWellheadEquipment = "BranchOrWellheadEquipment";
        internal const string EspDischargeDepthKey = "EspDischargeDepthKey";
        internal const string EspIntakeDepthKey = "EspIntakeDepthKey";
        internal const string EspPumpDepthKey = "EspPumpDepthKey";
        internal const string EspSuctionDepthKey = "EspSuctionDepthKey";
        internal const string FluidType = "FluidType";
        internal const string GasCalibrationDepthKey = "GasCalibrationDepthKey";
        internal const string GasDensityKey = "GasDensityKey";
        internal const string GasInjectionCalibrationDepthKey = "GasInjectionCalibrationDepthKey";
        internal const string HorizontalFlowCorrelation = "HorizontalFlowCorrelation";
        internal const string LiqDensityKey = "LiqDensityKey";
        internal const string OilCalibrationDepthKey = "OilCalibrationDepthKey";
        internal const string OperationType = "OperationType";
        internal const string OptimizerParameter = "OptimizerParameter";
        internal const string ParameterGasDensity = "ParameterGasDensity";
        internal const string ParameterLiqDensity = "ParameterLiqDensity";
        internal const string ParameterOilBhpOrBhtOrWithGaugeDepth = "ParameterOilBhpOrBhtOrWithGaugeDepth";
        internal const string PcpDischargeDepthKey = "PcpDischargeDepthKey";
        internal const string PcpIntakeDepthKey = "PcpIntakeDepthKey";
        internal const string PcpPumpDepthKey = "PcpPumpDepthKey";
        internal const string PcpSuctionDepthKey = "PcpSuctionDepthKey";
        internal const string PerfOrFlowlineEquipment = "PerfOrFlowlineEquipment";
        internal const string Separator = "Separator";
        internal const string SwapAngel = "SwapAngel";
        internal const string SwapAngle = "SwapAngle";
        internal const string VerticalFlowCorrelation = "VerticalFlowCorrelation";
        internal const string WhOrCasingEquipment = "WhOrCasingEquipment";
    }
}
