namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string FluidRatios {
            get {
                return ResourceManager.GetString("FluidRatios", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Fluids {
            get {
                return ResourceManager.GetString("Fluids", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidTemplateCatalog {
            get {
                return ResourceManager.GetString("FluidTemplateCatalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidTemplateCatalog_Tooltip {
            get {
                return ResourceManager.GetString("FluidTemplateCatalog_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidThermalConductivity_Validation {
            get {
                return ResourceManager.GetString("FluidThermalConductivity_Validation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidThermalConductivityLabel {
            get {
                return ResourceManager.GetString("FluidThermalConductivityLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidType {
            get {
                return ResourceManager.GetString("FluidType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidType_gas {
            get {
                return ResourceManager.GetString("FluidType_gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidType_liquid {
            get {
                return ResourceManager.GetString("FluidType_liquid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidType_water {
            get {
                return ResourceManager.GetString("FluidType_water", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FluidViscosity {
            get {
                return ResourceManager.GetString("FluidViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Folder_Tooltip {
            get {
                return ResourceManager.GetString("Folder_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Font {
            get {
                return ResourceManager.GetString("Font", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Font_Color {
            get {
                return ResourceManager.GetString("Font_Color", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Font_Size {
            get {
                return ResourceManager.GetString("Font_Size", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Font_Style {
            get {
                return ResourceManager.GetString("Font_Style", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FontColor {
            get {
                return ResourceManager.GetString("FontColor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FontName {
            get {
                return ResourceManager.GetString("FontName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FormationDiameterAvg {
            get {
                return ResourceManager.GetString("FormationDiameterAvg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FormationDiameterAvgTooltip {
            get {
                return ResourceManager.GetString("FormationDiameterAvgTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FormationPenetrationAvg {
            get {
                return ResourceManager.GetString("FormationPenetrationAvg", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FormationPenetrationAvgTooltip {
            get {
                return ResourceManager.GetString("FormationPenetrationAvgTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FracPackSKin {
            get {
                return ResourceManager.GetString("FracPackSKin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FracPackSKinTooltip {
            get {
                return ResourceManager.GetString("FracPackSKinTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Fracture {
            get {
                return ResourceManager.GetString("Fracture", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FractureFaceDamageDepth {
            get {
                return ResourceManager.GetString("FractureFaceDamageDepth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FractureFaceDamagePermeability {
            get {
                return ResourceManager.GetString("FractureFaceDamagePermeability", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FractureFaceSkin {
            get {
                return ResourceManager.GetString("FractureFaceSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FractureHalfLength {
            get {
                return ResourceManager.GetString("FractureHalfLength", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FracturePermeability {
            get {
                return ResourceManager.GetString("FracturePermeability", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FractureTabLabel {
            get {
                return ResourceManager.GetString("FractureTabLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FractureWidth {
            get {
                return ResourceManager.GetString("FractureWidth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FrictionFactor {
            get {
                return ResourceManager.GetString("FrictionFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FrictionPressureDifference {
            get {
                return ResourceManager.GetString("FrictionPressureDifference", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FromMD {
            get {
                return ResourceManager.GetString("FromMD", t2u3g5nvnox_t0j);
            }
        }
        
        public static string FVF {
            get {
                return ResourceManager.GetString("FVF", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Gas {
            get {
                return ResourceManager.GetString("Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string gas_lift_design {
            get {
                return ResourceManager.GetString("gas_lift_design", t2u3g5nvnox_t0j);
            }
        }
        
        public static string gas_lift_diagnostics {
            get {
                return ResourceManager.GetString("gas_lift_diagnostics", t2u3g5nvnox_t0j);
            }
        }
        
        public static string gas_lift_dip {
            get {
                return ResourceManager.GetString("gas_lift_dip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string gas_lift_response {
            get {
                return ResourceManager.GetString("gas_lift_response", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Gas_Oil_Ratio_GOR_ValidationName {
            get {
                return ResourceManager.GetString("Gas_Oil_Ratio_GOR_ValidationName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Gas_Water_Ratio_GWR_ValidationName {
            get {
                return ResourceManager.GetString("Gas_Water_Ratio_GWR_ValidationName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasExpansionFactor {
            get {
                return ResourceManager.GetString("GasExpansionFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasExpansionFactorCritical {
            get {
                return ResourceManager.GetString("GasExpansionFactorCritical", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasFlowrate {
            get {
                return ResourceManager.GetString("GasFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasHoldup {
            get {
                return ResourceManager.GetString("GasHoldup", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasInjectionRate_ValidationName {
            get {
                return ResourceManager.GetString("GasInjectionRate_ValidationName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Gaslift_Label {
            get {
                return ResourceManager.GetString("Gaslift_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDeepestInjectionPointTask_Label {
            get {
                return ResourceManager.GetString("GasliftDeepestInjectionPointTask_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDeepestInjectionPointTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftDeepestInjectionPointTask_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDesignControl_Label {
            get {
                return ResourceManager.GetString("GasliftDesignControl_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDesignTask_Label {
            get {
                return ResourceManager.GetString("GasliftDesignTask_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDesignTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftDesignTask_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDiagnosticsTask_Label {
            get {
                return ResourceManager.GetString("GasliftDiagnosticsTask_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDiagnosticsTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftDiagnosticsTask_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftDipControl_Label {
            get {
                return ResourceManager.GetString("GasliftDipControl_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftFluidSourceName {
            get {
                return ResourceManager.GetString("GasliftFluidSourceName", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjection {
            get {
                return ResourceManager.GetString("GasLiftInjection", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjection_AssociatedFluidTooltip {
            get {
                return ResourceManager.GetString("GasLiftInjection_AssociatedFluidTooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjection_EnterGasSpecificGravity {
            get {
                return ResourceManager.GetString("GasLiftInjection_EnterGasSpecificGravity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjection_GasProperties {
            get {
                return ResourceManager.GetString("GasLiftInjection_GasProperties", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjection_OptionalData {
            get {
                return ResourceManager.GetString("GasLiftInjection_OptionalData", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjection_Tooltip {
            get {
                return ResourceManager.GetString("GasLiftInjection_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInjectionGasProperties {
            get {
                return ResourceManager.GetString("GasLiftInjectionGasProperties", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInputOption_AssociateExistingFluid {
            get {
                return ResourceManager.GetString("GasLiftInputOption_AssociateExistingFluid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftInputOption_UseGasSpecificGravity {
            get {
                return ResourceManager.GetString("GasLiftInputOption_UseGasSpecificGravity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftLabel {
            get {
                return ResourceManager.GetString("GasLiftLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftPerformance_Label {
            get {
                return ResourceManager.GetString("GasliftPerformance_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftResponseControl_Label {
            get {
                return ResourceManager.GetString("GasliftResponseControl_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftResponseTask_Label {
            get {
                return ResourceManager.GetString("GasliftResponseTask_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftResponseTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftResponseTask_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftSystem_Label {
            get {
                return ResourceManager.GetString("GasliftSystem_Label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasliftTasks_Tooltip {
            get {
                return ResourceManager.GetString("GasliftTasks_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftType_GLR {
            get {
                return ResourceManager.GetString("GasLiftType_GLR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftType_GLRIncrease {
            get {
                return ResourceManager.GetString("GasLiftType_GLRIncrease", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftType_InjectionGasRate {
            get {
                return ResourceManager.GetString("GasLiftType_InjectionGasRate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValueCatalog {
            get {
                return ResourceManager.GetString("GasLiftValueCatalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValueCatalog_Tooltip {
            get {
                return ResourceManager.GetString("GasLiftValueCatalog_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValve {
            get {
                return ResourceManager.GetString("GasLiftValve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveCatalog {
            get {
                return ResourceManager.GetString("GasLiftValveCatalog", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveHydraulics_label {
            get {
                return ResourceManager.GetString("GasLiftValveHydraulics_label", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveType_Dummy {
            get {
                return ResourceManager.GetString("GasLiftValveType_Dummy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveType_IPO {
            get {
                return ResourceManager.GetString("GasLiftValveType_IPO", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveType_Orifice {
            get {
                return ResourceManager.GetString("GasLiftValveType_Orifice", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveType_PPON {
            get {
                return ResourceManager.GetString("GasLiftValveType_PPON", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasLiftValveType_PPOS {
            get {
                return ResourceManager.GetString("GasLiftValveType_PPOS", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasOilEfficiency {
            get {
                return ResourceManager.GetString("GasOilEfficiency", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasOilRatio_Abbreviation {
            get {
                return ResourceManager.GetString("GasOilRatio_Abbreviation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasOilRatioTypes_GLR {
            get {
                return ResourceManager.GetString("GasOilRatioTypes_GLR", t2u3g5nvnox_t0j);
            }
        }
        
        public static string GasOilRatioTypes_GOR {
            get {
                return ResourceManager.GetString("GasOilRatioTypes_GOR", t2u3g5nvnox_t0j);
            }
        }
    }
}
