namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string CompletionResult_RelativePermiabilityToWater {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Á", 26298), resourceCulture);
        }

        public static string CompletionResult_ReservoirFluidViscosity {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ě", 24212), resourceCulture);
        }

        public static string CompletionResult_RFACB1 {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ĔĸĺħĻĲģľĸĹąĲĤĢĻģĈąđĖĔĕŦ", 343), resourceCulture);
        }

        public static string CompletionResult_Skin_CompactedZoneAroundPerforations {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ě", 24818), resourceCulture);
        }

        public static string CompletionResult_Skin_DamagedWellbore {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ą", 9860), resourceCulture);
        }

        public static string CompletionResult_Skin_DeviationOnly {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ѡ", 18822), resourceCulture);
        }

        public static string CompletionResult_Skin_FracPack {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("РĒ", 3378), resourceCulture);
        }

        public static string CompletionResult_Skin_GravelPack {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ę", 28944), resourceCulture);
        }

        public static string CompletionResult_Skin_PartialPenetrationDeviation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ш", 7576), resourceCulture);
        }

        public static string CompletionResult_Skin_PartialPenetrationOnly {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("µ", 47121), resourceCulture);
        }

        public static string CompletionResult_Skin_PerforationGeometry {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ȴ", 54292), resourceCulture);
        }

        public static string CompletionResult_SkinDepRate {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˲", 58554), resourceCulture);
        }

        public static string CompletionResult_StaticReservoirPressure {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("̧", 53103), resourceCulture);
        }

        public static string CompletionResult_StepSizeForDeltaMPCalculation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("έ", 57028), resourceCulture);
        }

        public static string CompletionResult_TimeToSteadyState {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("٧", 33324), resourceCulture);
        }

        public static string CompletionResult_TotalLiquidMassFlowrate {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ĺ", 39077), resourceCulture);
        }

        public static string CompletionResult_TurbulenceCoefficient {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ǘ", 25092), resourceCulture);
        }

        public static string CompletionResult_TurbulenceCoefficient_Gravel {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ѫ", 17952), resourceCulture);
        }

        public static string CompletionResult_TurbulenceCoefficient_Perforation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ћ", 17995), resourceCulture);
        }

        public static string CompletionResult_TurbulentSkin_DamagedWellbore {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᥥ", 10118), resourceCulture);
        }

        public static string CompletionResult_TurbulentSkin_GravelPack {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("▣", 49847), resourceCulture);
        }

        public static string CompletionResult_TurbulentSkin_Perforation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ỡ", 48070), resourceCulture);
        }

        public static string CompletionResult_UnitsConvertionInMassFlowrate {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ȷ", 56057), resourceCulture);
        }

        public static string CompletionResult_WaterCutAtReservoirCondition {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("٦", 33150), resourceCulture);
        }

        public static string CompletionResult_WaterDensity {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("றĿĲĸĺĵ", 6524), resourceCulture);
        }

        public static string CompletionResult_WaterFlowrateAtPTConcerned {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ສ", 41358), resourceCulture);
        }

        public static string CompletionResult_WaterFormationVolumeFactor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᡎ", 49919), resourceCulture);
        }

        public static string CompletionResult_WaterSaturation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("소", 9954), resourceCulture);
        }

        public static string CompletionResult_WaterViscosity {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ȟȲȴ", 55745), resourceCulture);
        }

        public static string Completions {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("د", 31185), resourceCulture);
        }

        public static string CompletionsRequirePressureMessage {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ت", 31957), resourceCulture);
        }

        public static string CompletionsRequirePressureOrFlowrateMessage {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ց", 20081), resourceCulture);
        }

        public static string CompletionType {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ǿ", 63129), resourceCulture);
        }

        public static string CompletionTypeMethod {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ƽ", 61607), resourceCulture);
        }

        public static string Component {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("·", 12775), resourceCulture);
        }

        public static string ComponentLibrary {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ὤ", 35806), resourceCulture);
        }

        public static string ComponentList {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("࿺", 14347), resourceCulture);
        }

        public static string ComponentModelSettings {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ύ", 50333), resourceCulture);
        }

        public static string ComponentName {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("᧲", 41490), resourceCulture);
        }

        public static string ComponentNew {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ắ", 38356), resourceCulture);
        }

        public static string Components {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ĹļķĵĸĽĦğĵĝĳĲĵĴ", 21342), resourceCulture);
        }

        public static string Composition {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᛸ", 8864), resourceCulture);
        }

        public static string CompositionalFlashingOptions {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ὥ", 58761), resourceCulture);
        }

        public static string CompositionalFluid_ABR {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("þĽĿĭļ", 60225), resourceCulture);
        }

        public static string CompositionalFluidType {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ඈ", 17432), resourceCulture);
        }

        public static string CompositionalMode {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("କ", 2638), resourceCulture);
        }

        public static string CompositionalMode_Tooltip {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ἱ", 25633), resourceCulture);
        }

        public static string CompositionFilter {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ğĮįŭķĻĬ", 46651), resourceCulture);
        }

        public static string Compressibility {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ǎ", 25368), resourceCulture);
        }

        public static string Compressor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ǁ", 20309), resourceCulture);
        }

        public static string Compressor_ABR {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ڔ", 7678), resourceCulture);
        }

        public static string CompressorCatalog {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ē", 1219), resourceCulture);
        }

        public static string CompressorCatalog_Tooltip {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ќ", 45136), resourceCulture);
        }

        public static string CompressorEfficiency {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ἷ", 61963), resourceCulture);
        }

        public static string CompressorEfficiency_Abbreviation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("೑", 61857), resourceCulture);
        }

        public static string CompressorPower {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("๊", 51239), resourceCulture);
        }

        public static string CompressorType_CentrifugalCompressor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("૘", 40112), resourceCulture);
        }

        public static string CompressorType_ReciprocatingCompressor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ό", 64046), resourceCulture);
        }

        public static string Concentration {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("൶", 27877), resourceCulture);
        }

        public static string Condition {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ạ", 47215), resourceCulture);
        }

        public static string ConditionsDoNotMatch {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("૷", 32920), resourceCulture);
        }

        public static string ConduitRoughness {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˙ˬ˥ˮ˭ˠˡˮˮˡˬ", 24367), resourceCulture);
        }

        public static string ConfignEntryMissing {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˛", 25447), resourceCulture);
        }

        public static string Configuration {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ƘƷơƱƠƬƵƤƠƥƩƳ", 13401), resourceCulture);
        }

        public static string ConfigurationOptions {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ѹ", 4355), resourceCulture);
        }

        public static string ConfirmCatalogCloseText {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᔉ", 31969), resourceCulture);
        }

        public static string ConfirmChangeToSimpleBorehole {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ź", 11652), resourceCulture);
        }

        public static string ConfirmDeleteMappedFluid {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("෤", 56839), resourceCulture);
        }

        public static string ConfirmDeleteMappedFluids {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ේ", 32075), resourceCulture);
        }

        public static string ConnectAtOneEnd2 {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ƯƦƬƴƳƴƯƱƵƳƢƲƼƫƦƴƪ", 33871), resourceCulture);
        }

        public static string ConnectedAtOneEnd {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("̞̱̱́̀́͘͘͘ͅͅ", 50734), resourceCulture);
        }

        public static string Connection {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ໞ", 28638), resourceCulture);
        }

        public static string ConnectionLabelsTooltip {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ßĀŶĪŵĴŧŸīŧķĭŸŲŸīŲķŵĦŲķíŸķź", 7391), resourceCulture);
        }

        public static string ConnectionMayBeCompletedAt {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ƨƾƫƚơƣ¹ƷƼơƽƠƫƬƠƪ", 33448), resourceCulture);
        }

        public static string ConnectionMayBeStartedAt {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("̴˓˜˔˚˙ˌˏ˓˔ˊ˦ˍ˜˓ˇ˦˔˙ˏ˔", 51355), resourceCulture);
        }

        public static string ConnectionMayNotStartAndEndAtSameLocation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˓˿˺˾˵˿ˮ˱̈́˕˿ˠ̈́˕˾˵˜˫̀˿˘̈́̄˿˾˺˿̈́˕˾˵ˊ˫ˌ˳˵˿˾˺˿˕̈́˔̈́˳̈́˼˱˾", 50792), resourceCulture);
        }

        public static string ConnectionMayNotStartAndEndWithSameEquipment {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˚˶˷˷˼˺˭˰˶˷˔˸ˠ˗˶˭ˊ˭˸˫˭˘˷˽˜˷˽ˎ˰˭˱ˊ˸˴˼˜˨ˬ˰˩˴˼˷˭", 665), resourceCulture);
        }

        public static string ConnectionNotMade {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ཅ", 12933), resourceCulture);
        }
    }
}
