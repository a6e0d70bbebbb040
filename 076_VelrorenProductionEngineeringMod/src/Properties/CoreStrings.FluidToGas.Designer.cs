namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string FluidRatios {
            get {
                return ResourceManager.GetString("FluidRatios", resourceCulture);
            }
        }
        
        public static string Fluids {
            get {
                return ResourceManager.GetString("Fluids", resourceCulture);
            }
        }
        
        public static string FluidTemplateCatalog {
            get {
                return ResourceManager.GetString("FluidTemplateCatalog", resourceCulture);
            }
        }
        
        public static string FluidTemplateCatalog_Tooltip {
            get {
                return ResourceManager.GetString("FluidTemplateCatalog_Tooltip", resourceCulture);
            }
        }
        
        public static string FluidThermalConductivity_Validation {
            get {
                return ResourceManager.GetString("FluidThermalConductivity_Validation", resourceCulture);
            }
        }
        
        public static string FluidThermalConductivityLabel {
            get {
                return ResourceManager.GetString("FluidThermalConductivityLabel", resourceCulture);
            }
        }
        
        public static string FluidType {
            get {
                return ResourceManager.GetString("FluidType", resourceCulture);
            }
        }
        
        public static string FluidType_gas {
            get {
                return ResourceManager.GetString("FluidType_gas", resourceCulture);
            }
        }
        
        public static string FluidType_liquid {
            get {
                return ResourceManager.GetString("FluidType_liquid", resourceCulture);
            }
        }
        
        public static string FluidType_water {
            get {
                return ResourceManager.GetString("FluidType_water", resourceCulture);
            }
        }
        
        public static string FluidViscosity {
            get {
                return ResourceManager.GetString("FluidViscosity", resourceCulture);
            }
        }
        
        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }
        
        public static string Folder_Tooltip {
            get {
                return ResourceManager.GetString("Folder_Tooltip", resourceCulture);
            }
        }
        
        public static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        public static string Font_Color {
            get {
                return ResourceManager.GetString("Font_Color", resourceCulture);
            }
        }
        
        public static string Font_Size {
            get {
                return ResourceManager.GetString("Font_Size", resourceCulture);
            }
        }
        
        public static string Font_Style {
            get {
                return ResourceManager.GetString("Font_Style", resourceCulture);
            }
        }
        
        public static string FontColor {
            get {
                return ResourceManager.GetString("FontColor", resourceCulture);
            }
        }
        
        public static string FontName {
            get {
                return ResourceManager.GetString("FontName", resourceCulture);
            }
        }
        
        public static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        public static string FormationDiameterAvg {
            get {
                return ResourceManager.GetString("FormationDiameterAvg", resourceCulture);
            }
        }
        
        public static string FormationDiameterAvgTooltip {
            get {
                return ResourceManager.GetString("FormationDiameterAvgTooltip", resourceCulture);
            }
        }
        
        public static string FormationPenetrationAvg {
            get {
                return ResourceManager.GetString("FormationPenetrationAvg", resourceCulture);
            }
        }
        
        public static string FormationPenetrationAvgTooltip {
            get {
                return ResourceManager.GetString("FormationPenetrationAvgTooltip", resourceCulture);
            }
        }
        
        public static string FracPackSKin {
            get {
                return ResourceManager.GetString("FracPackSKin", resourceCulture);
            }
        }
        
        public static string FracPackSKinTooltip {
            get {
                return ResourceManager.GetString("FracPackSKinTooltip", resourceCulture);
            }
        }
        
        public static string Fracture {
            get {
                return ResourceManager.GetString("Fracture", resourceCulture);
            }
        }
        
        public static string FractureFaceDamageDepth {
            get {
                return ResourceManager.GetString("FractureFaceDamageDepth", resourceCulture);
            }
        }
        
        public static string FractureFaceDamagePermeability {
            get {
                return ResourceManager.GetString("FractureFaceDamagePermeability", resourceCulture);
            }
        }
        
        public static string FractureFaceSkin {
            get {
                return ResourceManager.GetString("FractureFaceSkin", resourceCulture);
            }
        }
        
        public static string FractureHalfLength {
            get {
                return ResourceManager.GetString("FractureHalfLength", resourceCulture);
            }
        }
        
        public static string FracturePermeability {
            get {
                return ResourceManager.GetString("FracturePermeability", resourceCulture);
            }
        }
        
        public static string FractureTabLabel {
            get {
                return ResourceManager.GetString("FractureTabLabel", resourceCulture);
            }
        }
        
        public static string FractureWidth {
            get {
                return ResourceManager.GetString("FractureWidth", resourceCulture);
            }
        }
        
        public static string FrictionFactor {
            get {
                return ResourceManager.GetString("FrictionFactor", resourceCulture);
            }
        }
        
        public static string FrictionPressureDifference {
            get {
                return ResourceManager.GetString("FrictionPressureDifference", resourceCulture);
            }
        }
        
        public static string FromMD {
            get {
                return ResourceManager.GetString("FromMD", resourceCulture);
            }
        }
        
        public static string FVF {
            get {
                return ResourceManager.GetString("FVF", resourceCulture);
            }
        }
        
        public static string Gas {
            get {
                return ResourceManager.GetString("Gas", resourceCulture);
            }
        }
        
        public static string gas_lift_design {
            get {
                return ResourceManager.GetString("gas_lift_design", resourceCulture);
            }
        }
        
        public static string gas_lift_diagnostics {
            get {
                return ResourceManager.GetString("gas_lift_diagnostics", resourceCulture);
            }
        }
        
        public static string gas_lift_dip {
            get {
                return ResourceManager.GetString("gas_lift_dip", resourceCulture);
            }
        }
        
        public static string gas_lift_response {
            get {
                return ResourceManager.GetString("gas_lift_response", resourceCulture);
            }
        }
        
        public static string Gas_Oil_Ratio_GOR_ValidationName {
            get {
                return ResourceManager.GetString("Gas_Oil_Ratio_GOR_ValidationName", resourceCulture);
            }
        }
        
        public static string Gas_Water_Ratio_GWR_ValidationName {
            get {
                return ResourceManager.GetString("Gas_Water_Ratio_GWR_ValidationName", resourceCulture);
            }
        }
        
        public static string GasExpansionFactor {
            get {
                return ResourceManager.GetString("GasExpansionFactor", resourceCulture);
            }
        }
        
        public static string GasExpansionFactorCritical {
            get {
                return ResourceManager.GetString("GasExpansionFactorCritical", resourceCulture);
            }
        }
        
        public static string GasFlowrate {
            get {
                return ResourceManager.GetString("GasFlowrate", resourceCulture);
            }
        }
        
        public static string GasHoldup {
            get {
                return ResourceManager.GetString("GasHoldup", resourceCulture);
            }
        }
        
        public static string GasInjectionRate_ValidationName {
            get {
                return ResourceManager.GetString("GasInjectionRate_ValidationName", resourceCulture);
            }
        }
        
        public static string Gaslift_Label {
            get {
                return ResourceManager.GetString("Gaslift_Label", resourceCulture);
            }
        }
        
        public static string GasliftDeepestInjectionPointTask_Label {
            get {
                return ResourceManager.GetString("GasliftDeepestInjectionPointTask_Label", resourceCulture);
            }
        }
        
        public static string GasliftDeepestInjectionPointTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftDeepestInjectionPointTask_Tooltip", resourceCulture);
            }
        }
        
        public static string GasliftDesignControl_Label {
            get {
                return ResourceManager.GetString("GasliftDesignControl_Label", resourceCulture);
            }
        }
        
        public static string GasliftDesignTask_Label {
            get {
                return ResourceManager.GetString("GasliftDesignTask_Label", resourceCulture);
            }
        }
        
        public static string GasliftDesignTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftDesignTask_Tooltip", resourceCulture);
            }
        }
        
        public static string GasliftDiagnosticsTask_Label {
            get {
                return ResourceManager.GetString("GasliftDiagnosticsTask_Label", resourceCulture);
            }
        }
        
        public static string GasliftDiagnosticsTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftDiagnosticsTask_Tooltip", resourceCulture);
            }
        }
        
        public static string GasliftDipControl_Label {
            get {
                return ResourceManager.GetString("GasliftDipControl_Label", resourceCulture);
            }
        }
        
        public static string GasliftFluidSourceName {
            get {
                return ResourceManager.GetString("GasliftFluidSourceName", resourceCulture);
            }
        }
        
        public static string GasLiftInjection {
            get {
                return ResourceManager.GetString("GasLiftInjection", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_AssociatedFluidTooltip {
            get {
                return ResourceManager.GetString("GasLiftInjection_AssociatedFluidTooltip", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_EnterGasSpecificGravity {
            get {
                return ResourceManager.GetString("GasLiftInjection_EnterGasSpecificGravity", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_GasProperties {
            get {
                return ResourceManager.GetString("GasLiftInjection_GasProperties", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_OptionalData {
            get {
                return ResourceManager.GetString("GasLiftInjection_OptionalData", resourceCulture);
            }
        }
        
        public static string GasLiftInjection_Tooltip {
            get {
                return ResourceManager.GetString("GasLiftInjection_Tooltip", resourceCulture);
            }
        }
        
        public static string GasLiftInjectionGasProperties {
            get {
                return ResourceManager.GetString("GasLiftInjectionGasProperties", resourceCulture);
            }
        }
        
        public static string GasLiftInputOption_AssociateExistingFluid {
            get {
                return ResourceManager.GetString("GasLiftInputOption_AssociateExistingFluid", resourceCulture);
            }
        }
        
        public static string GasLiftInputOption_UseGasSpecificGravity {
            get {
                return ResourceManager.GetString("GasLiftInputOption_UseGasSpecificGravity", resourceCulture);
            }
        }
        
        public static string GasLiftLabel {
            get {
                return ResourceManager.GetString("GasLiftLabel", resourceCulture);
            }
        }
        
        public static string GasliftPerformance_Label {
            get {
                return ResourceManager.GetString("GasliftPerformance_Label", resourceCulture);
            }
        }
        
        public static string GasliftResponseControl_Label {
            get {
                return ResourceManager.GetString("GasliftResponseControl_Label", resourceCulture);
            }
        }
        
        public static string GasliftResponseTask_Label {
            get {
                return ResourceManager.GetString("GasliftResponseTask_Label", resourceCulture);
            }
        }
        
        public static string GasliftResponseTask_Tooltip {
            get {
                return ResourceManager.GetString("GasliftResponseTask_Tooltip", resourceCulture);
            }
        }
        
        public static string GasliftSystem_Label {
            get {
                return ResourceManager.GetString("GasliftSystem_Label", resourceCulture);
            }
        }
        
        public static string GasliftTasks_Tooltip {
            get {
                return ResourceManager.GetString("GasliftTasks_Tooltip", resourceCulture);
            }
        }
        
        public static string GasLiftType_GLR {
            get {
                return ResourceManager.GetString("GasLiftType_GLR", resourceCulture);
            }
        }
        
        public static string GasLiftType_GLRIncrease {
            get {
                return ResourceManager.GetString("GasLiftType_GLRIncrease", resourceCulture);
            }
        }
        
        public static string GasLiftType_InjectionGasRate {
            get {
                return ResourceManager.GetString("GasLiftType_InjectionGasRate", resourceCulture);
            }
        }
        
        public static string GasLiftValueCatalog {
            get {
                return ResourceManager.GetString("GasLiftValueCatalog", resourceCulture);
            }
        }
        
        public static string GasLiftValueCatalog_Tooltip {
            get {
                return ResourceManager.GetString("GasLiftValueCatalog_Tooltip", resourceCulture);
            }
        }
        
        public static string GasLiftValve {
            get {
                return ResourceManager.GetString("GasLiftValve", resourceCulture);
            }
        }
        
        public static string GasLiftValveCatalog {
            get {
                return ResourceManager.GetString("GasLiftValveCatalog", resourceCulture);
            }
        }
        
        public static string GasLiftValveHydraulics_label {
            get {
                return ResourceManager.GetString("GasLiftValveHydraulics_label", resourceCulture);
            }
        }
        
        public static string GasLiftValveType_Dummy {
            get {
                return ResourceManager.GetString("GasLiftValveType_Dummy", resourceCulture);
            }
        }
        
        public static string GasLiftValveType_IPO {
            get {
                return ResourceManager.GetString("GasLiftValveType_IPO", resourceCulture);
            }
        }
        
        public static string GasLiftValveType_Orifice {
            get {
                return ResourceManager.GetString("GasLiftValveType_Orifice", resourceCulture);
            }
        }
        
        public static string GasLiftValveType_PPON {
            get {
                return ResourceManager.GetString("GasLiftValveType_PPON", resourceCulture);
            }
        }
        
        public static string GasLiftValveType_PPOS {
            get {
                return ResourceManager.GetString("GasLiftValveType_PPOS", resourceCulture);
            }
        }
        
        public static string GasOilEfficiency {
            get {
                return ResourceManager.GetString("GasOilEfficiency", resourceCulture);
            }
        }
        
        public static string GasOilRatio_Abbreviation {
            get {
                return ResourceManager.GetString("GasOilRatio_Abbreviation", resourceCulture);
            }
        }
        
        public static string GasOilRatioTypes_GLR {
            get {
                return ResourceManager.GetString("GasOilRatioTypes_GLR", resourceCulture);
            }
        }
        
        public static string GasOilRatioTypes_GOR {
            get {
                return ResourceManager.GetString("GasOilRatioTypes_GOR", resourceCulture);
            }
        }
    }
}
