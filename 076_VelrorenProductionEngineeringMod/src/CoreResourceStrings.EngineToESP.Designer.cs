namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string EnginePathNotDefined {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 6960), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_BadAPICallOrder {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13887), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_DIRCALLSError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36782), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_FlowrateResidualGreaterThanLimit {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23858), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_GeneralError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58917), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_Harakiri {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27803), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_NegativeNodePressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44300), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_NodeOrBranchConflict {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48450), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_NoSolutionPossible {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64857), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_OverspecifiedConfiguraton {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33517), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_Slvnet2_checksError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63112), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_SolverConverged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3021), resourceCulture);
            }
        }
        
        public static string EngineReturnCodes_Unconverged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21354), resourceCulture);
            }
        }
        
        public static string EngineRuntimeError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13647), resourceCulture);
            }
        }
        
        public static string EngineStopped {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21328), resourceCulture);
            }
        }
        
        public static string EnOnly_RiserBase_Suffix {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27141), resourceCulture);
            }
        }
        
        public static string EnOnly_TopSide_Suffix {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14695), resourceCulture);
            }
        }
        
        public static string Enthalpy {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51918), resourceCulture);
            }
        }
        
        public static string Equipment {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23755), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Casing_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64663), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_CheckValve_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13226), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Choke_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17883), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Comment_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 35622), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Completion_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16809), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Compressor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3623), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_EngineKeywords_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34093), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ESP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52019), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Expander_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21028), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_FCV_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52681), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Flowline_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40521), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection_Long_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27520), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection_Short_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60430), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37644), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericEquipment_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55691), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericMultiPhaseBooster_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56130), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_GenericPump_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34448), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_HeatExchanger_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25897), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Injector_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53497), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Junction_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34026), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MultiphaseBooster_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13122), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MultiplierAdder_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22654), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MelteToMultiPhaseBooster_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20624), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_MelteToWetGasCompressor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19473), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Packer_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18826), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_PCP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3549), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Riser_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57778), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_RodPump_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26342), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Separator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22525), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SinglephaseSeparator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57156), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Sink_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5207), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SlidingSleeve_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13644), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Source_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3473), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SpotReport_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58035), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_SSSV_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40032), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_ThreePhaseSeparator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33393), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_Tubing_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12953), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TubingPlug_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53571), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_TwoPhaseSeparator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11726), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_UserEquipment_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19582), resourceCulture);
            }
        }
        
        public static string EquipmentDataType_WellHead_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36364), resourceCulture);
            }
        }
        
        public static string EquipmentResult_TotalFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26171), resourceCulture);
            }
        }
        
        public static string ErosionRateMax {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27113), resourceCulture);
            }
        }
        
        public static string ErosionRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32805), resourceCulture);
            }
        }
        
        public static string ErosionVelocity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 15058), resourceCulture);
            }
        }
        
        public static string ErosionVelocityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4944), resourceCulture);
            }
        }
        
        public static string Error_FailedToCreateNodalPointWellHeadWithExistingNodalPoint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 45349), resourceCulture);
            }
        }
        
        public static string Error_FailedToReadResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9509), resourceCulture);
            }
        }
        
        public static string Error_PerforationAnalysis {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42287), resourceCulture);
            }
        }
        
        public static string Error_ProcessAlreadyExited {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19173), resourceCulture);
            }
        }
        
        public static string Error_ProcessTerminating {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46454), resourceCulture);
            }
        }
        
        public static string Error_ResultsError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52288), resourceCulture);
            }
        }
        
        public static string ErrorsWhileGeneratingSimulatorInput {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18163), resourceCulture);
            }
        }
        
        public static string ESP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54736), resourceCulture);
            }
        }
        
        public static string ESP_DeltaP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31948), resourceCulture);
            }
        }
    }
}
