namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {

        /// <summary>
        ///   Looks up a localized string similar to Flowline.
        /// </summary>
        public static string Flowline {
            get {
                return ResourceManager.GetString("Flowline", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline ABR.
        /// </summary>
        public static string Flowline_ABR {
            get {
                return ResourceManager.GetString("Flowline-ABR", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Converting flowline model type from Detailed Pipeline to Simple Pipeline will arbitrarily change flowline geometry.  Flowline geometry will derived from the maximum lift elevation and maximum horizontal extent.  Equipment at the flowline end will be corrected graphically to maintain the end node elevation..
        /// </summary>
        public static string FlowlineDetailedToSimpleWarning {
            get {
                return ResourceManager.GetString("FlowlineDetailedToSimpleWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline Editor.
        /// </summary>
        public static string FlowlineEditor {
            get {
                return ResourceManager.GetString("FlowlineEditor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline is closest to tie-in point {0}.
        /// </summary>
        public static string FlowlineIsClosestTo {
            get {
                return ResourceManager.GetString("FlowlineIsClosestTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowlines.
        /// </summary>
        public static string FlowlineManager {
            get {
                return ResourceManager.GetString("FlowlineManager", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Click to view existing flowlines or create new flowlines..
        /// </summary>
        public static string FlowlineManager_Tooltip {
            get {
                return ResourceManager.GetString("FlowlineManager-Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline path.
        /// </summary>
        public static string FlowlinePathName {
            get {
                return ResourceManager.GetString("FlowlinePathName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Riser catalog.
        /// </summary>
        public static string FlowlineRiserCatalog {
            get {
                return ResourceManager.GetString("FlowlineRiserCatalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show available riser catalog properties.
        /// </summary>
        public static string FlowlineRiserCatalog_Tooltip {
            get {
                return ResourceManager.GetString("FlowlineRiserCatalog-Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline settings.
        /// </summary>
        public static string FlowlineSettings {
            get {
                return ResourceManager.GetString("FlowlineSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline starts at {0}.
        /// </summary>
        public static string FlowlineStartsAt {
            get {
                return ResourceManager.GetString("FlowlineStartsAt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline survey data.
        /// </summary>
        public static string FlowlineSurveyData {
            get {
                return ResourceManager.GetString("FlowlineSurveyData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Land.
        /// </summary>
        public static string FlowlineType_Land {
            get {
                return ResourceManager.GetString("FlowlineType-Land", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subsea.
        /// </summary>
        public static string FlowlineType_Subsea {
            get {
                return ResourceManager.GetString("FlowlineType-Subsea", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowline.
        /// </summary>
        public static string FlowParameter {
            get {
                return ResourceManager.GetString("FlowParameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowpath.
        /// </summary>
        public static string Flowpath {
            get {
                return ResourceManager.GetString("Flowpath", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowpath settings.
        /// </summary>
        public static string Flowpath_Tooltip {
            get {
                return ResourceManager.GetString("Flowpath-Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowpath &apos;{0}&apos; not found - default system flowpath &apos;{1}&apos; selected. Re-save the system to set flowpath selection..
        /// </summary>
        public static string FlowpathNotFound {
            get {
                return ResourceManager.GetString("FlowpathNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowrate.
        /// </summary>
        public static string Flowrate {
            get {
                return ResourceManager.GetString("Flowrate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Q.
        /// </summary>
        public static string Flowrate_Abbreviation {
            get {
                return ResourceManager.GetString("Flowrate-Abbreviation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow rate is beyond the curve max rate.
        /// </summary>
        public static string FlowRateBeyondCurveMaxRate {
            get {
                return ResourceManager.GetString("FlowRateBeyondCurveMaxRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow Rate [{0}].
        /// </summary>
        public static string FlowrateBracket {
            get {
                return ResourceManager.GetString("FlowrateBracket", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowrate condition.
        /// </summary>
        public static string FlowrateCondition {
            get {
                return ResourceManager.GetString("FlowrateCondition", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowing.
        /// </summary>
        public static string FlowRateCondition_Flowing {
            get {
                return ResourceManager.GetString("FlowRateCondition-Flowing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to StockTank.
        /// </summary>
        public static string FlowRateCondition_StockTank {
            get {
                return ResourceManager.GetString("FlowRateCondition-StockTank", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Derivative of outlet pressure wrt flowrate.
        /// </summary>
        public static string FlowrateDerivativeOfOutletPressure {
            get {
                return ResourceManager.GetString("FlowrateDerivativeOfOutletPressure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow Rate is not set..
        /// </summary>
        public static string FlowRateNotSetMsg {
            get {
                return ResourceManager.GetString("FlowRateNotSetMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowrate [points].
        /// </summary>
        public static string FlowratePoints {
            get {
                return ResourceManager.GetString("FlowratePoints", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flowrate ratio to critical flowrate.
        /// </summary>
        public static string FlowRateRatioCritical {
            get {
                return ResourceManager.GetString("FlowRateRatioCritical", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas.
        /// </summary>
        public static string FlowRateShortType_GasFlowRate {
            get {
                return ResourceManager.GetString("FlowRateShortType-GasFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Liquid.
        /// </summary>
        public static string FlowRateShortType_LiquidFlowRate {
            get {
                return ResourceManager.GetString("FlowRateShortType-LiquidFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mass.
        /// </summary>
        public static string FlowRateShortType_MassFlowRate {
            get {
                return ResourceManager.GetString("FlowRateShortType-MassFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rate Type.
        /// </summary>
        public static string FlowRateType {
            get {
                return ResourceManager.GetString("FlowRateType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas.
        /// </summary>
        public static string FlowRateType_GasFlowRate {
            get {
                return ResourceManager.GetString("FlowRateType-GasFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas:.
        /// </summary>
        public static string FlowRateType_GasFlowRate_SN {
            get {
                return ResourceManager.GetString("FlowRateType-GasFlowRate-SN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Liquid.
        /// </summary>
        public static string FlowRateType_LiquidFlowRate {
            get {
                return ResourceManager.GetString("FlowRateType-LiquidFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Liquid:.
        /// </summary>
        public static string FlowRateType_LiquidFlowRate_SN {
            get {
                return ResourceManager.GetString("FlowRateType-LiquidFlowRate-SN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mass.
        /// </summary>
        public static string FlowRateType_MassFlowRate {
            get {
                return ResourceManager.GetString("FlowRateType-MassFlowRate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mass:.
        /// </summary>
        public static string FlowRateType_MassFlowRate_SN {
            get {
                return ResourceManager.GetString("FlowRateType-MassFlowRate-SN", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow Rate Unit.
        /// </summary>
        public static string FlowRateUnit {
            get {
                return ResourceManager.GetString("FlowRateUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Gas Liquid.
        /// </summary>
        public static string FlowRegimeNumber_GL {
            get {
                return ResourceManager.GetString("FlowRegimeNumber_GL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Liquid Water.
        /// </summary>
        public static string FlowRegimeNumber_OW {
            get {
                return ResourceManager.GetString("FlowRegimeNumber_OW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bubble
        ///Bubble:Disperse
        ///Bubble:Disperse:Discrete
        ///Bubble:Disperse:Transition
        ///Slug
        ///Slug:Churn
        ///Slug:Plug
        ///Slug:Pseudo-Slug
        ///Slug:Transition
        ///Annular
        ///Annular:Dispersion
        ///Annular:Stratified
        ///Annular:Wavy
        ///Stratified
        ///Stratified:Wavy
        ///Vapor Liquid
        ///Vapor Liquid:Stratified
        ///Vapor Liquid:Stratified:Segregated
        ///Vapor Liquid:Stratified:Wavy
        ///Vapor Liquid:Dispersed
        ///.
        /// </summary>
        public static string FlowRegimes_GL {
            get {
                return ResourceManager.GetString("FlowRegimes_GL", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undefined
        ///Bubbly
        ///Dispersed
        ///Intermittent
        ///Segregated
        ///Annular
        ///Slug
        ///Transition
        ///Stratified Wavy
        ///Vapor Liquid
        ///Stratified Segregated
        ///Stratified Wavy Stratified
        ///Open Channel Flow
        ///Mist Flow
        ///Misty 
        ///Dispersed .
        /// </summary>
        public static string FlowRegimes_OW {
            get {
                return ResourceManager.GetString("FlowRegimes_OW", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        public static string FlowRegimeUndefined {
            get {
                return ResourceManager.GetString("FlowRegimeUndefined", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flow Type.
        /// </summary>
        public static string FlowType {
            get {
                return ResourceManager.GetString("FlowType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Annulus.
        /// </summary>
        public static string FlowType_Annulus {
            get {
                return ResourceManager.GetString("FlowType-Annulus", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pipe.
        /// </summary>
        public static string FlowType_Pipe {
            get {
                return ResourceManager.GetString("FlowType-Pipe", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid.
        /// </summary>
        public static string Fluid {
            get {
                return ResourceManager.GetString("Fluid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid catalog.
        /// </summary>
        public static string FluidCatalog {
            get {
                return ResourceManager.GetString("FluidCatalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show fluid catalog properties.
        /// </summary>
        public static string FluidCatalog_Tooltip {
            get {
                return ResourceManager.GetString("FluidCatalog-Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid components.
        /// </summary>
        public static string FluidComponents {
            get {
                return ResourceManager.GetString("FluidComponents", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid design.
        /// </summary>
        public static string FluidDesign {
            get {
                return ResourceManager.GetString("FluidDesign", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid editor.
        /// </summary>
        public static string FluidEditor {
            get {
                return ResourceManager.GetString("FluidEditor", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid entry type.
        /// </summary>
        public static string FluidEntryType {
            get {
                return ResourceManager.GetString("FluidEntryType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Distributed.
        /// </summary>
        public static string FluidEntryType_Distributed {
            get {
                return ResourceManager.GetString("FluidEntryType-Distributed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Single Point.
        /// </summary>
        public static string FluidEntryType_SinglePoint {
            get {
                return ResourceManager.GetString("FluidEntryType-SinglePoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The fluid file &apos;{0}&apos; could not be written. The file may be a read only file or the directory may not exist - {1}..
        /// </summary>
        public static string FluidFileWriteError {
            get {
                return ResourceManager.GetString("FluidFileWriteError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do not import PVT fluid.
        /// </summary>
        public static string FluidImportCreateNewFluid {
            get {
                return ResourceManager.GetString("FluidImportCreateNewFluid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do not import PVT fluid.
        /// </summary>
        public static string FluidImportDontImportFluid {
            get {
                return ResourceManager.GetString("FluidImportDontImportFluid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import PVT fluid [overwrite existing {0} fluid].
        /// </summary>
        public static string FluidImportOverwritePVTFluid {
            get {
                return ResourceManager.GetString("FluidImportOverwritePVTFluid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Import PVT fluid [use existing {0} fluid].
        /// </summary>
        public static string FluidImportUseExistingFluid {
            get {
                return ResourceManager.GetString("FluidImportUseExistingFluid", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Multi-fractured.
        /// </summary>
        public static string FluidLinkType_MultiFractured {
            get {
                return ResourceManager.GetString("FluidLinkType_MultiFractured", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open hole.
        /// </summary>
        public static string FluidLinkType_OpenHole {
            get {
                return ResourceManager.GetString("FluidLinkType_OpenHole", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Perforation.
        /// </summary>
        public static string FluidLinkType_Perforation {
            get {
                return ResourceManager.GetString("FluidLinkType_Perforation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluids.
        /// </summary>
        public static string FluidManager {
            get {
                return ResourceManager.GetString("FluidManager", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid Mappings.
        /// </summary>
        public static string FluidMappingManager {
            get {
                return ResourceManager.GetString("FluidMappingManager", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Click to view existing fluid mappings..
        /// </summary>
        public static string FluidMappingManager_Tooltip {
            get {
                return ResourceManager.GetString("FluidMappingManager-Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mean density.
        /// </summary>
        public static string FluidMeanDensity {
            get {
                return ResourceManager.GetString("FluidMeanDensity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mean velocity.
        /// </summary>
        public static string FluidMeanVelocity {
            get {
                return ResourceManager.GetString("FluidMeanVelocity", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid mode.
        /// </summary>
        public static string FluidMode {
            get {
                return ResourceManager.GetString("FluidMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Specify method of determining the production fluid phases..
        /// </summary>
        public static string FluidMode_Tooltip {
            get {
                return ResourceManager.GetString("FluidMode-Tooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid model.
        /// </summary>
        public static string FluidModel {
            get {
                return ResourceManager.GetString("FluidModel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid model [...].
        /// </summary>
        public static string FluidModelWithEllipses {
            get {
                return ResourceManager.GetString("FluidModelWithEllipses", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid name.
        /// </summary>
        public static string FluidName {
            get {
                return ResourceManager.GetString("FluidName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No global fluids defined..
        /// </summary>
        public static string FluidNoGlobalFluids {
            get {
                return ResourceManager.GetString("FluidNoGlobalFluids", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid not defined.
        /// </summary>
        public static string FluidNotDefined {
            get {
                return ResourceManager.GetString("FluidNotDefined", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid override method.
        /// </summary>
        public static string FluidOverrideMethod {
            get {
                return ResourceManager.GetString("FluidOverrideMethod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Coning data.
        /// </summary>
        public static string FluidOverrideMethod_ConingData {
            get {
                return ResourceManager.GetString("FluidOverrideMethod-ConingData", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string FluidOverrideMethod_None {
            get {
                return ResourceManager.GetString("FluidOverrideMethod-None", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Phase ratio.
        /// </summary>
        public static string FluidOverrideMethod_PhaseRatio {
            get {
                return ResourceManager.GetString("FluidOverrideMethod-PhaseRatio", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DBR 2-phase.
        /// </summary>
        public static string FluidPackageType_DBR_2PHASE {
            get {
                return ResourceManager.GetString("FluidPackageType-DBR_2PHASE", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to E300.
        /// </summary>
        public static string FluidPackageType_E300 {
            get {
                return ResourceManager.GetString("FluidPackageType-E300", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to MULTIFLASH.
        /// </summary>
        public static string FluidPackageType_MULTIFLASH {
            get {
                return ResourceManager.GetString("FluidPackageType-MULTIFLASH", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to REFPROP.
        /// </summary>
        public static string FluidPackageType_REFPROP {
            get {
                return ResourceManager.GetString("FluidPackageType-REFPROP", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SYMMETRY.
        /// </summary>
        public static string FluidPackageType_SYMMETRY {
            get {
                return ResourceManager.GetString("FluidPackageType-SYMMETRY", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid property.
        /// </summary>
        public static string FluidParameter {
            get {
                return ResourceManager.GetString("FluidParameter", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid phases.
        /// </summary>
        public static string FluidPhases {
            get {
                return ResourceManager.GetString("FluidPhases", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid properties.
        /// </summary>
        public static string FluidProperties {
            get {
                return ResourceManager.GetString("FluidProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fluid property models.
        /// </summary>
        public static string FluidPropertyModels {
            get {
                return ResourceManager.GetString("FluidPropertyModels", resourceCulture);
            }
        }
    }
}
