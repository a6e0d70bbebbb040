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
                return ResourceManager.GetString("Operations", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accelerated Branch Constraint Optimization.
        /// </summary>
        public static string OptimizerAccBranchCons {
            get {
                return ResourceManager.GetString("OptimizerAccBranchCons", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alhanati.
        /// </summary>
        public static string OptimizerAlhanati {
            get {
                return ResourceManager.GetString("OptimizerAlhanati", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Boundary Conditions.
        /// </summary>
        public static string OptimizerBoundaryConditions {
            get {
                return ResourceManager.GetString("OptimizerBoundaryConditions", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Categories.
        /// </summary>
        public static string OptimizerCategories {
            get {
                return ResourceManager.GetString("OptimizerCategories", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Moving control point may have invalidated selected optimization chart..
        /// </summary>
        public static string OptimizerChartInvalidMessage {
            get {
                return ResourceManager.GetString("OptimizerChartInvalidMessage", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Beam Size.
        /// </summary>
        public static string OptimizerChokeBeanSize {
            get {
                return ResourceManager.GetString("OptimizerChokeBeanSize", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Level.
        /// </summary>
        public static string OptimizerControlLevel {
            get {
                return ResourceManager.GetString("OptimizerControlLevel", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Per Curve.
        /// </summary>
        public static string OptimizerControlPerCurve {
            get {
                return ResourceManager.GetString("OptimizerControlPerCurve", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Variables.
        /// </summary>
        public static string OptimizerControlVariables {
            get {
                return ResourceManager.GetString("OptimizerControlVariables", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convergence Tolerance.
        /// </summary>
        public static string OptimizerConvergenceTolerance {
            get {
                return ResourceManager.GetString("OptimizerConvergenceTolerance", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Convergence Tolerance (%).
        /// </summary>
        public static string OptimizerConvergTolerance {
            get {
                return ResourceManager.GetString("OptimizerConvergTolerance", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curve Param.
        /// </summary>
        public static string OptimizerCurveParamLabel {
            get {
                return ResourceManager.GetString("OptimizerCurveParamLabel", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Damping Factor.
        /// </summary>
        public static string OptimizerDampingFactor {
            get {
                return ResourceManager.GetString("OptimizerDampingFactor", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Damping Threshold.
        /// </summary>
        public static string OptimizerDampingThreshold {
            get {
                return ResourceManager.GetString("OptimizerDampingThreshold", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display Initial Results.
        /// </summary>
        public static string OptimizerDisplayInitialResults {
            get {
                return ResourceManager.GetString("OptimizerDisplayInitialResults", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dual String.
        /// </summary>
        public static string OptimizerDualstring {
            get {
                return ResourceManager.GetString("OptimizerDualstring", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enabled.
        /// </summary>
        public static string OptimizerEnabled {
            get {
                return ResourceManager.GetString("OptimizerEnabled", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ESP Frequency (Hz).
        /// </summary>
        public static string OptimizerEspFrequency {
            get {
                return ResourceManager.GetString("OptimizerEspFrequency", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Frequency (Hz).
        /// </summary>
        public static string OptimizerFixedFrequency {
            get {
                return ResourceManager.GetString("OptimizerFixedFrequency", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Gaslift Rate (MMscf/d).
        /// </summary>
        public static string OptimizerFixedGasliftRate {
            get {
                return ResourceManager.GetString("OptimizerFixedGasliftRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced Fixed Frequency.
        /// </summary>
        public static string OptimizerForcedFixedFrequency {
            get {
                return ResourceManager.GetString("OptimizerForcedFixedFrequency", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Forced Fixed Gaslift Rate.
        /// </summary>
        public static string OptimizerForcedFixedGasliftRate {
            get {
                return ResourceManager.GetString("OptimizerForcedFixedGasliftRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Force Injection To Valve.
        /// </summary>
        public static string OptimizerForceInjToValve {
            get {
                return ResourceManager.GetString("OptimizerForceInjToValve", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Force Stable Flow.
        /// </summary>
        public static string OptimizerForceStableFlow {
            get {
                return ResourceManager.GetString("OptimizerForceStableFlow", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full Traverse Search.
        /// </summary>
        public static string OptimizerFullTraverse {
            get {
                return ResourceManager.GetString("OptimizerFullTraverse", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas Lift Rate (MMscf/d).
        /// </summary>
        public static string OptimizerGasLiftRate {
            get {
                return ResourceManager.GetString("OptimizerGasLiftRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gasrate Marginal Profit.
        /// </summary>
        public static string OptimizerGasrateMarginal {
            get {
                return ResourceManager.GetString("OptimizerGasrateMarginal", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Productivity Curves.
        /// </summary>
        public static string OptimizerGenCurves {
            get {
                return ResourceManager.GetString("OptimizerGenCurves", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Productivity Curves.
        /// </summary>
        public static string OptimizerGenerateCurvesLabel {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesLabel", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Always.
        /// </summary>
        public static string OptimizerGenerateCurvesTypes_Always {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesTypes_Always", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to As Needed.
        /// </summary>
        public static string OptimizerGenerateCurvesTypes_AsNeeded {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesTypes_AsNeeded", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Wells.
        /// </summary>
        public static string OptimizerGenerateCurvesTypes_SelectedWells {
            get {
                return ResourceManager.GetString("OptimizerGenerateCurvesTypes_SelectedWells", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total CO2.
        /// </summary>
        public static string OptimizerGlobalMaxCO2 {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxCO2", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total H2S.
        /// </summary>
        public static string OptimizerGlobalMaxH2S {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxH2S", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Liq. Rate.
        /// </summary>
        public static string OptimizerGlobalMaxLiquidRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxLiquidRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Oil Rate.
        /// </summary>
        public static string OptimizerGlobalMaxOilRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxOilRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Prod. Gas Rate.
        /// </summary>
        public static string OptimizerGlobalMaxProdGasRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxProdGasRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Gas Rate.
        /// </summary>
        public static string OptimizerGlobalMaxTotalGasRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxTotalGasRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total GOR.
        /// </summary>
        public static string OptimizerGlobalMaxTotalGOR {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxTotalGOR", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Water Rate.
        /// </summary>
        public static string OptimizerGlobalMaxWaterRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMaxWaterRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Total Gas Rate.
        /// </summary>
        public static string OptimizerGlobalMinTotalGasRate {
            get {
                return ResourceManager.GetString("OptimizerGlobalMinTotalGasRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore Global Constraints.
        /// </summary>
        public static string OptimizerIgnoreGlobal {
            get {
                return ResourceManager.GetString("OptimizerIgnoreGlobal", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore Local Constraints.
        /// </summary>
        public static string OptimizerIgnoreLocal {
            get {
                return ResourceManager.GetString("OptimizerIgnoreLocal", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Conditions.
        /// </summary>
        public static string OptimizerInitialConditions {
            get {
                return ResourceManager.GetString("OptimizerInitialConditions", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Dual Conditions.
        /// </summary>
        public static string OptimizerInitialDual {
            get {
                return ResourceManager.GetString("OptimizerInitialDual", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Dual Conditions.
        /// </summary>
        public static string OptimizerInitialDualString {
            get {
                return ResourceManager.GetString("OptimizerInitialDualString", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It applies to both the production and the inlet. The Dual String results will be generated from their intersection..
        /// </summary>
        public static string OptimizerInitialDualStringTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialDualStringTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In some cases, Prosper can have problems initializing well information before trying to optimize. When this happens you can explicitly select one of the completions to be treated as Dual.The wells with this setting will be optimized as dual string; wells labeled as dual but lacking it will not be optimized..
        /// </summary>
        public static string OptimizerInitialDualTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialDualTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization Initialization.
        /// </summary>
        public static string OptimizerInitializationLabel {
            get {
                return ResourceManager.GetString("OptimizerInitializationLabel", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Completion name.
        /// </summary>
        public static string OptimizerInitialName {
            get {
                return ResourceManager.GetString("OptimizerInitialName", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In some cases, Prosper can have problems initializing well information before trying to optimize. When this happens you can explicitly select one of the completions to initialize.
        ///
        ///this setting applies to both the production and the inlet..
        /// </summary>
        public static string OptimizerInitialNameTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialNameTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial Completion type.
        /// </summary>
        public static string OptimizerInitialType {
            get {
                return ResourceManager.GetString("OptimizerInitialType", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In some cases, Prosper can have problems initializing well information before trying to optimize.  When this happens you can explicitly select which type of completion is to be used.
        ///This setting applies to both the production and the inlet;.
        /// </summary>
        public static string OptimizerInitialTypeTooltip {
            get {
                return ResourceManager.GetString("OptimizerInitialTypeTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initial WHP.
        /// </summary>
        public static string OptimizerInitWellPressure {
            get {
                return ResourceManager.GetString("OptimizerInitWellPressure", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fixed Injection Gasrate.
        /// </summary>
        public static string OptimizerInjectionGasrateTypes_FixedInjectionGasrate {
            get {
                return ResourceManager.GetString("OptimizerInjectionGasrateTypes_FixedInjectionGasrate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Injection Gasrate.
        /// </summary>
        public static string OptimizerInjectionGasrateTypes_MaximumInjectionGasrate {
            get {
                return ResourceManager.GetString("OptimizerInjectionGasrateTypes_MaximumInjectionGasrate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Only Use Optimized Wells.
        /// </summary>
        public static string OptimizerLinkToOptimizerTolerance {
            get {
                return ResourceManager.GetString("OptimizerLinkToOptimizerTolerance", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Drawdown (%).
        /// </summary>
        public static string OptimizerMaDrawDown {
            get {
                return ResourceManager.GetString("OptimizerMaDrawDown", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Beam Size.
        /// </summary>
        public static string OptimizerMaxBeanPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxBeanPerWell", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Beam Size(mm^2).
        /// </summary>
        public static string OptimizerMaxBeanSize {
            get {
                return ResourceManager.GetString("OptimizerMaxBeanSize", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Choke Pressure Used for Injection.
        /// </summary>
        public static string OptimizerMaxChpForInjection {
            get {
                return ResourceManager.GetString("OptimizerMaxChpForInjection", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max CO2.
        /// </summary>
        public static string OptimizerMaxCO2 {
            get {
                return ResourceManager.GetString("OptimizerMaxCO2", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max EVR.
        /// </summary>
        public static string OptimizerMaxEVR {
            get {
                return ResourceManager.GetString("OptimizerMaxEVR", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Frequency(Hz).
        /// </summary>
        public static string OptimizerMaxFreqPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxFreqPerWell", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Frequency (Hz).
        /// </summary>
        public static string OptimizerMaxFrequency {
            get {
                return ResourceManager.GetString("OptimizerMaxFrequency", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Gaslift Rate(MMscf/d).
        /// </summary>
        public static string OptimizerMaxGasliftPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxGasliftPerWell", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Gaslift Rate (MMscf).
        /// </summary>
        public static string OptimizerMaxGasliftRate {
            get {
                return ResourceManager.GetString("OptimizerMaxGasliftRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max GOR.
        /// </summary>
        public static string OptimizerMaxGOR {
            get {
                return ResourceManager.GetString("OptimizerMaxGOR", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max H2S.
        /// </summary>
        public static string OptimizerMaxH2S {
            get {
                return ResourceManager.GetString("OptimizerMaxH2S", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Iterations For Production Optimization.
        /// </summary>
        public static string OptimizerMaximumConsIterations {
            get {
                return ResourceManager.GetString("OptimizerMaximumConsIterations", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Iterations For Injection Optimization.
        /// </summary>
        public static string OptimizerMaximumPressIterations {
            get {
                return ResourceManager.GetString("OptimizerMaximumPressIterations", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Liquid Rate.
        /// </summary>
        public static string OptimizerMaxLiquidRate {
            get {
                return ResourceManager.GetString("OptimizerMaxLiquidRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Oil Rate.
        /// </summary>
        public static string OptimizerMaxOilRate {
            get {
                return ResourceManager.GetString("OptimizerMaxOilRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Horsepower.
        /// </summary>
        public static string OptimizerMaxPower {
            get {
                return ResourceManager.GetString("OptimizerMaxPower", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Resets.
        /// </summary>
        public static string OptimizerMaxRestarts {
            get {
                return ResourceManager.GetString("OptimizerMaxRestarts", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Speed.
        /// </summary>
        public static string OptimizerMaxSpeed {
            get {
                return ResourceManager.GetString("OptimizerMaxSpeed", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Speed Per Pump.
        /// </summary>
        public static string OptimizerMaxSpeedPerWell {
            get {
                return ResourceManager.GetString("OptimizerMaxSpeedPerWell", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Total Available Gas Rate.
        /// </summary>
        public static string OptimizerMaxTotalGasRate {
            get {
                return ResourceManager.GetString("OptimizerMaxTotalGasRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Velocity.
        /// </summary>
        public static string OptimizerMaxVelocity {
            get {
                return ResourceManager.GetString("OptimizerMaxVelocity", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Water Rate.
        /// </summary>
        public static string OptimizerMaxWaterRate {
            get {
                return ResourceManager.GetString("OptimizerMaxWaterRate", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max Wellhead Temperature.
        /// </summary>
        public static string OptimizerMaxWellheadTemp {
            get {
                return ResourceManager.GetString("OptimizerMaxWellheadTemp", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Members.
        /// </summary>
        public static string OptimizerMembers {
            get {
                return ResourceManager.GetString("OptimizerMembers", t2u3g5nvnox_t0j);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min Beam Size.
        /// </summary>
        public static string OptimizerMinBeanPerWell {
            get {
                return ResourceManager.GetString("OptimizerMinBeanPerWell", t2u3g5nvnox_t0j);
            }
        }
    }
}
