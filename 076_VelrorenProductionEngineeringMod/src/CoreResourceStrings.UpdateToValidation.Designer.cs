namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreResourceStrings {

        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpdateProductionDataFailedMessage {
            get {
                return ResourceManager.GetString("UpdateProductionDataFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Upgrade_To_Latest_olgas {
            get {
                return ResourceManager.GetString("Upgrade_To_Latest_olgas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Upgrade_To_UType_UserDefined {
            get {
                return ResourceManager.GetString("Upgrade_To_UType_UserDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpgradeInactiveFlowlineMessage {
            get {
                return ResourceManager.GetString("UpgradeInactiveFlowlineMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamCoolerDuty {
            get {
                return ResourceManager.GetString("UpstreamCoolerDuty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamDensity {
            get {
                return ResourceManager.GetString("UpstreamDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamHeatCapacityRatio {
            get {
                return ResourceManager.GetString("UpstreamHeatCapacityRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamMachNumber {
            get {
                return ResourceManager.GetString("UpstreamMachNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamPipeID {
            get {
                return ResourceManager.GetString("UpstreamPipeID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamPressure {
            get {
                return ResourceManager.GetString("UpstreamPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamSonicVelocity {
            get {
                return ResourceManager.GetString("UpstreamSonicVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamVelocity {
            get {
                return ResourceManager.GetString("UpstreamVelocity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamVelocityRatioCritical {
            get {
                return ResourceManager.GetString("UpstreamVelocityRatioCritical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string User_Prefix {
            get {
                return ResourceManager.GetString("User_Prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UValue {
            get {
                return ResourceManager.GetString("UValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UValueMultiplier {
            get {
                return ResourceManager.GetString("UValueMultiplier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string ValidateTubularDensity {
            get {
                return ResourceManager.GetString("ValidateTubularDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation {
            get {
                return ResourceManager.GetString("Validation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AdvancedWell_Multi_Artificial {
            get {
                return ResourceManager.GetString("Validation_AdvancedWell_Multi_Artificial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AdvancedWell_NotSupportPCPAndRodPump {
            get {
                return ResourceManager.GetString("Validation_AdvancedWell_NotSupportPCPAndRodPump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AirTemperature {
            get {
                return ResourceManager.GetString("Validation_AirTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousAndSpace {
            get {
                return ResourceManager.GetString("Validation_AnonymousAndSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousConstraintNode {
            get {
                return ResourceManager.GetString("Validation_AnonymousConstraintNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousEquipment {
            get {
                return ResourceManager.GetString("Validation_AnonymousEquipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousFluid {
            get {
                return ResourceManager.GetString("Validation_AnonymousFluid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousNApoint {
            get {
                return ResourceManager.GetString("Validation_AnonymousNApoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousObject {
            get {
                return ResourceManager.GetString("Validation_AnonymousObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_ArtificialLiftEquipment {
            get {
                return ResourceManager.GetString("Validation_ArtificialLiftEquipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AssociatedFLuid {
            get {
                return ResourceManager.GetString("Validation_AssociatedFLuid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AtleastGreaterThan {
            get {
                return ResourceManager.GetString("Validation_AtleastGreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AtLeastOneFlowCorrelation {
            get {
                return ResourceManager.GetString("Validation_AtLeastOneFlowCorrelation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AtLeastOneIsRequired {
            get {
                return ResourceManager.GetString("Validation_AtLeastOneIsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BC_AtLeastOneActive {
            get {
                return ResourceManager.GetString("Validation_BC_AtLeastOneActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BlackOilFluid {
            get {
                return ResourceManager.GetString("Validation_BlackOilFluid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_AtBBP_SatGas {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_AtBBP_SatGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_BelowBBP_GasVisc {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_BelowBBP_GasVisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_BelowBBP_GasZ {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_BelowBBP_GasZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_BelowBBP_LiveVisc {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_BelowBBP_LiveVisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_AboveBBPDensity {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_AboveBBPDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_AboveBBPOFVF {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_AboveBBPOFVF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_BelowBBPDensity {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_BelowBBPDensity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_BelowBBPOFVF {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_BelowBBPOFVF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_OilSaturatedGasContent {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_OilSaturatedGasContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_EmulsionData {
            get {
                return ResourceManager.GetString("Validation_BOFluid_EmulsionData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_GasSG {
            get {
                return ResourceManager.GetString("Validation_BOFluid_GasSG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_GLR {
            get {
                return ResourceManager.GetString("Validation_BOFluid_GLR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_LGR {
            get {
                return ResourceManager.GetString("Validation_BOFluid_LGR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityData {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityData_DeadOilTable_Temperature {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityData_DeadOilTable_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityData_DeadOilTable_Viscosity {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityData_DeadOilTable_Viscosity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityPointUserTable {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityPointUserTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_MD {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_MD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_Temperature {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_Temperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_TVD {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_TVD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_U {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_U", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BoreholeDiameter_DamgedZone {
            get {
                return ResourceManager.GetString("Validation_BoreholeDiameter_DamgedZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BoreholeHeatTransferSurveyTwoPoints {
            get {
                return ResourceManager.GetString("Validation_BoreholeHeatTransferSurveyTwoPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BorelholeHeatTransfer_FirstRowNeedsValue {
            get {
                return ResourceManager.GetString("Validation_BorelholeHeatTransfer_FirstRowNeedsValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BorelholeHeatTransfer_LastRowNeedsValue {
            get {
                return ResourceManager.GetString("Validation_BorelholeHeatTransfer_LastRowNeedsValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BoundaryConditions {
            get {
                return ResourceManager.GetString("Validation_BoundaryConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BranchEnd {
            get {
                return ResourceManager.GetString("Validation_BranchEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_CalibrationFactor {
            get {
                return ResourceManager.GetString("Validation_CalibrationFactor", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_CheckValve {
            get {
                return ResourceManager.GetString("Validation_CheckValve", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Choke {
            get {
                return ResourceManager.GetString("Validation_Choke", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Choke_UpstreamPipeID {
            get {
                return ResourceManager.GetString("Validation_Choke_UpstreamPipeID", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Choke_UpstreamPipeID_Unsolvable {
            get {
                return ResourceManager.GetString("Validation_Choke_UpstreamPipeID_Unsolvable", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_ClosedPortsMustNotBeConnected {
            get {
                return ResourceManager.GetString("Validation_ClosedPortsMustNotBeConnected", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Colon {
            get {
                return ResourceManager.GetString("Validation_Colon", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_CompletionsCannotOverlap {
            get {
                return ResourceManager.GetString("Validation_Completion_CompletionsCannotOverlap", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_Depth {
            get {
                return ResourceManager.GetString("Validation_Completion_Depth", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_GasCompletionLiquidFluid {
            get {
                return ResourceManager.GetString("Validation_Completion_GasCompletionLiquidFluid", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_IDrelation {
            get {
                return ResourceManager.GetString("Validation_Completion_IDrelation", resourceCulture);
            }
        }
    }
}
