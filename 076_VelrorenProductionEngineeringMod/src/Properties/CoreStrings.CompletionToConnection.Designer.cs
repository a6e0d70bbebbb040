namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string CompletionResult_RelativePermiabilityToWater {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Á", 26298), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_ReservoirFluidViscosity {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ě", 24212), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_RFACB1 {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ĔĸĺħĻĲģľĸĹąĲĤĢĻģĈąđĖĔĕŦ", 343), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_CompactedZoneAroundPerforations {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ě", 24818), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_DamagedWellbore {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ą", 9860), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_DeviationOnly {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ѡ", 18822), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_FracPack {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("РĒ", 3378), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_GravelPack {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ę", 28944), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_PartialPenetrationDeviation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ш", 7576), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_PartialPenetrationOnly {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("µ", 47121), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_Skin_PerforationGeometry {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ȴ", 54292), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_SkinDepRate {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˲", 58554), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_StaticReservoirPressure {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("̧", 53103), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_StepSizeForDeltaMPCalculation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("έ", 57028), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TimeToSteadyState {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("٧", 33324), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TotalLiquidMassFlowrate {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ĺ", 39077), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TurbulenceCoefficient {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ǘ", 25092), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TurbulenceCoefficient_Gravel {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ѫ", 17952), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TurbulenceCoefficient_Perforation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ћ", 17995), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TurbulentSkin_DamagedWellbore {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᥥ", 10118), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TurbulentSkin_GravelPack {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("▣", 49847), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_TurbulentSkin_Perforation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ỡ", 48070), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_UnitsConvertionInMassFlowrate {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ȷ", 56057), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_WaterCutAtReservoirCondition {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("٦", 33150), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_WaterDensity {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("றĿĲĸĺĵ", 6524), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_WaterFlowrateAtPTConcerned {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ສ", 41358), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_WaterFormationVolumeFactor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᡎ", 49919), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_WaterSaturation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("소", 9954), t2u3g5nvnox_t0j);
        }

        public static string CompletionResult_WaterViscosity {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ȟȲȴ", 55745), t2u3g5nvnox_t0j);
        }

        public static string Completions {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("د", 31185), t2u3g5nvnox_t0j);
        }

        public static string CompletionsRequirePressureMessage {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ت", 31957), t2u3g5nvnox_t0j);
        }

        public static string CompletionsRequirePressureOrFlowrateMessage {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ց", 20081), t2u3g5nvnox_t0j);
        }

        public static string CompletionType {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ǿ", 63129), t2u3g5nvnox_t0j);
        }

        public static string CompletionTypeMethod {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ƽ", 61607), t2u3g5nvnox_t0j);
        }

        public static string Component {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("·", 12775), t2u3g5nvnox_t0j);
        }

        public static string ComponentLibrary {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ὤ", 35806), t2u3g5nvnox_t0j);
        }

        public static string ComponentList {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("࿺", 14347), t2u3g5nvnox_t0j);
        }

        public static string ComponentModelSettings {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ύ", 50333), t2u3g5nvnox_t0j);
        }

        public static string ComponentName {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("᧲", 41490), t2u3g5nvnox_t0j);
        }

        public static string ComponentNew {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ắ", 38356), t2u3g5nvnox_t0j);
        }

        public static string Components {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ĹļķĵĸĽĦğĵĝĳĲĵĴ", 21342), t2u3g5nvnox_t0j);
        }

        public static string Composition {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᛸ", 8864), t2u3g5nvnox_t0j);
        }

        public static string CompositionalFlashingOptions {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ὥ", 58761), t2u3g5nvnox_t0j);
        }

        public static string CompositionalFluid_ABR {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("þĽĿĭļ", 60225), t2u3g5nvnox_t0j);
        }

        public static string CompositionalFluidType {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ඈ", 17432), t2u3g5nvnox_t0j);
        }

        public static string CompositionalMode {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("କ", 2638), t2u3g5nvnox_t0j);
        }

        public static string CompositionalMode_Tooltip {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ἱ", 25633), t2u3g5nvnox_t0j);
        }

        public static string CompositionFilter {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ğĮįŭķĻĬ", 46651), t2u3g5nvnox_t0j);
        }

        public static string Compressibility {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ǎ", 25368), t2u3g5nvnox_t0j);
        }

        public static string Compressor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ǁ", 20309), t2u3g5nvnox_t0j);
        }

        public static string Compressor_ABR {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ڔ", 7678), t2u3g5nvnox_t0j);
        }

        public static string CompressorCatalog {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ē", 1219), t2u3g5nvnox_t0j);
        }

        public static string CompressorCatalog_Tooltip {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ќ", 45136), t2u3g5nvnox_t0j);
        }

        public static string CompressorEfficiency {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ἷ", 61963), t2u3g5nvnox_t0j);
        }

        public static string CompressorEfficiency_Abbreviation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("೑", 61857), t2u3g5nvnox_t0j);
        }

        public static string CompressorPower {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("๊", 51239), t2u3g5nvnox_t0j);
        }

        public static string CompressorType_CentrifugalCompressor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("૘", 40112), t2u3g5nvnox_t0j);
        }

        public static string CompressorType_ReciprocatingCompressor {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ό", 64046), t2u3g5nvnox_t0j);
        }

        public static string Concentration {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("൶", 27877), t2u3g5nvnox_t0j);
        }

        public static string Condition {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ạ", 47215), t2u3g5nvnox_t0j);
        }

        public static string ConditionsDoNotMatch {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("૷", 32920), t2u3g5nvnox_t0j);
        }

        public static string ConduitRoughness {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˙ˬ˥ˮ˭ˠˡˮˮˡˬ", 24367), t2u3g5nvnox_t0j);
        }

        public static string ConfignEntryMissing {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˛", 25447), t2u3g5nvnox_t0j);
        }

        public static string Configuration {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ƘƷơƱƠƬƵƤƠƥƩƳ", 13401), t2u3g5nvnox_t0j);
        }

        public static string ConfigurationOptions {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ѹ", 4355), t2u3g5nvnox_t0j);
        }

        public static string ConfirmCatalogCloseText {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ᔉ", 31969), t2u3g5nvnox_t0j);
        }

        public static string ConfirmChangeToSimpleBorehole {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ź", 11652), t2u3g5nvnox_t0j);
        }

        public static string ConfirmDeleteMappedFluid {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("෤", 56839), t2u3g5nvnox_t0j);
        }

        public static string ConfirmDeleteMappedFluids {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ේ", 32075), t2u3g5nvnox_t0j);
        }

        public static string ConnectAtOneEnd2 {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ƯƦƬƴƳƴƯƱƵƳƢƲƼƫƦƴƪ", 33871), t2u3g5nvnox_t0j);
        }

        public static string ConnectedAtOneEnd {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("̞̱̱́̀́͘͘͘ͅͅ", 50734), t2u3g5nvnox_t0j);
        }

        public static string Connection {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ໞ", 28638), t2u3g5nvnox_t0j);
        }

        public static string ConnectionLabelsTooltip {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ßĀŶĪŵĴŧŸīŧķĭŸŲŸīŲķŵĦŲķíŸķź", 7391), t2u3g5nvnox_t0j);
        }

        public static string ConnectionMayBeCompletedAt {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("Ƨƾƫƚơƣ¹ƷƼơƽƠƫƬƠƪ", 33448), t2u3g5nvnox_t0j);
        }

        public static string ConnectionMayBeStartedAt {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("̴˓˜˔˚˙ˌˏ˓˔ˊ˦ˍ˜˓ˇ˦˔˙ˏ˔", 51355), t2u3g5nvnox_t0j);
        }

        public static string ConnectionMayNotStartAndEndAtSameLocation {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˓˿˺˾˵˿ˮ˱̈́˕˿ˠ̈́˕˾˵˜˫̀˿˘̈́̄˿˾˺˿̈́˕˾˵ˊ˫ˌ˳˵˿˾˺˿˕̈́˔̈́˳̈́˼˱˾", 50792), t2u3g5nvnox_t0j);
        }

        public static string ConnectionMayNotStartAndEndWithSameEquipment {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("˚˶˷˷˼˺˭˰˶˷˔˸ˠ˗˶˭ˊ˭˸˫˭˘˷˽˜˷˽ˎ˰˭˱ˊ˸˴˼˜˨ˬ˰˩˴˼˷˭", 665), t2u3g5nvnox_t0j);
        }

        public static string ConnectionNotMade {
            get => ResourceManager.GetString(JetBrains.Annotations.StringDecryptor.Decrypt("ཅ", 12933), t2u3g5nvnox_t0j);
        }
    }
}
