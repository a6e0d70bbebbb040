namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        public static string EquipmentDataType_MelteToMultiPhaseBooster {
            get {
                return ResourceManager.GetString("EquipmentDataType_MelteToMultiPhaseBooster", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_MelteToWetGasCompressor {
            get {
                return ResourceManager.GetString("EquipmentDataType_MelteToWetGasCompressor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_MelteToWetGasCompressor_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_MelteToWetGasCompressor_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Packer {
            get {
                return ResourceManager.GetString("EquipmentDataType_Packer", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Packer_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Packer_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_PCP {
            get {
                return ResourceManager.GetString("EquipmentDataType_PCP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Riser {
            get {
                return ResourceManager.GetString("EquipmentDataType_Riser", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Riser_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Riser_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_RodPump {
            get {
                return ResourceManager.GetString("EquipmentDataType_RodPump", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Separator {
            get {
                return ResourceManager.GetString("EquipmentDataType_Separator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Separator_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Separator_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SinglephaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentDataType_SinglephaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Sink {
            get {
                return ResourceManager.GetString("EquipmentDataType_Sink", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Sink_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Sink_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SlidingSleeve {
            get {
                return ResourceManager.GetString("EquipmentDataType_SlidingSleeve", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SlidingSleeve_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_SlidingSleeve_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Source {
            get {
                return ResourceManager.GetString("EquipmentDataType_Source", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Source_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Source_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SpotReport {
            get {
                return ResourceManager.GetString("EquipmentDataType_SpotReport", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SpotReport_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_SpotReport_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SSSV {
            get {
                return ResourceManager.GetString("EquipmentDataType_SSSV", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_SSSV_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_SSSV_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_StreamInlet {
            get {
                return ResourceManager.GetString("EquipmentDataType_StreamInlet", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_StreamOutlet {
            get {
                return ResourceManager.GetString("EquipmentDataType_StreamOutlet", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_TailPipe {
            get {
                return ResourceManager.GetString("EquipmentDataType_TailPipe", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_TailPipe_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_TailPipe_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_ThreePhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentDataType_ThreePhaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_ThreePhaseSeparator_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_ThreePhaseSeparator_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Tubing {
            get {
                return ResourceManager.GetString("EquipmentDataType_Tubing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Tubing_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Tubing_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_TubingPlug {
            get {
                return ResourceManager.GetString("EquipmentDataType_TubingPlug", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_TubingPlug_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_TubingPlug_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_TwoPhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentDataType_TwoPhaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_TwoPhaseSeparator_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_TwoPhaseSeparator_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Undefined {
            get {
                return ResourceManager.GetString("EquipmentDataType_Undefined", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_Undefined_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Undefined_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_UserEquipment {
            get {
                return ResourceManager.GetString("EquipmentDataType_UserEquipment", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_UserEquipment_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_UserEquipment_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_WellHead {
            get {
                return ResourceManager.GetString("EquipmentDataType_WellHead", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentDataType_WellHead_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_WellHead_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Choke {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Choke", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Compressor {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Compressor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Expander {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Expander", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Flowline {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Flowline", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_GenericEquipment {
            get {
                return ResourceManager.GetString("EquipmentEnumType_GenericEquipment", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_GenericPump {
            get {
                return ResourceManager.GetString("EquipmentEnumType_GenericPump", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_HeatExchanger {
            get {
                return ResourceManager.GetString("EquipmentEnumType_HeatExchanger", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Injector {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Injector", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Junction {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Junction", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_MultiphaseBooster {
            get {
                return ResourceManager.GetString("EquipmentEnumType_MultiphaseBooster", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_MultiplierAdder {
            get {
                return ResourceManager.GetString("EquipmentEnumType_MultiplierAdder", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_NotSet {
            get {
                return ResourceManager.GetString("EquipmentEnumType_NotSet", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Riser {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Riser", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_SinglePhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentEnumType_SinglePhaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Sink {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Sink", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_Source {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Source", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_ThreePhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentEnumType_ThreePhaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_TwoPhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentEnumType_TwoPhaseSeparator", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_UserEquipment {
            get {
                return ResourceManager.GetString("EquipmentEnumType_UserEquipment", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentEnumType_WellHead {
            get {
                return ResourceManager.GetString("EquipmentEnumType_WellHead", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentLocationManager {
            get {
                return ResourceManager.GetString("EquipmentLocationManager", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentLocationManager_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentLocationManager_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentLocations {
            get {
                return ResourceManager.GetString("EquipmentLocations", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentPressureSpec_deltaPressure {
            get {
                return ResourceManager.GetString("EquipmentPressureSpec_deltaPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentPressureSpec_dischargePressure {
            get {
                return ResourceManager.GetString("EquipmentPressureSpec_dischargePressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentPressureSpec_pressureRatio {
            get {
                return ResourceManager.GetString("EquipmentPressureSpec_pressureRatio", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentResult_AqueousLiquidMassFlowrate {
            get {
                return ResourceManager.GetString("EquipmentResult_AqueousLiquidMassFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentResult_BubblePointPressureAtTMBAL {
            get {
                return ResourceManager.GetString("EquipmentResult_BubblePointPressureAtTMBAL", t2u3g5nvnox_t0j);
            }
        }
        
        public static string EquipmentResult_CriticalWaterCutCorrespondingToPhaseInversionInLiquidPhase {
            get {
                return ResourceManager.GetString("EquipmentResult_CriticalWaterCutCorrespondingToPhaseInversionInLiquidPhase", t2u3g5nvnox_t0j);
            }
        }
    }
}
