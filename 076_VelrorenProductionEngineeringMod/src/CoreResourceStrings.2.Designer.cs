namespace Velroren.Production.Engineering.Model.StandardDomain {
    public partial class CoreResourceStrings {
        
        public static string EnginePathNotDefined {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 6960), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_BadAPICallOrder {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13887), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_DIRCALLSError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36782), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_FlowrateResidualGreaterThanLimit {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23858), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_GeneralError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58917), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_Harakiri {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27803), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_NegativeNodePressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44300), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_NodeOrBranchConflict {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48450), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_NoSolutionPossible {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64857), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_OverspecifiedConfiguraton {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33517), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_Slvnet2_checksError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63112), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_SolverConverged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3021), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineReturnCodes_Unconverged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21354), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineRuntimeError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13647), uhp59whgk_4xvh5);
            }
        }
        
        public static string EngineStopped {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21328), uhp59whgk_4xvh5);
            }
        }
        
        public static string EnOnly_RiserBase_Suffix {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27141), uhp59whgk_4xvh5);
            }
        }
        
        public static string EnOnly_TopSide_Suffix {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14695), uhp59whgk_4xvh5);
            }
        }
        
        public static string Enthalpy {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51918), uhp59whgk_4xvh5);
            }
        }
        
        public static string Equipment {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 23755), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Casing_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64663), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_CheckValve_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13226), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Choke_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17883), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Comment_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 35622), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Completion_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16809), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Compressor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3623), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_EngineKeywords_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34093), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_ESP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52019), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Expander_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21028), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_FCV_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52681), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Flowline_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40521), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection_Long_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27520), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection_Short_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60430), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_GasLiftInjection_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37644), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_GenericEquipment_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55691), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_GenericMultiPhaseBooster_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56130), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_GenericPump_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34448), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_HeatExchanger_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25897), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Injector_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53497), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Junction_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 34026), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_MultiphaseBooster_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13122), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_MultiplierAdder_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22654), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_MelteToMultiPhaseBooster_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20624), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_MelteToWetGasCompressor_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19473), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Packer_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18826), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_PCP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3549), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Riser_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57778), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_RodPump_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26342), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Separator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22525), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_SinglephaseSeparator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57156), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Sink_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5207), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_SlidingSleeve_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 13644), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Source_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 3473), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_SpotReport_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 58035), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_SSSV_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40032), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_ThreePhaseSeparator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33393), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_Tubing_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12953), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_TubingPlug_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53571), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_TwoPhaseSeparator_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11726), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_UserEquipment_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19582), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentDataType_WellHead_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36364), uhp59whgk_4xvh5);
            }
        }
        
        public static string EquipmentResult_TotalFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26171), uhp59whgk_4xvh5);
            }
        }
        
        public static string ErosionRateMax {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27113), uhp59whgk_4xvh5);
            }
        }
        
        public static string ErosionRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32805), uhp59whgk_4xvh5);
            }
        }
        
        public static string ErosionVelocity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 15058), uhp59whgk_4xvh5);
            }
        }
        
        public static string ErosionVelocityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4944), uhp59whgk_4xvh5);
            }
        }
        
        public static string Error_FailedToCreateNodalPointWellHeadWithExistingNodalPoint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 45349), uhp59whgk_4xvh5);
            }
        }
        
        public static string Error_FailedToReadResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9509), uhp59whgk_4xvh5);
            }
        }
        
        public static string Error_PerforationAnalysis {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42287), uhp59whgk_4xvh5);
            }
        }
        
        public static string Error_ProcessAlreadyExited {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 19173), uhp59whgk_4xvh5);
            }
        }
        
        public static string Error_ProcessTerminating {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46454), uhp59whgk_4xvh5);
            }
        }
        
        public static string Error_ResultsError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 52288), uhp59whgk_4xvh5);
            }
        }
        
        public static string ErrorsWhileGeneratingSimulatorInput {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18163), uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54736), uhp59whgk_4xvh5);
            }
        }
        
        public static string ESP_DeltaP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31948), uhp59whgk_4xvh5);
            }
        }
    }
}
