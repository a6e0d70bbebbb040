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
                return ResourceManager.GetString("UpdateProductionDataFailedMessage", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Upgrade_To_Latest_olgas {
            get {
                return ResourceManager.GetString("Upgrade_To_Latest_olgas", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Upgrade_To_UType_UserDefined {
            get {
                return ResourceManager.GetString("Upgrade_To_UType_UserDefined", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpgradeInactiveFlowlineMessage {
            get {
                return ResourceManager.GetString("UpgradeInactiveFlowlineMessage", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamCoolerDuty {
            get {
                return ResourceManager.GetString("UpstreamCoolerDuty", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamDensity {
            get {
                return ResourceManager.GetString("UpstreamDensity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamHeatCapacityRatio {
            get {
                return ResourceManager.GetString("UpstreamHeatCapacityRatio", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamMachNumber {
            get {
                return ResourceManager.GetString("UpstreamMachNumber", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamPipeID {
            get {
                return ResourceManager.GetString("UpstreamPipeID", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamPressure {
            get {
                return ResourceManager.GetString("UpstreamPressure", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamSonicVelocity {
            get {
                return ResourceManager.GetString("UpstreamSonicVelocity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamVelocity {
            get {
                return ResourceManager.GetString("UpstreamVelocity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UpstreamVelocityRatioCritical {
            get {
                return ResourceManager.GetString("UpstreamVelocityRatioCritical", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string User_Prefix {
            get {
                return ResourceManager.GetString("User_Prefix", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UValue {
            get {
                return ResourceManager.GetString("UValue", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string UValueMultiplier {
            get {
                return ResourceManager.GetString("UValueMultiplier", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string ValidateTubularDensity {
            get {
                return ResourceManager.GetString("ValidateTubularDensity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation {
            get {
                return ResourceManager.GetString("Validation", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AdvancedWell_Multi_Artificial {
            get {
                return ResourceManager.GetString("Validation_AdvancedWell_Multi_Artificial", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AdvancedWell_NotSupportPCPAndRodPump {
            get {
                return ResourceManager.GetString("Validation_AdvancedWell_NotSupportPCPAndRodPump", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AirTemperature {
            get {
                return ResourceManager.GetString("Validation_AirTemperature", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousAndSpace {
            get {
                return ResourceManager.GetString("Validation_AnonymousAndSpace", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousConstraintNode {
            get {
                return ResourceManager.GetString("Validation_AnonymousConstraintNode", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousEquipment {
            get {
                return ResourceManager.GetString("Validation_AnonymousEquipment", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousFluid {
            get {
                return ResourceManager.GetString("Validation_AnonymousFluid", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousNApoint {
            get {
                return ResourceManager.GetString("Validation_AnonymousNApoint", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AnonymousObject {
            get {
                return ResourceManager.GetString("Validation_AnonymousObject", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_ArtificialLiftEquipment {
            get {
                return ResourceManager.GetString("Validation_ArtificialLiftEquipment", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AssociatedFLuid {
            get {
                return ResourceManager.GetString("Validation_AssociatedFLuid", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AtleastGreaterThan {
            get {
                return ResourceManager.GetString("Validation_AtleastGreaterThan", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AtLeastOneFlowCorrelation {
            get {
                return ResourceManager.GetString("Validation_AtLeastOneFlowCorrelation", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_AtLeastOneIsRequired {
            get {
                return ResourceManager.GetString("Validation_AtLeastOneIsRequired", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BC_AtLeastOneActive {
            get {
                return ResourceManager.GetString("Validation_BC_AtLeastOneActive", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BlackOilFluid {
            get {
                return ResourceManager.GetString("Validation_BlackOilFluid", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_AtBBP_SatGas {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_AtBBP_SatGas", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_BelowBBP_GasVisc {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_BelowBBP_GasVisc", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_BelowBBP_GasZ {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_BelowBBP_GasZ", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_Calibration_BelowBBP_LiveVisc {
            get {
                return ResourceManager.GetString("Validation_BOFluid_Calibration_BelowBBP_LiveVisc", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_AboveBBPDensity {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_AboveBBPDensity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_AboveBBPOFVF {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_AboveBBPOFVF", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_BelowBBPDensity {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_BelowBBPDensity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_BelowBBPOFVF {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_BelowBBPOFVF", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_CalibrationData_OilSaturatedGasContent {
            get {
                return ResourceManager.GetString("Validation_BOFluid_CalibrationData_OilSaturatedGasContent", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_EmulsionData {
            get {
                return ResourceManager.GetString("Validation_BOFluid_EmulsionData", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_GasSG {
            get {
                return ResourceManager.GetString("Validation_BOFluid_GasSG", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_GLR {
            get {
                return ResourceManager.GetString("Validation_BOFluid_GLR", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_LGR {
            get {
                return ResourceManager.GetString("Validation_BOFluid_LGR", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityData {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityData", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityData_DeadOilTable_Temperature {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityData_DeadOilTable_Temperature", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityData_DeadOilTable_Viscosity {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityData_DeadOilTable_Viscosity", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BOFluid_ViscosityPointUserTable {
            get {
                return ResourceManager.GetString("Validation_BOFluid_ViscosityPointUserTable", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_MD {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_MD", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_Temperature {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_Temperature", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_TVD {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_TVD", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Borehole_HeatTransfer_U {
            get {
                return ResourceManager.GetString("Validation_Borehole_HeatTransfer_U", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BoreholeDiameter_DamgedZone {
            get {
                return ResourceManager.GetString("Validation_BoreholeDiameter_DamgedZone", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BoreholeHeatTransferSurveyTwoPoints {
            get {
                return ResourceManager.GetString("Validation_BoreholeHeatTransferSurveyTwoPoints", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BorelholeHeatTransfer_FirstRowNeedsValue {
            get {
                return ResourceManager.GetString("Validation_BorelholeHeatTransfer_FirstRowNeedsValue", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BorelholeHeatTransfer_LastRowNeedsValue {
            get {
                return ResourceManager.GetString("Validation_BorelholeHeatTransfer_LastRowNeedsValue", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BoundaryConditions {
            get {
                return ResourceManager.GetString("Validation_BoundaryConditions", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_BranchEnd {
            get {
                return ResourceManager.GetString("Validation_BranchEnd", uhp59whgk_4xvh5);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_CalibrationFactor {
            get {
                return ResourceManager.GetString("Validation_CalibrationFactor", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_CheckValve {
            get {
                return ResourceManager.GetString("Validation_CheckValve", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Choke {
            get {
                return ResourceManager.GetString("Validation_Choke", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Choke_UpstreamPipeID {
            get {
                return ResourceManager.GetString("Validation_Choke_UpstreamPipeID", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Choke_UpstreamPipeID_Unsolvable {
            get {
                return ResourceManager.GetString("Validation_Choke_UpstreamPipeID_Unsolvable", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_ClosedPortsMustNotBeConnected {
            get {
                return ResourceManager.GetString("Validation_ClosedPortsMustNotBeConnected", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Colon {
            get {
                return ResourceManager.GetString("Validation_Colon", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_CompletionsCannotOverlap {
            get {
                return ResourceManager.GetString("Validation_Completion_CompletionsCannotOverlap", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_Depth {
            get {
                return ResourceManager.GetString("Validation_Completion_Depth", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_GasCompletionLiquidFluid {
            get {
                return ResourceManager.GetString("Validation_Completion_GasCompletionLiquidFluid", uhp59whgk_4xvh5);
            }
        }
        /// <summary>
        ///   Looks up a localized resource of type System.String.
        /// </summary>
        public static string Validation_Completion_IDrelation {
            get {
                return ResourceManager.GetString("Validation_Completion_IDrelation", uhp59whgk_4xvh5);
            }
        }
    }
}
