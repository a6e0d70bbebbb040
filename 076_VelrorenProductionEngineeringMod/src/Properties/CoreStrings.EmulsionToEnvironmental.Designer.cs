namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        public static string EmulsionViscosityMethod_OriginalWoelflin {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_OriginalWoelflin"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_Richardson {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_Richardson"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_UserTable {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_UserTable"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_VandBarneaMizrahi {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_VandBarneaMizrahi"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_VandUser {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_VandUser"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_VandVand {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_VandVand"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_WoelflinLoose {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_WoelflinLoose"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_WoelflinMedium {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_WoelflinMedium"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_WoelflinTight {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_WoelflinTight"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethod_KendallMonroe {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethod_KendallMonroe"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodKendallMonroe {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodKendallMonroe"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodBrinkman {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodBrinkman"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodContinuousPhase {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodContinuousPhase"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodLevitonLeighton {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodLevitonLeighton"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodOriginalWoelflin {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodOriginalWoelflin"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodVandBarneaMizrahi {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodVandBarneaMizrahi"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodVandVand {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodVandVand"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodWoelflinLoose {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodWoelflinLoose"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodWoelflinMedium {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodWoelflinMedium"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityMethodWoelflinTight {
            get {
                return ResourceManager.GetString(("EmulsionViscosityMethodWoelflinTight"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityOilWaterVolumeRatio {
            get {
                return ResourceManager.GetString(("EmulsionViscosityOilWaterVolumeRatio"), resourceCulture);
            }
        }
        
        public static string EmulsionViscosityOption {
            get {
                return ResourceManager.GetString(("EmulsionViscosityOption"), resourceCulture);
            }
        }
        
        public static string EnableBracketingSpacing_Label {
            get {
                return ResourceManager.GetString(("EnableBracketingSpacing_Label"), resourceCulture);
            }
        }
        
        public static string EnableKeywordExport {
            get {
                return ResourceManager.GetString(("EnableKeywordExport"), resourceCulture);
            }
        }
        
        public static string EnableMultiPointing {
            get {
                return ResourceManager.GetString(("EnableMultiPointing"), resourceCulture);
            }
        }
        
        public static string EnableReDesignLabel {
            get {
                return ResourceManager.GetString(("EnableReDesignLabel"), resourceCulture);
            }
        }
        
        public static string End {
            get {
                return ResourceManager.GetString(("End"), resourceCulture);
            }
        }
        
        public static string Engine {
            get {
                return ResourceManager.GetString(("Engine"), resourceCulture);
            }
        }
        
        public static string EngineExecNotFound {
            get {
                return ResourceManager.GetString(("EngineExecNotFound"), resourceCulture);
            }
        }
        
        public static string EngineKeywords {
            get {
                return ResourceManager.GetString(("EngineKeywords"), resourceCulture);
            }
        }
        
        public static string EngineKeywords_File_Exists {
            get {
                return ResourceManager.GetString(("EngineKeywords_File_Exists"), resourceCulture);
            }
        }
        
        public static string EngineLicenseNotAvailable {
            get {
                return ResourceManager.GetString(("EngineLicenseNotAvailable"), resourceCulture);
            }
        }
        
        public static string EngineNumProcs {
            get {
                return ResourceManager.GetString(("EngineNumProcs"), resourceCulture);
            }
        }
        
        public static string EngineOptions {
            get {
                return ResourceManager.GetString(("EngineOptions"), resourceCulture);
            }
        }
        
        public static string EngineOutputPath {
            get {
                return ResourceManager.GetString(("EngineOutputPath"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_AsphalteneCalculations {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_AsphalteneCalculations"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_AuxiliaryOutput {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_AuxiliaryOutput"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_CasesToPrint {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_CasesToPrint"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_EchoEngineInput {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_EchoEngineInput"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_EchoInputFluidProperties {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_EchoInputFluidProperties"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_EchoPipeProfileData {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_EchoPipeProfileData"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_FluidPropertyTables {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_FluidPropertyTables"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_HeatTransferInputData {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_HeatTransferInputData"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_HeatTransferOutputData {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_HeatTransferOutputData"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_IterationProgressLog {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_IterationProgressLog"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_PrimaryOutput {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_PrimaryOutput"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_SegmentData {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_SegmentData"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_SlugDetailedOutput {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_SlugDetailedOutput"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_WaxCalculations {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_WaxCalculations"), resourceCulture);
            }
        }
        
        public static string EngineOutputReportOptions_WellCompletionDetailedOutput {
            get {
                return ResourceManager.GetString(("EngineOutputReportOptions_WellCompletionDetailedOutput"), resourceCulture);
            }
        }
        
        public static string EnginePath {
            get {
                return ResourceManager.GetString(("EnginePath"), resourceCulture);
            }
        }
        
        public static string EnginePathNotDefined {
            get {
                return ResourceManager.GetString(("EnginePathNotDefined"), resourceCulture);
            }
        }
        
        public static string EnginePaths {
            get {
                return ResourceManager.GetString(("EnginePaths"), resourceCulture);
            }
        }
        
        public static string EngineRuntimeError {
            get {
                return ResourceManager.GetString(("EngineRuntimeError"), resourceCulture);
            }
        }
        
        public static string EnterCriticalPressureRatio {
            get {
                return ResourceManager.GetString(("EnterCriticalPressureRatio"), resourceCulture);
            }
        }
        
        public static string EnterEmulsionViscosity {
            get {
                return ResourceManager.GetString(("EnterEmulsionViscosity"), resourceCulture);
            }
        }
        
        public static string EnterMDValue {
            get {
                return ResourceManager.GetString(("EnterMDValue"), resourceCulture);
            }
        }
        
        public static string EnterMechanicalSkin {
            get {
                return ResourceManager.GetString(("EnterMechanicalSkin"), resourceCulture);
            }
        }
        
        public static string EnterODorWT {
            get {
                return ResourceManager.GetString(("EnterODorWT"), resourceCulture);
            }
        }
        
        public static string EnterOutsideDiameter {
            get {
                return ResourceManager.GetString(("EnterOutsideDiameter"), resourceCulture);
            }
        }
        
        public static string EnterRateDependentSkin {
            get {
                return ResourceManager.GetString(("EnterRateDependentSkin"), resourceCulture);
            }
        }
        
        public static string EnterSkin {
            get {
                return ResourceManager.GetString(("EnterSkin"), resourceCulture);
            }
        }
        
        public static string EnterWatercutCutoff {
            get {
                return ResourceManager.GetString(("EnterWatercutCutoff"), resourceCulture);
            }
        }
        
        public static string Enthalpy {
            get {
                return ResourceManager.GetString(("Enthalpy"), resourceCulture);
            }
        }
        
        public static string EnthalpyCalculationMethod_Method1983 {
            get {
                return ResourceManager.GetString(("EnthalpyCalculationMethod_Method1983"), resourceCulture);
            }
        }
        
        public static string EnthalpyCalculationMethod_Method2009 {
            get {
                return ResourceManager.GetString(("EnthalpyCalculationMethod_Method2009"), resourceCulture);
            }
        }
        
        public static string EnthalpyDifference {
            get {
                return ResourceManager.GetString(("EnthalpyDifference"), resourceCulture);
            }
        }
        
        public static string EnthalpyMethod {
            get {
                return ResourceManager.GetString(("EnthalpyMethod"), resourceCulture);
            }
        }
        
        public static string Environment {
            get {
                return ResourceManager.GetString(("Environment"), resourceCulture);
            }
        }
        
        public static string EnvironmentalAirGroupHeader {
            get {
                return ResourceManager.GetString(("EnvironmentalAirGroupHeader"), resourceCulture);
            }
        }
        
        public static string EnvironmentalAirTemperature {
            get {
                return ResourceManager.GetString(("EnvironmentalAirTemperature"), resourceCulture);
            }
        }
        
        public static string EnvironmentalAirWindspeed {
            get {
                return ResourceManager.GetString(("EnvironmentalAirWindspeed"), resourceCulture);
            }
        }
    }
}
