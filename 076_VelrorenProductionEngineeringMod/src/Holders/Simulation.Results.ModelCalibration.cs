// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    // Used in ModelCalibrationResultsHelper.cs.
    internal static partial class ModelCalibrationResultNames
    {
        internal const string Charts = "Charts";
        internal const string HorizontalCorrelation = "HorizontalCorrelation";
        internal const string HorizontalFrictionFactor = "HorizontalFrictionFactor";
        internal const string HorizontalHoldupFactor = "HorizontalHoldupFactor";
        internal const string IsHorizontalCorreclationOverridden = "IsHorizontalCorreclationOverridden";
        internal const string IsHorizontalCorrelationOverridden = "IsHorizontalCorrelationOverridden";
        internal const string IsHorizontalHoldupOverridden = "IsHorizontalHoldupOverridden";
        internal const string IsUFactorOverridden = "IsUFactorOverridden";
        internal const string IsVerticalCorreclationOverridden = "IsVerticalCorreclationOverridden";
        internal const string IsVerticalCorrelationOverridden = "IsVerticalCorrelationOverridden";
        internal const string IsVerticalHoldupOverridden = "IsVerticalHoldupOverridden";
        internal const string IsWellSourced = "IsWellSourced";
        internal const string IsWellSourcedDescription = "IsWellSourcedDescription";
        internal const string LiquidHoldup = "LiquidHoldup";
        internal const string LiquidVelocity = "LiquidVelocity";
        internal const string PRE = "PRE";
        internal const string Pressure = "Pressure";
        internal const string PressureDropFromPREResultToEnd = "PressureDropFromPREResultToEnd";
        internal const string RmsHoldup = "RmsHoldup";
        internal const string RmsPressure = "RmsPressure";
        internal const string RmsTemperature = "RmsTemperature";
        internal const string RmsTotal = "RmsTotal";
        internal const string SurveyResultCaseName = "SurveyResultCaseName";
        internal const string SwapAngle = "SwapAngle";
        internal const string SwapAngleDescription = "SwapAngleDescription";
        internal const string Temperature = "Temperature";
        internal const string UFactor = "UFactor";
        internal const string UnitInterfacePressure = "UnitInterfacePressure";
        internal const string UsedHorizontalFrictionFactor = "UsedHorizontalFrictionFactor";
        internal const string UsedHorizontalHoldupFactor = "UsedHorizontalHoldupFactor";
        internal const string UsedPipelineHeatTransferFilmMethod = "UsedPipelineHeatTransferFilmMethod";
        internal const string UsedPipelinePipeInsulation = "UsedPipelinePipeInsulation";
        internal const string UsedUFactor = "UsedUFactor";
        internal const string UsedVerticalFrictionFactor = "UsedVerticalFrictionFactor";
        internal const string UsedVerticalHoldupFactor = "UsedVerticalHoldupFactor";
        internal const string UsedWellHeatTransferFilmMethod = "UsedWellHeatTransferFilmMethod";
        internal const string VerticalCorrelation = "VerticalCorrelation";
        internal const string VerticalFrictionFactor = "VerticalFrictionFactor";
        internal const string VerticalHoldupFactor = "VerticalHoldupFactor";
        internal const string WellHeadPressure = "WellHeadPressure";
        internal const string WellHeadTemperature = "WellHeadTemperature";
        internal const string WellSectionIds = "WellSectionIds";
    }

    // Used in ModelCalibrationResultsHelper.cs.
    internal static partial class SimulationResultNames
    {
        internal const string CaseName = "CaseName";
        internal const string CaseStatus = "CaseStatus";
        internal const string RMS = "RMS";
    }

    // Used in ModelCalibrationResultsHelper.cs.
    internal static partial class StandardResultTypes
    {
        internal const string Profiles = "Profiles";
        internal static partial class Staging
        {
            internal const string Profiles = "Profiles";
        }
        internal const string StagingProfiles = "StagingProfiles";
    }
}
