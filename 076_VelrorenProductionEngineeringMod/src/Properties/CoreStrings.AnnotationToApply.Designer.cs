#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {

        public static string AnnotationType_Internal_Nodes_ShowLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܛ\u06fdܑٜܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪٜܟݾݪܝܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨػDZDZ", 43910), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowLiquidGasRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183ܙ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪٜܜܞٚݪܝܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨػأǏȂ", 51345), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185ܗ\u06fdܙܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪ؞ܵ؁ܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨػاYۚ\u0701\u05fd;?=Ȏh\n\u0628ੳ׿", 20866), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowOilFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ٕ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪٜݕ۝ܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨػ.ٕ۳>_,Ȏ", 46343), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ۑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪٜܵݭݪܝܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨػդ۝\u0892,ǿ\u008dিҢ\u06fd", 47203), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowTemperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("189ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪٜ؞ܯܡܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨ؉ա\u0383\u0381ϖ߱ࠈʣ", 63576), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowWaterCut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("186ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܔܞۜܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨ֬؏ද܄؇ҝ;ΐѮઝଏ", 5436), resourceCulture);
            }
        }
        
        public static string AnnotationType_Internal_Nodes_ShowWaterFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("179ܑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܟټܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙو\u06dd\u06fbٚݨ։\u065cݯΎ:Ǽ\u05fbϐ۽ރʚ\u074a", 48518), resourceCulture);
            }
        }
        
        public static string AnnotationType_Not_Set {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ی\u06fdݮݙو\u06dfٜ؛؞\u06dcٔە؅ܼݪټܙܸڜ؜Ȏऻʶ؀ާѸد҃\u0876ǯȮ\"ʧԽ", 55225), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowFlowingLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("182ݎ\u06fdܘڜܢܑ۞ݕܛ۝ܔܞۜܖܞ؅ܼݪܖܞݕݭ؜۝ݜܟܖۜ؅ݜ۝۝ܚܞ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ۟Ȏੳ", 22290), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowGasFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185,\u06fdܟܞܘ\u06ddܑښܙܟܵ؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ٦֏᭙@\u05fd=⬍Țۯ", 34545), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowGasLiquidRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܘ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ࣋\u08a0ўǻДűǬʙܭ", 54213), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowGasOilRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("184ښ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ\u08af ԒӯΏŎӹ؊,ǿԚప", 19753), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܛ\u06fdܑٜܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪʑդ\u08df\u0874ؖこM%\u0527\u0747H԰\u008d̈́", 42224), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowLiquidGasRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183ܙ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪګࢾߖʱئܖ\u0877ָۯ;ӼʛЈЄʥɪܓ", 46374), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185ܗ\u06fdܙܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ֡؛Ͽҁ֐Ѕȋ\u0381\u008dɷ\u06db࠸ۡ", 19158), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowOilFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ǢǍǍǌǗǂǗǊǌǍǷǚǓǆǼǰǊǍǈǼǰǋǌǔǬǊǏǥǏǌǔǱǂǗǆ", 419), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ۑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ۠\u0528ࠚܫڔ҆Ȏݾݥߜ", 13453), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowTemperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("189ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪ҆௩ৃ֪̈́ǈ\u05fc؃ടԓĈԛ", 59886), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowWaterCut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("186ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪҍඑࡡޏࢀӽԑؽ;Խਠ࿅", 4592), resourceCulture);
            }
        }
        
        public static string AnnotationType_Sink_ShowWaterFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("179ܑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܼݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ݙۜܞ؅ݳڢܜ؜ܰܜۜ؅ݪࡏ܅ࡽ༠٥ҩє߅\u08aeԮ߆", 3601), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowFlowingLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("182ݎ\u06fdܘڜܢܑ۞ݕܛ۝ܔܞۜܖܞ؅ڔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪ٫ԐԉʂӔ\u074e̓ҤѻӠސǿߠ", 39637), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowGasFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185,\u06fdܟܞܘ\u06ddܑښܙܟܵ؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪ۴Ϫ˞ҨӮ࠶ݚ߰\u08bc߯ʯո\u08bd\u07be³", 1716), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowGasLiquidRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܘ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪؼۇʶ\u05efܹ̎طϓˉ֟ӣԈࡗӂϿ\u080a຤", 8504), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowGasOilRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("184ښ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪשኔ؎،৲Ԟ\u0763\u0763ެ੬ޢ੭֯ޜۚ\u07ba", 43744), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܛ\u06fdܑٜܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪճ\u0858ࠂפዳߟނ\u0871\u08ae؀ح׏", 36480), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowLiquidGasRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183ܙ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪг८ΞЯ˲ڥ҂ऑϚࢂԶࡤԏ\u08a3עԚࠖؑ", 27020), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185ܗ\u06fdܙܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪ۪֧\u0890䴉Ԟጻ␄؄֔ᅰ؋ѐ\u0897⓫", 64066), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowOilFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ٕ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪܭࠣޮܞᔮ݅ǁȗ;஖\u08c4਺ࠉ\u0890໩", 60751), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ۑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪτཱཉᵎґ\u0600ׄﮌ\u1ff8䝦\u05fe", 21104), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowTemperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("189ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪߴ\u0870แऴ؆ԔӊԯݽЩ̃ȏया", 41446), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowWaterCut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("186ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪ\u0604⅊कીüึ\u065c\u18dfĥܒѨБ", 9397), resourceCulture);
            }
        }
        
        public static string AnnotationType_Source_ShowWaterFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("179ܑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܔܞڔرܜ؅ݪܖܞݕݭ؍ܖܰܖܞݕݭ؁ۜ؅ݜۥڔܑۥޙޙ؅ݪ丑\u0741ӷ׏\u1cf9⠒\u1cfa㔰̵є", 8272), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowFlowingLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("182ݎ\u06fdܘڜܢܑ۞ݕܛ۝ܔܞۜܖܞ؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏदٽү\"य߅", 9402), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowGasFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185,\u06fdܟܞܘ\u06ddܑښܙܟܵ؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏੴާ܊̂\u20fb؃؇ظ", 21651), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowGasLiquidRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܘ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏऻٱݎܵ:a\u0654ٶҬҷ\u093a\u08d3Է\u0900\u0876", 25898), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowGasOilRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("184ښ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏ\u06dd\u108b\u0871##ƌ؋\u18c2\u1859Ȗ۩ק\u0370༗", 29052), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ܛ\u06fdܑٜܖو\u06dfٜ؛؞\u06dcٔە؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏ${Ћ/$3\u0369Ѕౝʆ\u070dӛ", 41803), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowLiquidGasRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183ܙ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏ\"bӼxפ\u0379Ό°ȵऻ", 1426), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("185ܗ\u06fdܙܖو\u06dfٜ؛؞\u06dcٔە؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠؠܠܟܞ\u0738ܞڝܠ܊Ȏਫ਼\u1af8ఱ//Յ҅#୩\u0897ϭ˥՛ב", 27926), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowOilFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("188ٕ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏ`\u0895ݲ࿌ߵઊǑብ78़۽", 16121), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowWaterCut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("186ܘ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏ*\u0781ѝ\u0897շ$ٸ\u0897೧\u06fc]ѣ", 47091), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowWaterFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("179ܑ\u06fdܛܖو\u06dfٜ؛؞\u06dcٔە؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏ\u172b\u0870࣊#k҆\u05ed\u05edc+'|І\u0870", 11758), resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowWellheadPressure {
            get {
                return ResourceManager.GetString("AnnotationType_Well_ShowWellheadPressure", resourceCulture);
            }
        }
        
        public static string AnnotationType_Well_ShowWellheadTemperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("189ܘ\u06fdܙܞٜܔܚ\u06dfܘܜܙܡ؅ܟܞ؜ې۞ݞܜ؅ݪٗܔܞ\u070bܠܖܢܜ\u0738ܞڝܠ܊Ȏการ\u07ef\u06fe\u06fe@Ӓ⫑\u0892フ᝼\u1ff7\u1ff5ࣺȃ", 57897), resourceCulture);
            }
        }
        
        public static string AnnulusDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("184ڒ\u06fdܛܜܖܟܕ؞܌Ȏ=Ƚߦɨϳі῝ޠϕ\u2e72֕ۦ", 36398), resourceCulture);
            }
        }
        
        public static string AnnulusMaterial {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("190ۛܞܜؚٝܔ܇ܚܙܕ\u06dc؟إܗ؝\u070fܔܠ؞Ȏߦ䉩ԧϗࢂଋњ߁\u05ee#\u0528ވ݋\u05fc", 11738), resourceCulture);
            }
        }
        
        public static string AnnulusMaterialDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183ڈܝܜܙܞܔܟإܗ؝\u070fܔܠ؞Ȏࢳ̂࿑ত׉֜ȕɪ̻lҩԖۖ<", 7475), resourceCulture);
            }
        }
        
        public static string AnnulusMaterialType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("179ښܜܞږܔܙܜ\u074f\u070bܾ؍ܙܞܝܓܟ\u0746ܚܰܗܕػĄɘ…܉\u070cїՆ؟ې𻦎ݐ؃۴ʹ", 51745), resourceCulture);
            }
        }
        
        public static string AnnulusMaterialTypeAboveCement {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("190ۙܚܘܜڜۚܗ:+ܡؗܟؑܞݚܠܡ؋\u0710؝ܕ\u0740܌Ȏ\u074dҵ⚚৅݋\u0b3bݷ઒\u0753ԙ\u158c⚴\u1ccdࡲ؃#ࣷޫɗ", 5318), resourceCulture);
            }
        }
        
        public static string API {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183\"\"؅Ȏࢣ@棌᯲࿌រ\u1ff7Ś", 21484), resourceCulture);
            }
        }
        
        public static string API_EH {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183#؆؅&Ȏࢣ\"5e7G\t\u0d83٥", 24816), resourceCulture);
            }
        }
        
        public static string API_Pen {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("184%؅\"؍ȎࢣYڿ\u0891\u031c\u0889\u0b78k7\u1394o^]֜ޯ", 39195), resourceCulture);
            }
        }
        
        public static string API_RP_Edition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("186\"\"؆؛؍؀ؼȎज़K\b\u08dc+ᖸ~ۗऻ#'՚<=", 9848), resourceCulture);
            }
        }
        
        public static string API19BToRP43 {
            get {
                return ResourceManager.GetString("API19BToRP43", resourceCulture);
            }
        }
        
        public static string API19BToRP43CheckBox {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("189،؜؅ؚ\u0600ۋۊۚ؆ٔؖۉۋۊۅۃۖۙࡑۋۊۅۃۖŊĉҦˇးѴܝ\u064e゜\u08a1៾ϫΣ\u1c63", 12225), resourceCulture);
            }
        }
        
        public static string APIandDODEnum_API {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("174\u0683ă\u0600ء؀؈Ȏߺۻؿƺٜט֝ٚ؟\u0662؋ٛ׮Ƞٌٞ؟١؝\u0604٠ل٠د׺؁׷\u05ed", 9147), resourceCulture);
            }
        }
        
        public static string APIandDODEnum_DeadOilDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("178\u0683ă\u0600ئإؔۏڍؑۄۃ\u06fbۉۈۇۖۉޚڤ،ۜۆۑۛۑ\u06fdۛۊڜیۇܻۜؑܿܝۇڼۅۖ؁Ȏܑܸܘܔ᐀ޖ۹ҋٜ𬦿߯۟ɫȎ֛", 39070), resourceCulture);
            }
        }
        
        public static string APIEH {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("180ǖČĄ\u0600؝ه؜ޙؙؖǶ؝ܸƱƜ٥ؘٖۋۣؖٙڽ؀٘ك؜ܳƩ̓ǜƜҞƙǝ؈؞؆ܷޜӮϰ\u08a8", 2391), resourceCulture);
            }
        }
        
        public static string APIPen {
            get {
                return ResourceManager.GetString("APIPen", resourceCulture);
            }
        }
        
        public static string APITestData {
            get {
                return ResourceManager.GetString("APITestData", resourceCulture);
            }
        }
        
        public static string APITestEdition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183#؆؅&Ȏࢣ\"KeK_B\u0d40੨ܸ?zٲ", 62578), resourceCulture);
            }
        }
        
        public static string ApplicationNameCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("134߶߁ߺ\u07f8ߐ߾\u07fcߍߍ߲ߏߑ߰Ƚȿߏͳࣼ\u0883 Ŵहץ̕࿕\u1ff7\u1ffa", 41596), resourceCulture);
            }
        }
        
        public static string ApplicationOptions_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("226੗؉ځؗؖ\u0600ܒځۿښܗ\u0657ڕܘܛؒȽȮ\u0757پ؛ڿڿشء\u06e5ڼؕ؛ؾܖؙخ>գԑ\u0897۵", 50944), resourceCulture);
            }
        }
        
        public static string ApplicationVersionCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("134߶߁ߺ\u07f8ߐ߾\u07fcߍߍ߲ߏߑ߰Ƚȿߏͳࣼ\u08cc̊\u0755Ɽղࢦ\u0897\u0953\u0895", 50333), resourceCulture);
            }
        }
        
        public static string Apply {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("238߲\u07f1ߍߗߐߐߏχȿߐߺÄƎ࿅ᠢ\u1ad3", 41745), resourceCulture);
            }
        }
        
        public static string Apply_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("182٘\u0674ڀ؜\u0600ؕإٌؚܜܑܗܑܑ؛۝Ʌ؃ڙ؆ٖ؃֏ְޜش܃ڙ؅؁ؚۆࡐڙܘޣܑۄلܙئ", 27866), resourceCulture);
            }
        }
        
        public static string ApplyAllCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("173ݯݽݲݺݷޯݴݾȽݏ߻߶ߺ߸߳߻ͺ߾߷͹݉ݕ݌ݏݟ", 57696), resourceCulture);
            }
        }
        
        public static string ApplyDefaultCorrelationToAllWarning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("183Țșșȏ\u0207ɏșȑȑ\u024d͉ɓȊɈɇȞȈȊþȎɇȌɓ\u0205ɈȌȑȄɏɓ\u0203ɍȎáɍɉφɌÑȌȄrȎȌȏɈȉσʭɏȈɊȄɏȓrȑȍȓȃɇȔɋ˅", 41803), resourceCulture);
            }
        }
        
        public static string ApplyDefaultCorrosionToAllWarning {
            get {
                return ResourceManager.GetString("ApplyDefaultCorrosionToAllWarning", resourceCulture);
            }
        }
        
        public static string ApplyDefaultHeatTransferToAllWarning {
            get {
                return ResourceManager.GetString("ApplyDefaultHeatTransferToAllWarning", resourceCulture);
            }
        }
        
        public static string ApplyGlobalCorrelation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("213ڇߪ\u07fa߶ߤ\u07f8\u07fbߑ\u07fa߲߹ߺߤۼ߯ߴ߽\u07f8Ϲ۵ߪߺ߲\u07fa߾ͻߺߺߩߺߩߴߺ߫߶߮߯", 5946), resourceCulture);
            }
        }
        
        public static string ApplyGlobalCorrelation_Tooltip {
            get {
                return ResourceManager.GetString("ApplyGlobalCorrelation_Tooltip", resourceCulture);
            }
        }
    }
}
