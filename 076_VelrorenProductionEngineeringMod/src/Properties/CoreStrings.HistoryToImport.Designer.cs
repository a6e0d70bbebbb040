namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string HistoryItemPropertyChanged {
            get {
                return ResourceManager.GetString("HistoryItemPropertyChanged", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryItemPropertyCleared {
            get {
                return ResourceManager.GetString("HistoryItemPropertyCleared", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryItemPropertyInitialized {
            get {
                return ResourceManager.GetString("HistoryItemPropertyInitialized", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryNotes {
            get {
                return ResourceManager.GetString("HistoryNotes", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryObjectInsert {
            get {
                return ResourceManager.GetString("HistoryObjectInsert", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryOptionsAudioCommentaryWarning {
            get {
                return ResourceManager.GetString("HistoryOptionsAudioCommentaryWarning", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryPlayback_Tooltip {
            get {
                return ResourceManager.GetString("HistoryPlayback_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryPlaybackPause_Tooltip {
            get {
                return ResourceManager.GetString("HistoryPlaybackPause_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryPlaybackSettings {
            get {
                return ResourceManager.GetString("HistoryPlaybackSettings", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryRedo_Tooltip {
            get {
                return ResourceManager.GetString("HistoryRedo_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryRedoAll_Tooltip {
            get {
                return ResourceManager.GetString("HistoryRedoAll_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistorySend {
            get {
                return ResourceManager.GetString("HistorySend", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryTextCommentaryEnabled {
            get {
                return ResourceManager.GetString("HistoryTextCommentaryEnabled", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryUndo_Tooltip {
            get {
                return ResourceManager.GetString("HistoryUndo_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HistoryUndoAll_Tooltip {
            get {
                return ResourceManager.GetString("HistoryUndoAll_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HoldupFactor {
            get {
                return ResourceManager.GetString("HoldupFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HonorStonewallLimit {
            get {
                return ResourceManager.GetString("HonorStonewallLimit", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalDisplacement {
            get {
                return ResourceManager.GetString("HorizontalDisplacement", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalDistance {
            get {
                return ResourceManager.GetString("HorizontalDistance", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowCorrelation {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowCorrelationCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowCorrelationFrictionFactorCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationFrictionFactorCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowCorrelationHoldupFactorCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationHoldupFactorCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowCorrelationSourceCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationSourceCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowFrictionFactor {
            get {
                return ResourceManager.GetString("HorizontalFlowFrictionFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowHoldupFactor {
            get {
                return ResourceManager.GetString("HorizontalFlowHoldupFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowMultiPhsase {
            get {
                return ResourceManager.GetString("HorizontalFlowMultiPhsase", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFlowSource {
            get {
                return ResourceManager.GetString("HorizontalFlowSource", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalFrictionFactor {
            get {
                return ResourceManager.GetString("HorizontalFrictionFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalHoldupFactor {
            get {
                return ResourceManager.GetString("HorizontalHoldupFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalMultiphaseCorrelation {
            get {
                return ResourceManager.GetString("HorizontalMultiphaseCorrelation", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalOrMeasuredDistanceType_Horizontal {
            get {
                return ResourceManager.GetString("HorizontalOrMeasuredDistanceType_Horizontal", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalOrMeasuredDistanceType_Vertical {
            get {
                return ResourceManager.GetString("HorizontalOrMeasuredDistanceType_Vertical", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HorizontalWellLength {
            get {
                return ResourceManager.GetString("HorizontalWellLength", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HTNotFound {
            get {
                return ResourceManager.GetString("HTNotFound", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Hydrate1Line {
            get {
                return ResourceManager.GetString("Hydrate1Line", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Hydrate2Line {
            get {
                return ResourceManager.GetString("Hydrate2Line", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydrateLine {
            get {
                return ResourceManager.GetString("HydrateLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydrateSubCoolingCaption {
            get {
                return ResourceManager.GetString("HydrateSubCoolingCaption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydraulicFractureCompressibility {
            get {
                return ResourceManager.GetString("HydraulicFractureCompressibility", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydraulicFractureHalfLengthLabel {
            get {
                return ResourceManager.GetString("HydraulicFractureHalfLengthLabel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydraulicFracturePermeability {
            get {
                return ResourceManager.GetString("HydraulicFracturePermeability", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydraulicFracturePorosity {
            get {
                return ResourceManager.GetString("HydraulicFracturePorosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydraulicFractureWidth {
            get {
                return ResourceManager.GetString("HydraulicFractureWidth", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydrocarbonForm_Hydrocarbon {
            get {
                return ResourceManager.GetString("HydrocarbonForm_Hydrocarbon", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydrocarbonForm_NonHydrocarbon {
            get {
                return ResourceManager.GetString("HydrocarbonForm_NonHydrocarbon", t2u3g5nvnox_t0j);
            }
        }
        
        public static string HydrocarbonPhase {
            get {
                return ResourceManager.GetString("HydrocarbonPhase", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IceLine {
            get {
                return ResourceManager.GetString("IceLine", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IconSizeDecrease {
            get {
                return ResourceManager.GetString("IconSizeDecrease", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IconSizeDecrease_Tooltip {
            get {
                return ResourceManager.GetString("IconSizeDecrease_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IconSizeIncrease {
            get {
                return ResourceManager.GetString("IconSizeIncrease", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IconSizeIncrease_Tooltip {
            get {
                return ResourceManager.GetString("IconSizeIncrease_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IconSizeReset {
            get {
                return ResourceManager.GetString("IconSizeReset", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IconSizeReset_Tooltip {
            get {
                return ResourceManager.GetString("IconSizeReset_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IFCOption {
            get {
                return ResourceManager.GetString("IFCOption", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IFCOption_CalculateIFCseparatelyandaddtoUValue {
            get {
                return ResourceManager.GetString("IFCOption_CalculateIFCseparatelyandaddtoUValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IFCOption_IncludeIFCInUValue {
            get {
                return ResourceManager.GetString("IFCOption_IncludeIFCInUValue", t2u3g5nvnox_t0j);
            }
        }
        
        public static string IgnoreValidationError {
            get {
                return ResourceManager.GetString("IgnoreValidationError", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", t2u3g5nvnox_t0j);
            }
        }

        public static string Import_LASFileTooltip {
            get {
                return ResourceManager.GetString("Import_LASFileTooltip", t2u3g5nvnox_t0j);
            }
        }

        public static string Import_Tooltip {
            get {
                return ResourceManager.GetString("Import_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportCatalogButton_Tooltip {
            get {
                return ResourceManager.GetString("ImportCatalogButton_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportCatalogError {
            get {
                return ResourceManager.GetString("ImportCatalogError", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportCatalogFileNotFound {
            get {
                return ResourceManager.GetString("ImportCatalogFileNotFound", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportCatalogNoneFound {
            get {
                return ResourceManager.GetString("ImportCatalogNoneFound", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportCatalogNotCompatible {
            get {
                return ResourceManager.GetString("ImportCatalogNotCompatible", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportCatalogSuccess {
            get {
                return ResourceManager.GetString("ImportCatalogSuccess", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportDuplicatesAction {
            get {
                return ResourceManager.GetString("ImportDuplicatesAction", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportedFile {
            get {
                return ResourceManager.GetString("ImportedFile", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportedFluid {
            get {
                return ResourceManager.GetString("ImportedFluid", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportedFluids_WarningMessage {
            get {
                return ResourceManager.GetString("ImportedFluids_WarningMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportedPVTFluid_WarningMessage {
            get {
                return ResourceManager.GetString("ImportedPVTFluid_WarningMessage", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportFile {
            get {
                return ResourceManager.GetString("ImportFile", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportFromFile {
            get {
                return ResourceManager.GetString("ImportFromFile", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportGasliftInjWarning {
            get {
                return ResourceManager.GetString("ImportGasliftInjWarning", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportGunCatalogSuccess {
            get {
                return ResourceManager.GetString("ImportGunCatalogSuccess", t2u3g5nvnox_t0j);
            }
        }
        
        public static string Importing {
            get {
                return ResourceManager.GetString("Importing", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportingModel {
            get {
                return ResourceManager.GetString("ImportingModel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportNetwork {
            get {
                return ResourceManager.GetString("ImportNetwork", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportNetworkCompleted {
            get {
                return ResourceManager.GetString("ImportNetworkCompleted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportPipesimModelFailed {
            get {
                return ResourceManager.GetString("ImportPipesimModelFailed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportPipesimModelFinished {
            get {
                return ResourceManager.GetString("ImportPipesimModelFinished", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportPipesimModelStarted {
            get {
                return ResourceManager.GetString("ImportPipesimModelStarted", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportSelectVersion {
            get {
                return ResourceManager.GetString("ImportSelectVersion", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportShapeFile {
            get {
                return ResourceManager.GetString("ImportShapeFile", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportShapeFileCancelled {
            get {
                return ResourceManager.GetString("ImportShapeFileCancelled", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportShapeFileFailed {
            get {
                return ResourceManager.GetString("ImportShapeFileFailed", t2u3g5nvnox_t0j);
            }
        }
        
        public static string ImportShapeFileFailedWithError {
            get {
                return ResourceManager.GetString("ImportShapeFileFailedWithError", t2u3g5nvnox_t0j);
            }
        }
    }
}
