namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        public static string EquipmentDataType_MelteToMultiPhaseBooster {
            get {
                return ResourceManager.GetString("EquipmentDataType_MelteToMultiPhaseBooster", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MelteToWetGasCompressor {
            get {
                return ResourceManager.GetString("EquipmentDataType_MelteToWetGasCompressor", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MelteToWetGasCompressor_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_MelteToWetGasCompressor_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Packer {
            get {
                return ResourceManager.GetString("EquipmentDataType_Packer", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Packer_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Packer_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_PCP {
            get {
                return ResourceManager.GetString("EquipmentDataType_PCP", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Riser {
            get {
                return ResourceManager.GetString("EquipmentDataType_Riser", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Riser_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Riser_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_RodPump {
            get {
                return ResourceManager.GetString("EquipmentDataType_RodPump", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Separator {
            get {
                return ResourceManager.GetString("EquipmentDataType_Separator", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Separator_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Separator_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SinglephaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentDataType_SinglephaseSeparator", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Sink {
            get {
                return ResourceManager.GetString("EquipmentDataType_Sink", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Sink_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Sink_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SlidingSleeve {
            get {
                return ResourceManager.GetString("EquipmentDataType_SlidingSleeve", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SlidingSleeve_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_SlidingSleeve_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Source {
            get {
                return ResourceManager.GetString("EquipmentDataType_Source", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Source_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Source_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SpotReport {
            get {
                return ResourceManager.GetString("EquipmentDataType_SpotReport", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SpotReport_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_SpotReport_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SSSV {
            get {
                return ResourceManager.GetString("EquipmentDataType_SSSV", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SSSV_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_SSSV_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_StreamInlet {
            get {
                return ResourceManager.GetString("EquipmentDataType_StreamInlet", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_StreamOutlet {
            get {
                return ResourceManager.GetString("EquipmentDataType_StreamOutlet", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TailPipe {
            get {
                return ResourceManager.GetString("EquipmentDataType_TailPipe", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TailPipe_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_TailPipe_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ThreePhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentDataType_ThreePhaseSeparator", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ThreePhaseSeparator_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_ThreePhaseSeparator_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Tubing {
            get {
                return ResourceManager.GetString("EquipmentDataType_Tubing", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Tubing_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Tubing_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TubingPlug {
            get {
                return ResourceManager.GetString("EquipmentDataType_TubingPlug", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TubingPlug_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_TubingPlug_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TwoPhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentDataType_TwoPhaseSeparator", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TwoPhaseSeparator_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_TwoPhaseSeparator_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Undefined {
            get {
                return ResourceManager.GetString("EquipmentDataType_Undefined", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Undefined_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_Undefined_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_UserEquipment {
            get {
                return ResourceManager.GetString("EquipmentDataType_UserEquipment", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_UserEquipment_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_UserEquipment_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_WellHead {
            get {
                return ResourceManager.GetString("EquipmentDataType_WellHead", resourceCulture);
            }
        }
        
        public static string EquipmentDataType_WellHead_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentDataType_WellHead_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Choke {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Choke", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Compressor {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Compressor", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Expander {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Expander", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Flowline {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Flowline", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_GenericEquipment {
            get {
                return ResourceManager.GetString("EquipmentEnumType_GenericEquipment", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_GenericPump {
            get {
                return ResourceManager.GetString("EquipmentEnumType_GenericPump", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_HeatExchanger {
            get {
                return ResourceManager.GetString("EquipmentEnumType_HeatExchanger", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Injector {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Injector", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Junction {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Junction", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_MultiphaseBooster {
            get {
                return ResourceManager.GetString("EquipmentEnumType_MultiphaseBooster", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_MultiplierAdder {
            get {
                return ResourceManager.GetString("EquipmentEnumType_MultiplierAdder", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_NotSet {
            get {
                return ResourceManager.GetString("EquipmentEnumType_NotSet", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Riser {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Riser", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_SinglePhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentEnumType_SinglePhaseSeparator", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Sink {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Sink", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_Source {
            get {
                return ResourceManager.GetString("EquipmentEnumType_Source", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_ThreePhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentEnumType_ThreePhaseSeparator", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_TwoPhaseSeparator {
            get {
                return ResourceManager.GetString("EquipmentEnumType_TwoPhaseSeparator", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_UserEquipment {
            get {
                return ResourceManager.GetString("EquipmentEnumType_UserEquipment", resourceCulture);
            }
        }
        
        public static string EquipmentEnumType_WellHead {
            get {
                return ResourceManager.GetString("EquipmentEnumType_WellHead", resourceCulture);
            }
        }
        
        public static string EquipmentLocationManager {
            get {
                return ResourceManager.GetString("EquipmentLocationManager", resourceCulture);
            }
        }
        
        public static string EquipmentLocationManager_Tooltip {
            get {
                return ResourceManager.GetString("EquipmentLocationManager_Tooltip", resourceCulture);
            }
        }
        
        public static string EquipmentLocations {
            get {
                return ResourceManager.GetString("EquipmentLocations", resourceCulture);
            }
        }
        
        public static string EquipmentPressureSpec_deltaPressure {
            get {
                return ResourceManager.GetString("EquipmentPressureSpec_deltaPressure", resourceCulture);
            }
        }
        
        public static string EquipmentPressureSpec_dischargePressure {
            get {
                return ResourceManager.GetString("EquipmentPressureSpec_dischargePressure", resourceCulture);
            }
        }
        
        public static string EquipmentPressureSpec_pressureRatio {
            get {
                return ResourceManager.GetString("EquipmentPressureSpec_pressureRatio", resourceCulture);
            }
        }
        
        public static string EquipmentResult_AqueousLiquidMassFlowrate {
            get {
                return ResourceManager.GetString("EquipmentResult_AqueousLiquidMassFlowrate", resourceCulture);
            }
        }
        
        public static string EquipmentResult_BubblePointPressureAtTMBAL {
            get {
                return ResourceManager.GetString("EquipmentResult_BubblePointPressureAtTMBAL", resourceCulture);
            }
        }
        
        public static string EquipmentResult_CriticalWaterCutCorrespondingToPhaseInversionInLiquidPhase {
            get {
                return ResourceManager.GetString("EquipmentResult_CriticalWaterCutCorrespondingToPhaseInversionInLiquidPhase", resourceCulture);
            }
        }
    }
}
