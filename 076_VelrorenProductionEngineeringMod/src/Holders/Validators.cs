// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Validators
{
    // Used in NameValidator.cs.
    internal static partial class AdvancedWellPathSyntax
    {
        internal const string Separator = "Separator";
    }

    // Used in SinglePointCalibrationValidator.cs.
    internal static partial class AppConstants
    {
        internal const string TemperatureUnitK = "TemperatureUnitK";
    }

    // Used in LocalConstraintItemValidator.cs.
    internal static partial class CoreConstants
    {
        internal const string ALHANATI_CHECK = "ALHANATI_CHECK";
        internal const string MAX = "MAX";
        internal const string MAX_POWER = "MAX_POWER";
        internal const string MIN = "MIN";
        internal const string MIN_POWER = "MIN_POWER";
        internal const string TYPE = "TYPE";
        internal const string Validation_MinMax = "Validation_MinMax";
    }

    // Used in FluidLinkValidator.cs.
    internal static partial class CorePropertyNames
    {
        internal static partial class FluidLink
        {
            internal static partial class Completion
            {
                internal const string DamagedZoneThickness = "DamagedZoneThickness";
            }
            internal static partial class Gravel
            {
                internal const string ShotDensity = "ShotDensity";
            }
        }
    }

    // Used in WellCalibrationOperationValidator.cs.
    internal static partial class CruftStrings
    {
        internal const string Model01001 = "Model01001";
        internal const string Model01002 = "Model01002";
        internal const string Model01004 = "Model01004";
        internal const string Model08006 = "Model08006";
    }

    // Used in SpotReportValidator.cs.
    internal static partial class CustomReport
    {
        internal const string Ksg4KV1HHK = "Ksg4KV1HHK";
    }

    // Used in FlowlineValidator.cs.
    internal static partial class DeviationSurvey_
    {
        internal const string HorizontalDistancePropertyName = "HorizontalDistancePropertyName";
        internal const string MeasuredDistancePropertyName = "MeasuredDistancePropertyName";
    }

    // Used in FluidLinkValidator.cs.
    internal static partial class EngineeringPropertyNames
    {
        internal static partial class CompletionConingPoint
        {
            internal const string GOR = "GOR";
            internal const string LiquidFlowrate = "LiquidFlowrate";
            internal const string WaterCut = "WaterCut";
        }
        internal static partial class CompletionModel
        {
            internal const string Name = "Name";
        }
        internal static partial class DarcyCompletionModel
        {
            internal const string ChokeFractureSKinLength = "ChokeFractureSKinLength";
            internal const string ChokeFractureSkinKh = "ChokeFractureSkinKh";
            internal const string CompactedZoneThickness = "CompactedZoneThickness";
            internal const string FractureFaceSkinKh = "FractureFaceSkinKh";
            internal const string FractureFaceSkinLength = "FractureFaceSkinLength";
            internal const string FractureSkinBeta = "FractureSkinBeta";
            internal const string FractureSkinConductivity = "FractureSkinConductivity";
            internal const string FractureSkinLength = "FractureSkinLength";
            internal const string MechanicalSkin = "MechanicalSkin";
            internal const string RateDependentSkinCoefficient = "RateDependentSkinCoefficient";
        }
        internal static partial class DarcyGasCompletionModel
        {
            internal const string RateDependentSkinCoefficientD = "RateDependentSkinCoefficientD";
        }
        internal static partial class DistributedCompletionModel
        {
            internal const string CementPermeability = "CementPermeability";
            internal const string GravelPackPermeability = "GravelPackPermeability";
            internal const string LinerPermeability = "LinerPermeability";
            internal const string LinerThickness = "LinerThickness";
            internal const string MechanicalSkin = "MechanicalSkin";
            internal const string PipeOuterPermeability = "PipeOuterPermeability";
        }
        internal static partial class FluidLink
        {
            internal const string ConingData = "ConingData";
            internal const string ConingDataPower = "ConingDataPower";
            internal const string ReservoirPressure = "ReservoirPressure";
            internal const string ReservoirTemperature = "ReservoirTemperature";
        }
        internal static partial class GravelPack
        {
            internal const string CasingPerfDiameter = "CasingPerfDiameter";
            internal const string DeviationCorrectedPermeability = "DeviationCorrectedPermeability";
            internal const string GravelScreenSize = "GravelScreenSize";
            internal const string Skin = "Skin";
        }
        internal static partial class Location
        {
            internal const string TopMeasuredDepth = "TopMeasuredDepth";
        }
        internal static partial class Perforation
        {
            internal const string DarcyPerfSkinDepth = "DarcyPerfSkinDepth";
            internal const string IpGunScaling = "IpGunScaling";
            internal const string PerfDisturbanceFactorUnitless = "PerfDisturbanceFactorUnitless";
            internal const string PerfSkin = "PerfSkin";
        }
        internal static partial class RelativePermeabilityPoint
        {
            internal const string KroUnitless = "KroUnitless";
            internal const string KrwUnitless = "KrwUnitless";
            internal const string WaterSaturation = "WaterSaturation";
        }
        internal static partial class WellHead
        {
            internal const string ReservoirFluid = "ReservoirFluid";
        }
    }

    // Used in NetworkSimOperationValidator.cs.
    internal static partial class Features
    {
        internal const string NETWORK_MODELING_ACCESS_FEATURE_NAME = "NETWORK_MODELING_ACCESS_FEATURE_NAME";
    }

    // Used in FlowlineValidator.cs.
    internal static partial class FlowlineGeothermalSurvey_
    {
        internal const string HorizontalDistancePropertyName = "HorizontalDistancePropertyName";
    }

    // Used in FlowlineValidator.cs.
    internal static partial class Flowline_
    {
        internal const string DeviationSurveyPropertyName = "DeviationSurveyPropertyName";
        internal const string FlowlineHeatTransferAirOverallCoefficientUserSuppliedAirPath = "FlowlineHeatTransferAirOverallCoefficientUserSuppliedAirPath";
        internal const string FlowlineHeatTransferOverallCoefficientUserSuppliedPath = "FlowlineHeatTransferOverallCoefficientUserSuppliedPath";
        internal const string FlowlineHeatTransferSeawaterOverallCoefficientUserSuppliedWaterPath = "FlowlineHeatTransferSeawaterOverallCoefficientUserSuppliedWaterPath";
        internal const string FlowlineHeatTransferWaterCoefficientPropertyName = "FlowlineHeatTransferWaterCoefficientPropertyName";
        internal const string GeothermalAirTemperaturePropertyName = "GeothermalAirTemperaturePropertyName";
        internal const string GeothermalEnvironmentalTemperaturePropertyName = "GeothermalEnvironmentalTemperaturePropertyName";
        internal const string GeothermalGradientPropertyName = "GeothermalGradientPropertyName";
        internal const string GeothermalProfileCurrentVelocityPropertyName = "GeothermalProfileCurrentVelocityPropertyName";
        internal const string GeothermalSeawaterTemperaturePropertyName = "GeothermalSeawaterTemperaturePropertyName";
        internal const string ProfileDataProfileHorizontalDistancePropertyName = "ProfileDataProfileHorizontalDistancePropertyName";
        internal const string ProfileDataProfileMeasuredDistancePropertyName = "ProfileDataProfileMeasuredDistancePropertyName";
        internal const string ProfileDataProfileTVDSSPropertyName = "ProfileDataProfileTVDSSPropertyName";
        internal const string ProfileDataPropertyName = "ProfileDataPropertyName";
        internal const string RiserElevationDifferencePropertyName = "RiserElevationDifferencePropertyName";
        internal const string SectionGeothermalSurveyPropertyName = "SectionGeothermalSurveyPropertyName";
        internal const string SectionGeothermalSurveyTemperaturePropertyName = "SectionGeothermalSurveyTemperaturePropertyName";
        internal const string SectionMeasuredDepthPropertyName = "SectionMeasuredDepthPropertyName";
    }

    // Used in FlowlineValidator.cs.
    internal static partial class PipeCoatingDetials_
    {
        internal const string HeatTransferCoeffPropertyName = "HeatTransferCoeffPropertyName";
        internal const string ThicknessPropertyName = "ThicknessPropertyName";
    }

    // Used in ModelValidator.cs.
    internal static partial class GlobalOptions_Salama2000
    {
        internal const string SandSolidDensityPropertyName = "SandSolidDensityPropertyName";
    }

    // Used in SensitivityVariableValidator.cs, SinglePhaseFlowCorrelationValidator.cs.
    internal static partial class Helper
    {
        internal const string AlvarezInFlayRatioRestrictionCap = "AlvarezInFlayRatioRestrictionCap";
        internal const string BackPressure = "BackPressure";
        internal const string DistributedSkinFactor = "DistributedSkinFactor";
        internal const string HorizontalWellLength = "HorizontalWellLength";
        internal const string KumarInFlayRatioRestrictionCap = "KumarInFlayRatioRestrictionCap";
        internal const string PerKunihiroInFlayRatioRestrictionCap = "PerKunihiroInFlayRatioRestrictionCap";
        internal const string SerpenAndGomezAlvarezUpperLimitCap = "SerpenAndGomezAlvarezUpperLimitCap";
        internal const string SkinFactor = "SkinFactor";
        internal const string VAndVInFlayRatioRestrictionCap = "VAndVInFlayRatioRestrictionCap";
        internal const string ValvePositionFcv = "ValvePositionFcv";
    }

    // Used in FluidComponentFractionValidator.cs.
    internal static partial class KnownNode
    {
        internal static partial class DummyComponent
        {
            internal const string Name = "Name";
        }
    }

    // Used in WellCalibrationOperationValidator.cs.
    internal static partial class ModelCruftNumbers
    {
        internal const string MinimumDurationMinutes = "MinimumDurationMinutes";
    }

    // Used in StrictlyMonotonicValidator.cs.
    internal static partial class NNomUzbdp
    {
        internal const string rAIcY46BZD = "rAIcY46BZD";
    }

    // Used in FluidValidator.cs.
    internal static partial class NameHelper
    {
        internal const string NameProperty = "NameProperty";
    }

    // Used in OperationTpaValidator.cs.
    internal static partial class OperationProperty
    {
        internal const string UseDefaultTransferOptions = "UseDefaultTransferOptions";
    }

    // Used in WatercutOffValidatorHelper.cs.
    internal static partial class OptionNames
    {
        internal const string InversionWaterCutLimit = "InversionWaterCutLimit";
    }

    // Used in SourceValidator.cs.
    internal static partial class PVTFluidCharacterization
    {
        internal const string UH5kLXCyQW = "UH5kLXCyQW";
    }

    // Used in FlowlineValidator.cs.
    internal static partial class PipeHeatTransfer_
    {
        internal const string AmbientConductionModelAirSideHeatTransferCoefficientPropertyName = "AmbientConductionModelAirSideHeatTransferCoefficientPropertyName";
        internal const string AmbientConductionModelWaterSideHeatTransferCoefficientPropertyName = "AmbientConductionModelWaterSideHeatTransferCoefficientPropertyName";
        internal const string PipeConductionModelpipeInsideHeatTransferCoefficientPropertyName = "PipeConductionModelpipeInsideHeatTransferCoefficientPropertyName";
    }

    // Used in GasLiftInjectionValidator.cs.
    internal static partial class PlantElementType
    {
        internal const string SpillValve = "SpillValve";
        internal const string VGLV = "VGLV";
    }

    // Used in StrictlyMonotonicValidator.cs.
    internal static partial class PlotBuilderResources
    {
        internal const string VFcXbN7mXc = "VFcXbN7mXc";
    }

    // Used in TpaValidator.cs.
    internal static partial class PropertyPath
    {
        internal const string Wildcard = "Wildcard";
    }

    // Used in PCPValidator.cs.
    internal static partial class RadixUnitsOfMeasurement
    {
        internal const string Fraction = "Fraction";
        internal const string Length = "Length";
    }

    // Used in SensitivityVariableValidator.cs.
    internal static partial class Resources
    {
        internal static partial class StringResources
        {
            internal const string ESPSeriesParallelCount = "ESPSeriesParallelCount";
            internal const string NumberOfUnitsInParallel = "NumberOfUnitsInParallel";
        }
    }

    // Used in FlowlineValidator.cs.
    internal static partial class Riser_
    {
        internal const string ProfileDataPropertyName = "ProfileDataPropertyName";
    }

    // Used in BackPressureCompletionModelValidator.cs.
    internal static partial class ScalarUnitMap
    {
        internal const string NoMeasurement = "NoMeasurement";
    }

    // Used in BackPressureCompletionModelValidator.cs, BlackOilFluidValidator.cs.
    internal static partial class SchemaLabels
    {
        internal const string BackPressure = "BackPressure";
        internal const string Temperature = "Temperature";
        internal const string ViscosityVsTemp = "ViscosityVsTemp";
    }

    // Used in NetworkSimOperationValidator.cs.
    internal static partial class SpecialCharacters
    {
        internal const string ForwardSlash = "ForwardSlash";
    }

    // Used in HeatTransferGroupValidationScopeProvider.cs.
    internal static partial class StandardDomainResourceStrings
    {
        internal const string allowMultipleActiveHTOsOptionKey = "allowMultipleActiveHTOsOptionKey";
    }

    // Used in GLDesignValidator.cs, SinglePhaseFlowCorrelationValidator.cs.
    internal static partial class Strings
    {
        internal const string InjectionTemperatureTable = "InjectionTemperatureTable";
        internal const string KumarEtal = "KumarEtal";
        internal const string PaperCorrelation = "PaperCorrelation";
        internal const string PerKunihiroVelocityIndexHCorrelation = "PerKunihiroVelocityIndexHCorrelation";
        internal const string Perforation_PerforationSet_PerforationLocationDepth = "Perforation_PerforationSet_PerforationLocationDepth";
        internal const string SPPCorrelation = "SPPCorrelation";
        internal const string Unit_Temperature = "Unit_Temperature";
        internal const string VelocityIndex = "VelocityIndex";
    }

    // Used in TubingSectionValidator.cs.
    internal static partial class UnitMeasurement
    {
        internal const string Length = "Length";
    }

    // Used in WellCalibrationOperationValidator.cs.
    internal static partial class UnitMeasurementStrings
    {
        internal const string LengthA = "LengthA";
        internal const string Temperature = "Temperature";
    }

    // Used in SSSVValidator.cs, SourceValidator.cs, SpotReportValidator.cs, StudyValidator.cs.
    internal static partial class VOj
    {
        internal const string C7KDG6Rz0e = "C7KDG6Rz0e";
        internal const string DoVCxkDvB7 = "DoVCxkDvB7";
        internal const string N1ZB2kqYnk = "N1ZB2kqYnk";
        internal const string YMCKPl35eb = "YMCKPl35eb";
        internal const string _1mLwxGColR = "_1mLwxGColR";
        internal const string fl7sa8vm = "fl7sa8vm";
        internal const string rSIA08OvWK = "rSIA08OvWK";
        internal const string tspinUdGLS = "tspinUdGLS";
    }
}
