// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    partial class CompletionParameterProperty
    {
        internal const string BottomHolePressureKey = "BottomHolePressureKey";
        internal const string WaterCutKey = "WaterCutKey";
    }

    partial class WellCalibrationPropertyKey
    {
        internal const string BottomHoleDepthKey = "BottomHoleDepthKey";
        internal const string BottomHolePressureKey = "BottomHolePressureKey";
        internal const string BottomHoleTemperatureKey = "BottomHoleTemperatureKey";
        internal const string C5tVolumeKey = "C5tVolumeKey";
        internal const string ConstantCParameterKey = "ConstantCParameterKey";
        internal const string DoubleTubeLiquidGasFluidRatioKey = "DoubleTubeLiquidGasFluidRatioKey";
        internal const string DoubleTubeLiquidWaterFluidRatioKey = "DoubleTubeLiquidWaterFluidRatioKey";
        internal const string DoubleTubeTubingLiquidGasFluidRatioKey = "DoubleTubeTubingLiquidGasFluidRatioKey";
        internal const string DoubleTubeTubingLiquidWaterFluidRatioKey = "DoubleTubeTubingLiquidWaterFluidRatioKey";
        internal const string DistributedCompletionLength = "DistributedCompletionLength";
        internal const string DownholeGaugeParameterKey = "DownholeGaugeParameterKey";
        internal const string DownholeGaugePressureParameterKey = "DownholeGaugePressureParameterKey";
        internal const string DownholeGaugeTemperatureParameterKey = "DownholeGaugeTemperatureParameterKey";
        internal const string EspDischargePressureKey = "EspDischargePressureKey";
        internal const string EspDischargeTemperatureKey = "EspDischargeTemperatureKey";
        internal const string EspIntakePressureKey = "EspIntakePressureKey";
        internal const string EspIntakeTemperatureKey = "EspIntakeTemperatureKey";
        internal const string EstimatedU = "EstimatedU";
        internal const string GasLiquidRatioKey = "GasLiquidRatioKey";
        internal const string InletPressureKey = "InletPressureKey";
        internal const string InletTemperatureKey = "InletTemperatureKey";
        internal const string OutletPressureKey = "OutletPressureKey";
        internal const string OutletTemperatureKey = "OutletTemperatureKey";
        internal const string PowerSpec = "PowerSpec";
        internal const string PcpDischargePressureKey = "PcpDischargePressureKey";
        internal const string PcpDischargeTemperatureKey = "PcpDischargeTemperatureKey";
        internal const string PcpIntakePressureKey = "PcpIntakePressureKey";
        internal const string PcpIntakeTemperatureKey = "PcpIntakeTemperatureKey";
        internal const string SlopeNParameterKey = "SlopeNParameterKey";
        internal const string UValueParameterKey = "UValueParameterKey";
        internal const string VerticalPlume = "VerticalPlume";
        internal const string WaterGasRatioKey = "WaterGasRatioKey";
        internal const string WaterLiquidRatioKey = "WaterLiquidRatioKey";
        internal const string WellheadParameterKey = "WellheadParameterKey";
        internal const string WellheadTemperatureParameterKey = "WellheadTemperatureParameterKey";
    }
}
