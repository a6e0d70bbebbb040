// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    // Used in CompletionCalibrationParameters.cs.
    internal static partial class BabuDistributedCompletionModel
    {
        internal const string PROP_BabuDistributed_EffectiveWellLength = "PROP_BabuDistributed_EffectiveWellLength";
        internal const string PROP_BabuDistributed_PermeabilityX = "PROP_BabuDistributed_PermeabilityX";
        internal const string PROP_BabuDistributed_ReservoirThickness = "PROP_BabuDistributed_ReservoirThickness";
        internal const string PROP_BabuDistributed_skin = "PROP_BabuDistributed_skin";
    }

    // Used in WellCalibrationPublishResults.cs.
    internal static partial class BoolOptionNames
    {
        internal static partial class Model
        {
            internal const string OverrideFlowCorrelationOption = "OverrideFlowCorrelationOption";
            internal const string OverrideFromCatalogOption = "OverrideFromCatalogOption";
        }
    }

    // Used in CompletionParameterProperty.cs, CompletionTestDefaultValueProvider.cs, CompletionTestParameters.cs, ESPCalibrationParameters.cs and others.
    internal static partial class Constants
    {
        internal const string ESPHeadFactor = "ESPHeadFactor";
        internal const string ESPRateFactor = "ESPRateFactor";
        internal const string ESP_DischargePressure = "ESP_DischargePressure";
        internal const string ESP_DischargeTemperature = "ESP_DischargeTemperature";
        internal const string ESP_Frequency = "ESP_Frequency";
        internal const string ESP_IntakePressure = "ESP_IntakePressure";
        internal const string ESP_IntakeTemperature = "ESP_IntakeTemperature";
        internal const string GLR = "GLR";
        internal const string GOR = "GOR";
        internal const string GWR = "GWR";
        internal const string HorizontalFrictionFactor = "HorizontalFrictionFactor";
        internal const string HorizontalHoldupFactor = "HorizontalHoldupFactor";
        internal const string LGR = "LGR";
        internal const string OGR = "OGR";
        internal const string Reservoir_Pressure = "Reservoir_Pressure";
        internal const string Reservoir_Temperature = "Reservoir_Temperature";
        internal const string UValueMultiplier = "UValueMultiplier";
        internal const string VerticalFrictionFactor = "VerticalFrictionFactor";
        internal const string VerticalHoldupFactor = "VerticalHoldupFactor";
        internal const string WGR = "WGR";
        internal const string Watercut = "Watercut";
        internal const string WellTestWeight = "WellTestWeight";
    }

    // Used in CompletionCalibrationParameters.cs.
    internal static partial class DistributedPiCompletionModel
    {
        internal const string PROP_DistributedPi_DistributedGasPi = "PROP_DistributedPi_DistributedGasPi";
        internal const string PROP_DistributedPi_DistributedPi = "PROP_DistributedPi_DistributedPi";
        internal const string PROP_DistributedPi_L_eff = "PROP_DistributedPi_L_eff";
    }

    // Used in WellCalibrationParameterProperty.cs.
    internal static partial class ESPParameterProperty
    {
        internal const string FailureFrequencyKey = "FailureFrequencyKey";
        internal const string PumpEfficiencyFactorKey = "PumpEfficiencyFactorKey";
    }

    // Used in CompletionCalibrationParameters.cs.
    internal static partial class FetkovitchCompletionModel
    {
        internal const string PROP_n_Exponent = "PROP_n_Exponent";
    }

    // Used in CompletionCalibrationParameters.cs.
    internal static partial class JoshiDistributedCompletionModel
    {
        internal const string PROP_JoshiDistributed_EffectiveWellLength = "PROP_JoshiDistributed_EffectiveWellLength";
        internal const string PROP_JoshiDistributed_PermeabilityX = "PROP_JoshiDistributed_PermeabilityX";
        internal const string PROP_JoshiDistributed_ReservoirThickness = "PROP_JoshiDistributed_ReservoirThickness";
        internal const string PROP_JoshiDistributed_skin = "PROP_JoshiDistributed_skin";
    }

    // Used in WellCalibrationParameterProperty.cs.
    internal static partial class PCPParameterProperty
    {
        internal const string FailureFrequencyKey = "FailureFrequencyKey";
        internal const string PumpEfficiencyFactorKey = "PumpEfficiencyFactorKey";
    }

    // Used in ChokeTestParameterDefaultValueProvider.cs, ChokeTestParameters.cs.
    internal static partial class PropertyKeys
    {
        internal const string BeanSize = "BeanSize";
    }

    // Used in CompletionCalibrationParameters.cs.
    internal static partial class PropertyNames
    {
        internal const string AOFP = "AOFP";
        internal const string P_RESERVE = "P_RESERVE";
        internal const string T_RESERVE = "T_RESERVE";
        internal const string WELL_PI_GAS_INDEX = "WELL_PI_GAS_INDEX";
        internal const string WELL_PI_INDEX = "WELL_PI_INDEX";
    }

    // Used in CompletionCalibrationParameters.cs.
    internal static partial class TrilinearIPRCompletionModel
    {
        internal const string PROP_Fracture_Half_Length = "PROP_Fracture_Half_Length";
        internal const string PROP_Fracture_Width = "PROP_Fracture_Width";
        internal const string PROP_Inner_Reservoir_Permeability = "PROP_Inner_Reservoir_Permeability";
        internal const string PROP_Outer_Reservoir_Permeability = "PROP_Outer_Reservoir_Permeability";
        internal const string PROP_Reservoir_Thickness = "PROP_Reservoir_Thickness";
    }

    // Used in GasLiftFixedInjectionPortTestParameters.cs, GasLiftInjectionValveSystemTestParameters.cs, GaugeTestParameters.cs.
    internal static partial class UnitStrings
    {
        internal const string MassRate = "MassRate";
        internal const string Pressure = "Pressure";
        internal const string Temperature = "Temperature";
    }

    // Used in ChokeTestParameters.cs.
    internal static partial class UomRegistry
    {
        internal const string LengthInInch = "LengthInInch";
    }

    // Used in CompletionCalibrationParameters.cs.
    internal static partial class VogelCompletionModel
    {
        internal const string PROP_V_Coefficient = "PROP_V_Coefficient";
    }

    // Used in WellCalibrationParameters.cs.
    internal static partial class WellCalibrationConstants
    {
        internal const string SurfaceGasFlowrate = "SurfaceGasFlowrate";
        internal const string SurfaceGasFlowrateUnitType = "SurfaceGasFlowrateUnitType";
        internal const string SurfaceLiquiadFlowrate = "SurfaceLiquiadFlowrate";
        internal const string SurfaceLiquiadFlowrateUnitType = "SurfaceLiquiadFlowrateUnitType";
        internal const string WellHead = "WellHead";
        internal const string WellHeadPressure = "WellHeadPressure";
        internal const string WellHeadTemperature = "WellHeadTemperature";
    }
}
