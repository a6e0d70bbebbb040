namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {

        public static string TubingHeadFluidTemperature {
            get {
                return ResourceManager.GetString("TubingHeadFluidTemperature", resourceCulture);
            }
        }
        
        public static string TubingOuterDiameter {
            get {
                return ResourceManager.GetString("TubingOuterDiameter", resourceCulture);
            }
        }
        
        public static string TubingPlug {
            get {
                return ResourceManager.GetString("TubingPlug", resourceCulture);
            }
        }
        
        public static string Tubings {
            get {
                return ResourceManager.GetString("Tubings", resourceCulture);
            }
        }
        
        public static string TubingStringHeader {
            get {
                return ResourceManager.GetString("TubingStringHeader", resourceCulture);
            }
        }
        
        public static string Tubulars {
            get {
                return ResourceManager.GetString("Tubulars", resourceCulture);
            }
        }
        
        public static string TubularType {
            get {
                return ResourceManager.GetString("TubularType", resourceCulture);
            }
        }
        
        public static string Tuned {
            get {
                return ResourceManager.GetString("Tuned", resourceCulture);
            }
        }
        
        public static string TunedMoleFraction {
            get {
                return ResourceManager.GetString("TunedMoleFraction", resourceCulture);
            }
        }
        
        public static string TuneFluid {
            get {
                return ResourceManager.GetString("TuneFluid", resourceCulture);
            }
        }
        
        public static string TuneFluid_Tooltip {
            get {
                return ResourceManager.GetString("TuneFluid_Tooltip", resourceCulture);
            }
        }
        
        public static string TuneResults {
            get {
                return ResourceManager.GetString("TuneResults", resourceCulture);
            }
        }
        
        public static string Tuning {
            get {
                return ResourceManager.GetString("Tuning", resourceCulture);
            }
        }
        
        public static string TuningFactor_Label {
            get {
                return ResourceManager.GetString("TuningFactor_Label", resourceCulture);
            }
        }
        
        public static string TuningFactorLabel {
            get {
                return ResourceManager.GetString("TuningFactorLabel", resourceCulture);
            }
        }
        
        public static string TuningPlotType_BubblePoint {
            get {
                return ResourceManager.GetString("TuningPlotType_BubblePoint", resourceCulture);
            }
        }
        
        public static string TuningPlotType_DeadOilViscosity {
            get {
                return ResourceManager.GetString("TuningPlotType_DeadOilViscosity", resourceCulture);
            }
        }
        
        public static string TuningPlotType_GasDensity {
            get {
                return ResourceManager.GetString("TuningPlotType_GasDensity", resourceCulture);
            }
        }
        
        public static string TuningPlotType_GasViscosity {
            get {
                return ResourceManager.GetString("TuningPlotType_GasViscosity", resourceCulture);
            }
        }
        
        public static string TuningPlotType_GasZFactor {
            get {
                return ResourceManager.GetString("TuningPlotType_GasZFactor", resourceCulture);
            }
        }
        
        public static string TuningPlotType_OilDensity {
            get {
                return ResourceManager.GetString("TuningPlotType_OilDensity", resourceCulture);
            }
        }
        
        public static string TuningPlotType_OilFVF {
            get {
                return ResourceManager.GetString("TuningPlotType_OilFVF", resourceCulture);
            }
        }
        
        public static string TuningPlotType_OilViscosity {
            get {
                return ResourceManager.GetString("TuningPlotType_OilViscosity", resourceCulture);
            }
        }
        
        public static string TuningPlotType_SolutionGOR {
            get {
                return ResourceManager.GetString("TuningPlotType_SolutionGOR", resourceCulture);
            }
        }
        
        public static string Tunnel {
            get {
                return ResourceManager.GetString("Tunnel", resourceCulture);
            }
        }
        
        public static string TVDGreaterThanMD {
            get {
                return ResourceManager.GetString("TVDGreaterThanMD", resourceCulture);
            }
        }
        
        public static string TwoCoefficientsRequired {
            get {
                return ResourceManager.GetString("TwoCoefficientsRequired", resourceCulture);
            }
        }
        
        public static string TwoCurvePointsRequired {
            get {
                return ResourceManager.GetString("TwoCurvePointsRequired", resourceCulture);
            }
        }
        
        public static string TwoDSurvey {
            get {
                return ResourceManager.GetString("TwoDSurvey", resourceCulture);
            }
        }
        
        public static string TwoPhaseSeparator {
            get {
                return ResourceManager.GetString("TwoPhaseSeparator", resourceCulture);
            }
        }
        
        public static string TwoPhaseSeparator_ABR {
            get {
                return ResourceManager.GetString("TwoPhaseSeparator_ABR", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string TypeFilter {
            get {
                return ResourceManager.GetString("TypeFilter", resourceCulture);
            }
        }
        
        public static string UIValidation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows {
            get {
                return ResourceManager.GetString("UIValidation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows", resourceCulture);
            }
        }
        
        public static string UIValidation_Pump_OneOfFourRequired {
            get {
                return ResourceManager.GetString("UIValidation_Pump_OneOfFourRequired", resourceCulture);
            }
        }
        
        public static string UIValidation_PumpRequired {
            get {
                return ResourceManager.GetString("UIValidation_PumpRequired", resourceCulture);
            }
        }
        
        public static string UIValidation_Source_PQdata_PQAtLeastTwoRows {
            get {
                return ResourceManager.GetString("UIValidation_Source_PQdata_PQAtLeastTwoRows", resourceCulture);
            }
        }
        
        public static string Unable_Connect_Remote_Server {
            get {
                return ResourceManager.GetString("Unable_Connect_Remote_Server", resourceCulture);
            }
        }
        
        public static string UnableToAdd {
            get {
                return ResourceManager.GetString("UnableToAdd", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosity {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosity", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_BergmanAndSutton {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_BergmanAndSutton", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_DeGhetto {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_DeGhetto", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Elsharkawy {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Elsharkawy", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Hossain {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Hossain", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Kartoatmodjo {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Kartoatmodjo", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Khan {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Khan", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Kouzel {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Kouzel", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_None {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_None", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_PetroskyFarshad {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_PetroskyFarshad", resourceCulture);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_VasquezAndBeggs {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_VasquezAndBeggs", resourceCulture);
            }
        }
        
        public static string UndulationRate {
            get {
                return ResourceManager.GetString("UndulationRate", resourceCulture);
            }
        }
        
        public static string UndulationRate_SN {
            get {
                return ResourceManager.GetString("UndulationRate_SN", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }
        
        public static string UnitSystem_PIPESIM_FIELD {
            get {
                return ResourceManager.GetString("UnitSystem_PIPESIM_FIELD", resourceCulture);
            }
        }
        
        public static string UnitSystem_PIPESIM_METRIC {
            get {
                return ResourceManager.GetString("UnitSystem_PIPESIM_METRIC", resourceCulture);
            }
        }
        
        public static string UnitSystem_PIPESIM_SI {
            get {
                return ResourceManager.GetString("UnitSystem_PIPESIM_SI", resourceCulture);
            }
        }
        
        public static string UnitSystemDefault {
            get {
                return ResourceManager.GetString("UnitSystemDefault", resourceCulture);
            }
        }
        
        public static string UnitSystemDisplay_Tooltip {
            get {
                return ResourceManager.GetString("UnitSystemDisplay_Tooltip", resourceCulture);
            }
        }
        
        public static string UnitSystemDuplicate {
            get {
                return ResourceManager.GetString("UnitSystemDuplicate", resourceCulture);
            }
        }
        
        public static string UnitSystemExportFilter {
            get {
                return ResourceManager.GetString("UnitSystemExportFilter", resourceCulture);
            }
        }
        
        public static string UnitSystemNotFound {
            get {
                return ResourceManager.GetString("UnitSystemNotFound", resourceCulture);
            }
        }
        
        public static string UnloadingGradient_Label {
            get {
                return ResourceManager.GetString("UnloadingGradient_Label", resourceCulture);
            }
        }
        
        public static string UnloadingProdPressure_Label {
            get {
                return ResourceManager.GetString("UnloadingProdPressure_Label", resourceCulture);
            }
        }
        
        public static string UnloadingTempType_Label {
            get {
                return ResourceManager.GetString("UnloadingTempType_Label", resourceCulture);
            }
        }
        
        public static string Unnamed {
            get {
                return ResourceManager.GetString("Unnamed", resourceCulture);
            }
        }
        
        public static string UnspecifiedParameter {
            get {
                return ResourceManager.GetString("UnspecifiedParameter", resourceCulture);
            }
        }
        
        public static string UpdateBackToModel {
            get {
                return ResourceManager.GetString("UpdateBackToModel", resourceCulture);
            }
        }
        
        public static string UpdateBackToModel_Label {
            get {
                return ResourceManager.GetString("UpdateBackToModel_Label", resourceCulture);
            }
        }
        
        public static string UpdateBackToModel_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModel_Tooltip", resourceCulture);
            }
        }
        
        public static string UpdateBackToModelDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelDiagnostics_Tooltip", resourceCulture);
            }
        }
        
        public static string UpdateBackToModelOptimizer_Label {
            get {
                return ResourceManager.GetString("UpdateBackToModelOptimizer_Label", resourceCulture);
            }
        }
        
        public static string UpdateBackToModelOptimizer_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelOptimizer_Tooltip", resourceCulture);
            }
        }
        
        public static string UpdateBackToModelPerforationAnalysisInstall_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelPerforationAnalysisInstall_Tooltip", resourceCulture);
            }
        }
        
        public static string UpdateBackToModelPerforationAnalysisUpdate_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelPerforationAnalysisUpdate_Tooltip", resourceCulture);
            }
        }
        
        public static string UpdateCompleted {
            get {
                return ResourceManager.GetString("UpdateCompleted", resourceCulture);
            }
        }
        
        public static string UpdateCompletion {
            get {
                return ResourceManager.GetString("UpdateCompletion", resourceCulture);
            }
        }
        
        public static string UpdateGlobalEnvironmentalData {
            get {
                return ResourceManager.GetString("UpdateGlobalEnvironmentalData", resourceCulture);
            }
        }
        
        public static string UpdatingPerforation {
            get {
                return ResourceManager.GetString("UpdatingPerforation", resourceCulture);
            }
        }
        
        public static string UpgradedFromCaption {
            get {
                return ResourceManager.GetString("UpgradedFromCaption", resourceCulture);
            }
        }
        
        public static string UpgradedToCaption {
            get {
                return ResourceManager.GetString("UpgradedToCaption", resourceCulture);
            }
        }
    }
}
