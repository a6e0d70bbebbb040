namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string HistoryItemPropertyChanged {
            get {
                return ResourceManager.GetString("HistoryItemPropertyChanged", resourceCulture);
            }
        }
        
        public static string HistoryItemPropertyCleared {
            get {
                return ResourceManager.GetString("HistoryItemPropertyCleared", resourceCulture);
            }
        }
        
        public static string HistoryItemPropertyInitialized {
            get {
                return ResourceManager.GetString("HistoryItemPropertyInitialized", resourceCulture);
            }
        }
        
        public static string HistoryNotes {
            get {
                return ResourceManager.GetString("HistoryNotes", resourceCulture);
            }
        }
        
        public static string HistoryObjectInsert {
            get {
                return ResourceManager.GetString("HistoryObjectInsert", resourceCulture);
            }
        }
        
        public static string HistoryOptionsAudioCommentaryWarning {
            get {
                return ResourceManager.GetString("HistoryOptionsAudioCommentaryWarning", resourceCulture);
            }
        }
        
        public static string HistoryPlayback_Tooltip {
            get {
                return ResourceManager.GetString("HistoryPlayback_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryPlaybackPause_Tooltip {
            get {
                return ResourceManager.GetString("HistoryPlaybackPause_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryPlaybackSettings {
            get {
                return ResourceManager.GetString("HistoryPlaybackSettings", resourceCulture);
            }
        }
        
        public static string HistoryRedo_Tooltip {
            get {
                return ResourceManager.GetString("HistoryRedo_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryRedoAll_Tooltip {
            get {
                return ResourceManager.GetString("HistoryRedoAll_Tooltip", resourceCulture);
            }
        }
        
        public static string HistorySend {
            get {
                return ResourceManager.GetString("HistorySend", resourceCulture);
            }
        }
        
        public static string HistoryTextCommentaryEnabled {
            get {
                return ResourceManager.GetString("HistoryTextCommentaryEnabled", resourceCulture);
            }
        }
        
        public static string HistoryUndo_Tooltip {
            get {
                return ResourceManager.GetString("HistoryUndo_Tooltip", resourceCulture);
            }
        }
        
        public static string HistoryUndoAll_Tooltip {
            get {
                return ResourceManager.GetString("HistoryUndoAll_Tooltip", resourceCulture);
            }
        }
        
        public static string HoldupFactor {
            get {
                return ResourceManager.GetString("HoldupFactor", resourceCulture);
            }
        }
        
        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }
        
        public static string HonorStonewallLimit {
            get {
                return ResourceManager.GetString("HonorStonewallLimit", resourceCulture);
            }
        }
        
        public static string HorizontalDisplacement {
            get {
                return ResourceManager.GetString("HorizontalDisplacement", resourceCulture);
            }
        }
        
        public static string HorizontalDistance {
            get {
                return ResourceManager.GetString("HorizontalDistance", resourceCulture);
            }
        }
        
        public static string HorizontalFlowCorrelation {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelation", resourceCulture);
            }
        }
        
        public static string HorizontalFlowCorrelationCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationCaption", resourceCulture);
            }
        }
        
        public static string HorizontalFlowCorrelationFrictionFactorCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationFrictionFactorCaption", resourceCulture);
            }
        }
        
        public static string HorizontalFlowCorrelationHoldupFactorCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationHoldupFactorCaption", resourceCulture);
            }
        }
        
        public static string HorizontalFlowCorrelationSourceCaption {
            get {
                return ResourceManager.GetString("HorizontalFlowCorrelationSourceCaption", resourceCulture);
            }
        }
        
        public static string HorizontalFlowFrictionFactor {
            get {
                return ResourceManager.GetString("HorizontalFlowFrictionFactor", resourceCulture);
            }
        }
        
        public static string HorizontalFlowHoldupFactor {
            get {
                return ResourceManager.GetString("HorizontalFlowHoldupFactor", resourceCulture);
            }
        }
        
        public static string HorizontalFlowMultiPhsase {
            get {
                return ResourceManager.GetString("HorizontalFlowMultiPhsase", resourceCulture);
            }
        }
        
        public static string HorizontalFlowSource {
            get {
                return ResourceManager.GetString("HorizontalFlowSource", resourceCulture);
            }
        }
        
        public static string HorizontalFrictionFactor {
            get {
                return ResourceManager.GetString("HorizontalFrictionFactor", resourceCulture);
            }
        }
        
        public static string HorizontalHoldupFactor {
            get {
                return ResourceManager.GetString("HorizontalHoldupFactor", resourceCulture);
            }
        }
        
        public static string HorizontalMultiphaseCorrelation {
            get {
                return ResourceManager.GetString("HorizontalMultiphaseCorrelation", resourceCulture);
            }
        }
        
        public static string HorizontalOrMeasuredDistanceType_Horizontal {
            get {
                return ResourceManager.GetString("HorizontalOrMeasuredDistanceType_Horizontal", resourceCulture);
            }
        }
        
        public static string HorizontalOrMeasuredDistanceType_Vertical {
            get {
                return ResourceManager.GetString("HorizontalOrMeasuredDistanceType_Vertical", resourceCulture);
            }
        }
        
        public static string HorizontalWellLength {
            get {
                return ResourceManager.GetString("HorizontalWellLength", resourceCulture);
            }
        }
        
        public static string HTNotFound {
            get {
                return ResourceManager.GetString("HTNotFound", resourceCulture);
            }
        }
        
        public static string Hydrate1Line {
            get {
                return ResourceManager.GetString("Hydrate1Line", resourceCulture);
            }
        }
        
        public static string Hydrate2Line {
            get {
                return ResourceManager.GetString("Hydrate2Line", resourceCulture);
            }
        }
        
        public static string HydrateLine {
            get {
                return ResourceManager.GetString("HydrateLine", resourceCulture);
            }
        }
        
        public static string HydrateSubCoolingCaption {
            get {
                return ResourceManager.GetString("HydrateSubCoolingCaption", resourceCulture);
            }
        }
        
        public static string HydraulicFractureCompressibility {
            get {
                return ResourceManager.GetString("HydraulicFractureCompressibility", resourceCulture);
            }
        }
        
        public static string HydraulicFractureHalfLengthLabel {
            get {
                return ResourceManager.GetString("HydraulicFractureHalfLengthLabel", resourceCulture);
            }
        }
        
        public static string HydraulicFracturePermeability {
            get {
                return ResourceManager.GetString("HydraulicFracturePermeability", resourceCulture);
            }
        }
        
        public static string HydraulicFracturePorosity {
            get {
                return ResourceManager.GetString("HydraulicFracturePorosity", resourceCulture);
            }
        }
        
        public static string HydraulicFractureWidth {
            get {
                return ResourceManager.GetString("HydraulicFractureWidth", resourceCulture);
            }
        }
        
        public static string HydrocarbonForm_Hydrocarbon {
            get {
                return ResourceManager.GetString("HydrocarbonForm_Hydrocarbon", resourceCulture);
            }
        }
        
        public static string HydrocarbonForm_NonHydrocarbon {
            get {
                return ResourceManager.GetString("HydrocarbonForm_NonHydrocarbon", resourceCulture);
            }
        }
        
        public static string HydrocarbonPhase {
            get {
                return ResourceManager.GetString("HydrocarbonPhase", resourceCulture);
            }
        }
        
        public static string IceLine {
            get {
                return ResourceManager.GetString("IceLine", resourceCulture);
            }
        }
        
        public static string IconSizeDecrease {
            get {
                return ResourceManager.GetString("IconSizeDecrease", resourceCulture);
            }
        }
        
        public static string IconSizeDecrease_Tooltip {
            get {
                return ResourceManager.GetString("IconSizeDecrease_Tooltip", resourceCulture);
            }
        }
        
        public static string IconSizeIncrease {
            get {
                return ResourceManager.GetString("IconSizeIncrease", resourceCulture);
            }
        }
        
        public static string IconSizeIncrease_Tooltip {
            get {
                return ResourceManager.GetString("IconSizeIncrease_Tooltip", resourceCulture);
            }
        }
        
        public static string IconSizeReset {
            get {
                return ResourceManager.GetString("IconSizeReset", resourceCulture);
            }
        }
        
        public static string IconSizeReset_Tooltip {
            get {
                return ResourceManager.GetString("IconSizeReset_Tooltip", resourceCulture);
            }
        }
        
        public static string IFCOption {
            get {
                return ResourceManager.GetString("IFCOption", resourceCulture);
            }
        }
        
        public static string IFCOption_CalculateIFCseparatelyandaddtoUValue {
            get {
                return ResourceManager.GetString("IFCOption_CalculateIFCseparatelyandaddtoUValue", resourceCulture);
            }
        }
        
        public static string IFCOption_IncludeIFCInUValue {
            get {
                return ResourceManager.GetString("IFCOption_IncludeIFCInUValue", resourceCulture);
            }
        }
        
        public static string IgnoreValidationError {
            get {
                return ResourceManager.GetString("IgnoreValidationError", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }

        public static string Import_LASFileTooltip {
            get {
                return ResourceManager.GetString("Import_LASFileTooltip", resourceCulture);
            }
        }

        public static string Import_Tooltip {
            get {
                return ResourceManager.GetString("Import_Tooltip", resourceCulture);
            }
        }
        
        public static string ImportCatalogButton_Tooltip {
            get {
                return ResourceManager.GetString("ImportCatalogButton_Tooltip", resourceCulture);
            }
        }
        
        public static string ImportCatalogError {
            get {
                return ResourceManager.GetString("ImportCatalogError", resourceCulture);
            }
        }
        
        public static string ImportCatalogFileNotFound {
            get {
                return ResourceManager.GetString("ImportCatalogFileNotFound", resourceCulture);
            }
        }
        
        public static string ImportCatalogNoneFound {
            get {
                return ResourceManager.GetString("ImportCatalogNoneFound", resourceCulture);
            }
        }
        
        public static string ImportCatalogNotCompatible {
            get {
                return ResourceManager.GetString("ImportCatalogNotCompatible", resourceCulture);
            }
        }
        
        public static string ImportCatalogSuccess {
            get {
                return ResourceManager.GetString("ImportCatalogSuccess", resourceCulture);
            }
        }
        
        public static string ImportDuplicatesAction {
            get {
                return ResourceManager.GetString("ImportDuplicatesAction", resourceCulture);
            }
        }
        
        public static string ImportedFile {
            get {
                return ResourceManager.GetString("ImportedFile", resourceCulture);
            }
        }
        
        public static string ImportedFluid {
            get {
                return ResourceManager.GetString("ImportedFluid", resourceCulture);
            }
        }
        
        public static string ImportedFluids_WarningMessage {
            get {
                return ResourceManager.GetString("ImportedFluids_WarningMessage", resourceCulture);
            }
        }
        
        public static string ImportedPVTFluid_WarningMessage {
            get {
                return ResourceManager.GetString("ImportedPVTFluid_WarningMessage", resourceCulture);
            }
        }
        
        public static string ImportFile {
            get {
                return ResourceManager.GetString("ImportFile", resourceCulture);
            }
        }
        
        public static string ImportFromFile {
            get {
                return ResourceManager.GetString("ImportFromFile", resourceCulture);
            }
        }
        
        public static string ImportGasliftInjWarning {
            get {
                return ResourceManager.GetString("ImportGasliftInjWarning", resourceCulture);
            }
        }
        
        public static string ImportGunCatalogSuccess {
            get {
                return ResourceManager.GetString("ImportGunCatalogSuccess", resourceCulture);
            }
        }
        
        public static string Importing {
            get {
                return ResourceManager.GetString("Importing", resourceCulture);
            }
        }
        
        public static string ImportingModel {
            get {
                return ResourceManager.GetString("ImportingModel", resourceCulture);
            }
        }
        
        public static string ImportNetwork {
            get {
                return ResourceManager.GetString("ImportNetwork", resourceCulture);
            }
        }
        
        public static string ImportNetworkCompleted {
            get {
                return ResourceManager.GetString("ImportNetworkCompleted", resourceCulture);
            }
        }
        
        public static string ImportPipesimModelFailed {
            get {
                return ResourceManager.GetString("ImportPipesimModelFailed", resourceCulture);
            }
        }
        
        public static string ImportPipesimModelFinished {
            get {
                return ResourceManager.GetString("ImportPipesimModelFinished", resourceCulture);
            }
        }
        
        public static string ImportPipesimModelStarted {
            get {
                return ResourceManager.GetString("ImportPipesimModelStarted", resourceCulture);
            }
        }
        
        public static string ImportSelectVersion {
            get {
                return ResourceManager.GetString("ImportSelectVersion", resourceCulture);
            }
        }
        
        public static string ImportShapeFile {
            get {
                return ResourceManager.GetString("ImportShapeFile", resourceCulture);
            }
        }
        
        public static string ImportShapeFileCancelled {
            get {
                return ResourceManager.GetString("ImportShapeFileCancelled", resourceCulture);
            }
        }
        
        public static string ImportShapeFileFailed {
            get {
                return ResourceManager.GetString("ImportShapeFileFailed", resourceCulture);
            }
        }
        
        public static string ImportShapeFileFailedWithError {
            get {
                return ResourceManager.GetString("ImportShapeFileFailedWithError", resourceCulture);
            }
        }
    }
}
