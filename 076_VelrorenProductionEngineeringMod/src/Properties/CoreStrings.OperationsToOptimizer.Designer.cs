namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Operations.
        /// </summary>
        public static string Operations {
            get {
                return ResourceManager.GetString("Operations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accelerated Branch Constraint Optimization.
        /// </summary>
        public static string OptimizerAccBranchCons {
            get {
                return ResourceManager.GetString("OptimizerAccBranchCons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alhanati.
        /// </summary>
        public static string OptimizerAlhanati {
            get {
                return ResourceManager.GetString("OptimizerAlhanati", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary Conditions.
        /// </summary>
        public static string OptimizerBoundaryConditions {
            get {
                return ResourceManager.GetString("OptimizerBoundaryConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Categories.
        /// </summary>
        public static string OptimizerCategories {
            get {
                return ResourceManager.GetString("OptimizerCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moving control point may have invalidated selected optimization chart..
        /// </summary>
        public static string OptimizerChartInvalidMessage {
            get {
                return ResourceManager.GetString("OptimizerChartInvalidMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Beam Size.
        /// </summary>
        public static string OptimizerChokeBeanSize {
            get {
                return ResourceManager.GetString("OptimizerChokeBeanSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Level.
        /// </summary>
        public static string OptimizerControlLevel {
            get {
                return ResourceManager.GetString("OptimizerControlLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Per Curve.
        /// </summary>
        public static string OptimizerControlPerCurve {
            get {
                return ResourceManager.GetString("OptimizerControlPerCurve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Variables.
        /// </summary>
        public static string OptimizerControlVariables {
            get {
                return ResourceManager.GetString("OptimizerControlVariables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convergence Tolerance.
        /// </summary>
        public static string OptimizerConvergenceTolerance {
            get {
                return ResourceManager.GetString("OptimizerConvergenceTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convergence Tolerance (%).
        /// </summary>
        public static string OptimizerConvergTolerance {
            get {
                return ResourceManager.GetString("OptimizerConvergTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curve Param.
        /// </summary>
        public static string OptimizerCurveParamLabel {
            get {
                return ResourceManager.GetString("OptimizerCurveParamLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Damping Factor.
        /// </summary>
        public static string OptimizerDampingFactor {
            get {
                return ResourceManager.GetString("OptimizerDampingFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Damping Threshold.
        /// </summary>
        public static string OptimizerDampingThreshold {
            get {
                return ResourceManager.GetString("OptimizerDampingThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Initial Results.
        /// </summary>
        public static string OptimizerDisplayInitialResults {
            get {
                return ResourceManager.GetString("OptimizerDisplayInitialResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dual String.
        /// </summary>
        public static string OptimizerDualstring {
            get {
                return ResourceManager.GetString("OptimizerDualstring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string OptimizerEnabled {
            get {
                return ResourceManager.GetString("OptimizerEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Frequency (Hz).
        /// </summary>
        public static string OptimizerEspFrequency {
            get {
                return ResourceManager.GetString("OptimizerEspFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Frequency (Hz).
        /// </summary>
        public static string OptimizerFixedFrequency {
            get {
                return ResourceManager.GetString("OptimizerFixedFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Gaslift Rate (MMscf/d).
        /// </summary>
        public static string OptimizerFixedGasliftRate {
            get {
                return ResourceManager.GetString("OptimizerFixedGasliftRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced Fixed Frequency.
        /// </summary>
        public static string OptimizerForcedFixedFrequency {
            get {
                return ResourceManager.GetString("OptimizerForcedFixedFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced Fixed Gaslift Rate.
        /// </summary>
        public static string OptimizerForcedFixedGasliftRate {
            get {
                return ResourceManager.GetString("OptimizerForcedFixedGasliftRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Force Injection To Valve.
        /// </summary>
        public static string OptimizerForceInjToValve {
            get {
                return ResourceManager.GetString("OptimizerForceInjToValve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Force Stable Flow.
        /// </summary>
        public static string OptimizerForceStableFlow {
            get {
                return ResourceManager.GetString("OptimizerForceStableFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Traverse Search.
        /// </summary>
        public static string OptimizerFullTraverse {
            get {
                return ResourceManager.GetString("OptimizerFullTraverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Lift Rate (MMscf/d).
        /// </summary>
        public static string OptimizerGasLiftRate {
            get {
                return ResourceManager.GetString("OptimizerGasLiftRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gasrate Marginal Profit.
        /// </summary>
        public static string OptimizerGasrateMarginal {
            get {
                return ResourceManager.GetString("OptimizerGasrateMarginal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Productivity Curves.
        /// </summary>
        public static string OptimizerGenCurves {
            get {
                return ResourceManager.GetString("OptimizerGenCurves", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Productivity Curves.
        /// </summary>
        public static string OptimizerGenerateCurvesLabel {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Always.
        /// </summary>
        public static string OptimizerGenerateCurvesTypes_Always {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesTypes_Always", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to As Needed.
        /// </summary>
        public static string OptimizerGenerateCurvesTypes_AsNeeded {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesTypes_AsNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Wells.
        /// </summary>
        public static string OptimizerGenerateCurvesTypes_SelectedWells {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesTypes_SelectedWells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total CO2.
        /// </summary>
        public static string OptimizerGlobalMaxCO2 {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxCO2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total H2S.
        /// </summary>
        public static string OptimizerGlobalMaxH2S {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxH2S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Liq. Rate.
        /// </summary>
        public static string OptimizerGlobalMaxLiquidRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Oil Rate.
        /// </summary>
        public static string OptimizerGlobalMaxOilRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxOilRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Prod. Gas Rate.
        /// </summary>
        public static string OptimizerGlobalMaxProdGasRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxProdGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Gas Rate.
        /// </summary>
        public static string OptimizerGlobalMaxTotalGasRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxTotalGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total GOR.
        /// </summary>
        public static string OptimizerGlobalMaxTotalGOR {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxTotalGOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Water Rate.
        /// </summary>
        public static string OptimizerGlobalMaxWaterRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Total Gas Rate.
        /// </summary>
        public static string OptimizerGlobalMinTotalGasRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMinTotalGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore Global Constraints.
        /// </summary>
        public static string OptimizerIgnoreGlobal {
            get {
                return ResourceManager.GetString("OptimizerIgnoreGlobal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore Local Constraints.
        /// </summary>
        public static string OptimizerIgnoreLocal {
            get {
                return ResourceManager.GetString("OptimizerIgnoreLocal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Conditions.
        /// </summary>
        public static string OptimizerInitialConditions {
            get {
                return ResourceManager.GetString("OptimizerInitialConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Dual Conditions.
        /// </summary>
        public static string OptimizerInitialDual {
            get {
                return ResourceManager.GetString("OptimizerInitialDual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Dual Conditions.
        /// </summary>
        public static string OptimizerInitialDualString {
            get {
                return ResourceManager.GetString("OptimizerInitialDualString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It applies to both the production and the inlet. The Dual String results will be generated from their intersection..
        /// </summary>
        public static string OptimizerInitialDualStringTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialDualStringTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In some cases, Prosper can have problems initializing well information before trying to optimize. When this happens you can explicitly select one of the completions to be treated as Dual.The wells with this setting will be optimized as dual string; wells labeled as dual but lacking it will not be optimized..
        /// </summary>
        public static string OptimizerInitialDualTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialDualTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Initialization.
        /// </summary>
        public static string OptimizerInitializationLabel {
            get {
                return ResourceManager.GetString("OptimizerInitializationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Completion name.
        /// </summary>
        public static string OptimizerInitialName {
            get {
                return ResourceManager.GetString("OptimizerInitialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In some cases, Prosper can have problems initializing well information before trying to optimize. When this happens you can explicitly select one of the completions to initialize.
        ///
        ///this setting applies to both the production and the inlet..
        /// </summary>
        public static string OptimizerInitialNameTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialNameTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Completion type.
        /// </summary>
        public static string OptimizerInitialType {
            get {
                return ResourceManager.GetString("OptimizerInitialType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In some cases, Prosper can have problems initializing well information before trying to optimize.  When this happens you can explicitly select which type of completion is to be used.
        ///This setting applies to both the production and the inlet;.
        /// </summary>
        public static string OptimizerInitialTypeTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialTypeTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial WHP.
        /// </summary>
        public static string OptimizerInitWellPressure {
            get {
                return ResourceManager.GetString("OptimizerInitWellPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Injection Gasrate.
        /// </summary>
        public static string OptimizerInjectionGasrateTypes_FixedInjectionGasrate {
            get {
                return ResourceManager.GetString("OptimizerInjectionGasrateTypes_FixedInjectionGasrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Injection Gasrate.
        /// </summary>
        public static string OptimizerInjectionGasrateTypes_MaximumInjectionGasrate {
            get {
                return ResourceManager.GetString("OptimizerInjectionGasrateTypes_MaximumInjectionGasrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Use Optimized Wells.
        /// </summary>
        public static string OptimizerLinkToOptimizerTolerance {
            get {
                return ResourceManager.GetString("OptimizerLinkToOptimizerTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Drawdown (%).
        /// </summary>
        public static string OptimizerMaDrawDown {
            get {
                return ResourceManager.GetString("OptimizerMaDrawDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Beam Size.
        /// </summary>
        public static string OptimizerMaxBeanPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxBeanPerWell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Beam Size(mm^2).
        /// </summary>
        public static string OptimizerMaxBeanSize {
            get {
                return ResourceManager.GetString("OptimizerMaxBeanSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Choke Pressure Used for Injection.
        /// </summary>
        public static string OptimizerMaxChpForInjection {
            get {
                return ResourceManager.GetString("OptimizerMaxChpForInjection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max CO2.
        /// </summary>
        public static string OptimizerMaxCO2 {
            get {
                return ResourceManager.GetString("OptimizerMaxCO2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max EVR.
        /// </summary>
        public static string OptimizerMaxEVR {
            get {
                return ResourceManager.GetString("OptimizerMaxEVR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Frequency(Hz).
        /// </summary>
        public static string OptimizerMaxFreqPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxFreqPerWell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Frequency (Hz).
        /// </summary>
        public static string OptimizerMaxFrequency {
            get {
                return ResourceManager.GetString("OptimizerMaxFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Gaslift Rate(MMscf/d).
        /// </summary>
        public static string OptimizerMaxGasliftPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxGasliftPerWell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Gaslift Rate (MMscf).
        /// </summary>
        public static string OptimizerMaxGasliftRate {
            get {
                return ResourceManager.GetString("OptimizerMaxGasliftRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max GOR.
        /// </summary>
        public static string OptimizerMaxGOR {
            get {
                return ResourceManager.GetString("OptimizerMaxGOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max H2S.
        /// </summary>
        public static string OptimizerMaxH2S {
            get {
                return ResourceManager.GetString("OptimizerMaxH2S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Iterations For Production Optimization.
        /// </summary>
        public static string OptimizerMaximumConsIterations {
            get {
                return ResourceManager.GetString("OptimizerMaximumConsIterations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Iterations For Injection Optimization.
        /// </summary>
        public static string OptimizerMaximumPressIterations {
            get {
                return ResourceManager.GetString("OptimizerMaximumPressIterations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Liquid Rate.
        /// </summary>
        public static string OptimizerMaxLiquidRate {
            get {
                return ResourceManager.GetString("OptimizerMaxLiquidRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Oil Rate.
        /// </summary>
        public static string OptimizerMaxOilRate {
            get {
                return ResourceManager.GetString("OptimizerMaxOilRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Horsepower.
        /// </summary>
        public static string OptimizerMaxPower {
            get {
                return ResourceManager.GetString("OptimizerMaxPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Resets.
        /// </summary>
        public static string OptimizerMaxRestarts {
            get {
                return ResourceManager.GetString("OptimizerMaxRestarts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Speed.
        /// </summary>
        public static string OptimizerMaxSpeed {
            get {
                return ResourceManager.GetString("OptimizerMaxSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Speed Per Pump.
        /// </summary>
        public static string OptimizerMaxSpeedPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxSpeedPerWell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Available Gas Rate.
        /// </summary>
        public static string OptimizerMaxTotalGasRate {
            get {
                return ResourceManager.GetString("OptimizerMaxTotalGasRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Velocity.
        /// </summary>
        public static string OptimizerMaxVelocity {
            get {
                return ResourceManager.GetString("OptimizerMaxVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Water Rate.
        /// </summary>
        public static string OptimizerMaxWaterRate {
            get {
                return ResourceManager.GetString("OptimizerMaxWaterRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Wellhead Temperature.
        /// </summary>
        public static string OptimizerMaxWellheadTemp {
            get {
                return ResourceManager.GetString("OptimizerMaxWellheadTemp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Members.
        /// </summary>
        public static string OptimizerMembers {
            get {
                return ResourceManager.GetString("OptimizerMembers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Beam Size.
        /// </summary>
        public static string OptimizerMinBeanPerWell {
            get {
                return ResourceManager.GetString("OptimizerMinBeanPerWell", resourceCulture);
            }
        }
    }
}
