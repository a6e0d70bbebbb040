namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {

        public static string TubingHeadFluidTemperature {
            get {
                return ResourceManager.GetString("TubingHeadFluidTemperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingOuterDiameter {
            get {
                return ResourceManager.GetString("TubingOuterDiameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingPlug {
            get {
                return ResourceManager.GetString("TubingPlug", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubings {
            get {
                return ResourceManager.GetString("Tubings", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubingStringHeader {
            get {
                return ResourceManager.GetString("TubingStringHeader", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tubulars {
            get {
                return ResourceManager.GetString("Tubulars", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TubularType {
            get {
                return ResourceManager.GetString("TubularType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tuned {
            get {
                return ResourceManager.GetString("Tuned", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TunedMoleFraction {
            get {
                return ResourceManager.GetString("TunedMoleFraction", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuneFluid {
            get {
                return ResourceManager.GetString("TuneFluid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuneFluid_Tooltip {
            get {
                return ResourceManager.GetString("TuneFluid_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuneResults {
            get {
                return ResourceManager.GetString("TuneResults", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tuning {
            get {
                return ResourceManager.GetString("Tuning", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningFactor_Label {
            get {
                return ResourceManager.GetString("TuningFactor_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningFactorLabel {
            get {
                return ResourceManager.GetString("TuningFactorLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_BubblePoint {
            get {
                return ResourceManager.GetString("TuningPlotType_BubblePoint", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_DeadOilViscosity {
            get {
                return ResourceManager.GetString("TuningPlotType_DeadOilViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_GasDensity {
            get {
                return ResourceManager.GetString("TuningPlotType_GasDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_GasViscosity {
            get {
                return ResourceManager.GetString("TuningPlotType_GasViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_GasZFactor {
            get {
                return ResourceManager.GetString("TuningPlotType_GasZFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_OilDensity {
            get {
                return ResourceManager.GetString("TuningPlotType_OilDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_OilFVF {
            get {
                return ResourceManager.GetString("TuningPlotType_OilFVF", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_OilViscosity {
            get {
                return ResourceManager.GetString("TuningPlotType_OilViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TuningPlotType_SolutionGOR {
            get {
                return ResourceManager.GetString("TuningPlotType_SolutionGOR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Tunnel {
            get {
                return ResourceManager.GetString("Tunnel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TVDGreaterThanMD {
            get {
                return ResourceManager.GetString("TVDGreaterThanMD", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TwoCoefficientsRequired {
            get {
                return ResourceManager.GetString("TwoCoefficientsRequired", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TwoCurvePointsRequired {
            get {
                return ResourceManager.GetString("TwoCurvePointsRequired", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TwoDSurvey {
            get {
                return ResourceManager.GetString("TwoDSurvey", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TwoPhaseSeparator {
            get {
                return ResourceManager.GetString("TwoPhaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TwoPhaseSeparator_ABR {
            get {
                return ResourceManager.GetString("TwoPhaseSeparator_ABR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", t2u3g5nvnox_t0j);
            }
        }
        
        public static string TypeFilter {
            get {
                return ResourceManager.GetString("TypeFilter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UIValidation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows {
            get {
                return ResourceManager.GetString("UIValidation_Flowline_DeviationSurvey_DeviationSurveyTableAtLeastTwoRows", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UIValidation_Pump_OneOfFourRequired {
            get {
                return ResourceManager.GetString("UIValidation_Pump_OneOfFourRequired", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UIValidation_PumpRequired {
            get {
                return ResourceManager.GetString("UIValidation_PumpRequired", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UIValidation_Source_PQdata_PQAtLeastTwoRows {
            get {
                return ResourceManager.GetString("UIValidation_Source_PQdata_PQAtLeastTwoRows", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Unable_Connect_Remote_Server {
            get {
                return ResourceManager.GetString("Unable_Connect_Remote_Server", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnableToAdd {
            get {
                return ResourceManager.GetString("UnableToAdd", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosity {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_BergmanAndSutton {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_BergmanAndSutton", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_DeGhetto {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_DeGhetto", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Elsharkawy {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Elsharkawy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Hossain {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Hossain", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Kartoatmodjo {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Kartoatmodjo", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Khan {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Khan", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_Kouzel {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_Kouzel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_None {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_None", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_PetroskyFarshad {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_PetroskyFarshad", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndersaturatedOilViscosityCorrelation_VasquezAndBeggs {
            get {
                return ResourceManager.GetString("UndersaturatedOilViscosityCorrelation_VasquezAndBeggs", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndulationRate {
            get {
                return ResourceManager.GetString("UndulationRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UndulationRate_SN {
            get {
                return ResourceManager.GetString("UndulationRate_SN", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Units {
            get {
                return ResourceManager.GetString("Units", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystem_PIPESIM_FIELD {
            get {
                return ResourceManager.GetString("UnitSystem_PIPESIM_FIELD", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystem_PIPESIM_METRIC {
            get {
                return ResourceManager.GetString("UnitSystem_PIPESIM_METRIC", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystem_PIPESIM_SI {
            get {
                return ResourceManager.GetString("UnitSystem_PIPESIM_SI", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystemDefault {
            get {
                return ResourceManager.GetString("UnitSystemDefault", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystemDisplay_Tooltip {
            get {
                return ResourceManager.GetString("UnitSystemDisplay_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystemDuplicate {
            get {
                return ResourceManager.GetString("UnitSystemDuplicate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystemExportFilter {
            get {
                return ResourceManager.GetString("UnitSystemExportFilter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnitSystemNotFound {
            get {
                return ResourceManager.GetString("UnitSystemNotFound", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnloadingGradient_Label {
            get {
                return ResourceManager.GetString("UnloadingGradient_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnloadingProdPressure_Label {
            get {
                return ResourceManager.GetString("UnloadingProdPressure_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnloadingTempType_Label {
            get {
                return ResourceManager.GetString("UnloadingTempType_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Unnamed {
            get {
                return ResourceManager.GetString("Unnamed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UnspecifiedParameter {
            get {
                return ResourceManager.GetString("UnspecifiedParameter", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModel {
            get {
                return ResourceManager.GetString("UpdateBackToModel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModel_Label {
            get {
                return ResourceManager.GetString("UpdateBackToModel_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModel_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModel_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModelDiagnostics_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelDiagnostics_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModelOptimizer_Label {
            get {
                return ResourceManager.GetString("UpdateBackToModelOptimizer_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModelOptimizer_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelOptimizer_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModelPerforationAnalysisInstall_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelPerforationAnalysisInstall_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateBackToModelPerforationAnalysisUpdate_Tooltip {
            get {
                return ResourceManager.GetString("UpdateBackToModelPerforationAnalysisUpdate_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateCompleted {
            get {
                return ResourceManager.GetString("UpdateCompleted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateCompletion {
            get {
                return ResourceManager.GetString("UpdateCompletion", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdateGlobalEnvironmentalData {
            get {
                return ResourceManager.GetString("UpdateGlobalEnvironmentalData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpdatingPerforation {
            get {
                return ResourceManager.GetString("UpdatingPerforation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpgradedFromCaption {
            get {
                return ResourceManager.GetString("UpgradedFromCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string UpgradedToCaption {
            get {
                return ResourceManager.GetString("UpgradedToCaption", t2u3g5nvnox_t0j);
            }
        }
    }
}
