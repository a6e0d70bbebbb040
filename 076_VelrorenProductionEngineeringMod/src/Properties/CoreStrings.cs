/*
 * Serves localized display text through static read-only properties, each of which passes a
 * literal and an integer to dh17u8.mf5ztghr and uses the string it returns as the resource name
 * for ResourceManager.GetString under resourceCulture. No getter stores its result, so every read
 * repeats both the key computation and the lookup. The properties share only ResourceManager and
 * resourceCulture. No getter calls another, and they can be read in any order.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    /// <summary>
    ///   Strongly-typed and parameterized string resources.
    /// </summary>
    public partial class CoreStrings {
        
        /// <summary>
        /// Every getter below has this shape. Only the value returned by mf5ztghr reaches GetString
        /// as the name, so the property's own name is never used as the resource key.
        /// </summary>
        public static string ESPDPostESPPTPlot_Header {
            get {
                // The global:: qualifier makes JetBrains resolve from the root namespace, so a
                // JetBrains namespace or type declared under Velroren or its child namespaces
                // cannot capture this call. Only the first three getters use the qualifier.
                return ResourceManager.GetString(global::JetBrains.Annotations.dh17u8.mf5ztghr("\u009d\0\u0083\0\u0087\0̘\0\u009f\0\u009bĚ̐̎̚̕̚̚̚વ൬ࢱⴱ㖱দ൱\u0c57ന઱ⲱܠⶱ䐱三\u06f2\u0c2b⮱㜱റޱ䦱\u084a", 28407), resourceCulture);
            }
        }
        
        /// <summary>
        /// The first argument here is two string literals joined with +. C# treats that as one
        /// constant string, so splitting it across lines changes nothing about the value mf5ztghr
        /// receives.
        /// </summary>
        public static string ESPDPowerFactor {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.dh17u8.mf5ztghr("ՓԓԬԭԯԽԳԵԩԧԱԿ淬浱昱帱嘱䲱ࢱὅ氱ԱࢱߡœґҌҍҋұҷƐҬһҵ塱Ѱ"  +
                        "㚱ˠȖȊ泱Ʊ", 12860), resourceCulture);
            }
        }
        
        public static string ESPDPreESPNodalPlot_Header {
            get {
                return ResourceManager.GetString(global::JetBrains.Annotations.dh17u8.mf5ztghr("%#$!$#\u001f%)'&$0 \u001c!)$ $#&&( ,.+'M仱౨\u0c27\u0c72ᗵ\u0c17ຨ⒫ࢩᎫѩ᲏୫\u0c2eढ\u0c27титᛱᥱⱱჹѱҕ\u0c27Ԑ\u057c܍㴱㪱ش౩䆱&,,- -,/1/.,2;=<7̛̙̝̞̖̙̝̞̑̌̆̏̍̐̐̏̒̐̊̔̚̚̚̚̚̚̕̚̚̚मҝӗӟ㆕΅맱䖱䞱", 22131), resourceCulture);
            }
        }
        
        /// <summary>
        /// From here on, JetBrains is written without global::. Name lookup therefore checks each
        /// enclosing namespace, from
        /// Velroren.Production.Engineering.Model.StandardDomain.Properties outward, before it
        /// reaches the root JetBrains namespace.
        /// </summary>
        public static string ESPDProdRate {
            get {
                // GetString returns null when the name is absent from the resource set for
                // resourceCulture, from its parent cultures and from the neutral resources. That
                // null is handed to the caller as is.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㕩橩瑩扩礩瑩牥慴", 1768), resourceCulture);
            }
        }
        
        /// <summary>
        /// ESPDPump and the properties whose names extend it are separate lookups with their own
        /// argument pairs. Nothing here derives one property's text from another's, so each entry
        /// must exist in the resources on its own.
        /// </summary>
        public static string ESPDPump {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㇆酆農農", 8397), resourceCulture);
            }
        }
        
        /// <summary>
        /// A long first argument does not change how GetString is called. Header properties such as
        /// this one follow the same single lookup as the short labels.
        /// </summary>
        public static string ESPDPumpCatalogPerfPlot_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䌨倨唨偨⤨䀨刨吨嘨娨能动娨匨堨嘨夨命协䘨半嘨夨娨䬨嫨唨儨专嬨⸨嬨椨嬨嬨儨唨夨夨储嬨儨刨嘨儨洨户弨儨布协儨唨帨ꌨ্屨̷̛̛̥̬̺̥̬̟̻̥", 124), resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal and 22268 must stay together as this getter's pair. Moving either one to
        /// another property would point that property at a different resource name.
        /// </summary>
        public static string ESPDPumpCatalogVariancePlot_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䤁⬁䄁䬁\u0aae弁嬁䘁崁椁䄁㬁夁䘁ไᜁạᘁᜁ㬁ඁᐁᐁ⤁წ壁封⬁⬁ᘁ⬁⤁嬁", 22268), resourceCulture);
            }
        }
        
        /// <summary>
        /// resourceCulture is read at each access, not captured once. If its value differs between
        /// two reads of ESPDPumpDepth, the two results can come from different culture resource
        /// sets.
        /// </summary>
        public static string ESPDPumpDepth {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㇤酤盤開", 7620), resourceCulture);
            }
        }
        
        /// <summary>
        /// If the entry found under the computed name holds an object that is not a string,
        /// GetString throws InvalidOperationException instead of converting it. This getter does
        /// not catch the exception.
        /// </summary>
        public static string ESPDPumpDischargePressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ĬĺĹĭĹĜĄęĭĀĚĊāĈěĎČĹěČĚĚĜěČ", 361), resourceCulture);
            }
        }
        
        public static string ESPDPumpDischargeTemp {
            get {
                // When resourceCulture is null, GetString falls back to the current thread's UI
                // culture, so the text returned then depends on the calling thread.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˥̥ΥΥ˝̹̣̣̘ͣͳΥͳΦΦ̹̽΋̥Ͷ˽̛̹ʦͳͷͳ", 57309), resourceCulture);
            }
        }
        
        public static string ESPDPumpDP {
            get {
                // A short literal still goes through the full lookup. The cost of a read is the
                // same whatever the length of the text that comes back.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("െഒൡഒഓ൛", 59882), resourceCulture);
            }
        }
        
        public static string ESPDPumpEff {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㇝初吝开开", 22285), resourceCulture);
            }
        }
        
        public static string ESPDPumpIntakeTemp {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("□廡嗡嘡嗡叡嗡吡ぬ঺ʶʰȶÕʺԕ", 43449), resourceCulture);
            }
        }
        
        /// <summary>
        /// The run of spaces in the middle of this literal is part of the argument. Trimming or
        /// collapsing it would alter what mf5ztghr receives.
        /// </summary>
        public static string ESPDPumpSelectionQuickTip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̷̸̷̡̢̤̟̼̝̼̲̙̥̳̬̞̣̣̓̓̾̏ৰ\u09fd\u09fd\u09ed১ৱ\u09f2\u09fe\u09ec\u09ee\u09f9\u09fc\u09ff\u09ed൞൬൭൧൴൵൦൤\u0d40൝൧൴൰   ൬൪൬൧൮൯൮൧൫൰൬", 44933), resourceCulture);
            }
        }
        
        public static string ESPDPumpSpeed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㇎匎唎匎娎", 28478), resourceCulture);
            }
        }
        
        public static string ESPDReqDPAtDesignRate {
            get {
                // As in ESPDPumpSelectionQuickTip, the embedded spaces belong to the argument and
                // must be kept exactly as written.
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ୱ୭ଵ୭୭ୟ୤  ୭୤  ୵୴     ୢ୯ୢ୫୥", 47097), resourceCulture);
            }
        }
        
        public static string ESPDReqHead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("याथोजे", 59811), resourceCulture);
            }
        }
        
        public static string ESPDReqPower {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ൔಔපටඑණ", 60924), resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found for the requested culture or the neutral culture,
        /// GetString throws MissingManifestResourceException instead of returning null. That
        /// exception reaches callers of any getter here.
        /// </summary>
        public static string ESPDStageByStage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɱȱǧǶȲǵǭǭȣȱǾǵȱǭǱ˧˴˵˦", 51673), resourceCulture);
            }
        }
        
        public static string ESPDTotalDynHead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䵛峛嵛彛嵛孛毛執䵛媛供䤛ᤛ䵛䮛婛峛崛嶛", 43607), resourceCulture);
            }
        }
        
        public static string ESPDViscCorrection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㇗列吗开众搗开昗搗堗唗事夗开吗搗圗䲗嫗事", 6186), resourceCulture);
            }
        }
        
        public static string ESPGasSeparatorPresent {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("偄唄帄けけ唄倄嘄䈄8倄嘄唄䘄嚄䈄各倄億嘄㔄娄傄嘄唄", 62062), resourceCulture);
            }
        }
        
        /// <summary>
        /// ESPManufacturer and FCValveManufacturer use different argument pairs and so different
        /// entries. Editing the resource behind one leaves the other unchanged.
        /// </summary>
        public static string ESPManufacturer {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㥎㭎㍎㉎㑎㝎㡎縎㇎㑎㡎㭎㙎㝎㕎㙎㑎", 59918), resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers compile against property names, not resource keys. Renaming ESPMaxFlowrate or
        /// ESPMinFLowrate means updating every reference, while the resource entry it reads stays
        /// the same.
        /// </summary>
        public static string ESPMaxFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ፐᖐᕒᥐᑐᕒᅐᐐᙐᅐᔒάᥐ᭑Ᏼᅐ᱐ᝒᘒᘒ", 34306), resourceCulture);
            }
        }
        
        public static string ESPMinFLowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ୱ୶ୱ୶ଦଠରବ", 46387), resourceCulture);
            }
        }
        
        public static string ESPModel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㙸㵸㼺㕸㥸知㰸㕸㙸", 25544), resourceCulture);
            }
        }
        
        public static string ESPMotor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䓮嗮䚫嗮嚮匮", 31270), resourceCulture);
            }
        }
        
        public static string ESPMotorCatalog {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̶̠̣̜̜̰̟̜̾̇́̒̇̒̔", 883), resourceCulture);
            }
        }
        
        /// <summary>
        /// ESPOverrideSlippageFactor and ESPSlippageFactor are independent lookups. Neither falls
        /// back to the other when its own entry is missing.
        /// </summary>
        public static string ESPOverrideSlippageFactor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("氎汎沎溎氎漎氎導趎瀎汎沎屎漎導導氎后位氎后溎氎氎汎泎氎洎滎月氎", 25733), resourceCulture);
            }
        }
        
        /// <summary>
        /// ESPSelectionToolTipDiameterMsg and ESPSelectionToolTipFlowrateMsg are written with
        /// exactly this casing. C# member names are case-sensitive, so callers must match it.
        /// </summary>
        public static string ESPSelectionToolTipDiameterMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㱽㭱㱽㱽㩱䩠㱽㵱伦作㱽㵱㷱㥱㙱㵱㑱㵱㹱㵱㱽㭱㷱㑱㺠㵱㩱㝱㭱㍱㑱㵱㱽㍱㵱㝱㍱否㭱㕱㩱㩱㭱㱽吞崦", 13867), resourceCulture);
            }
        }
        
        public static string ESPSelectionToolTipFlowrateMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("伱值买买称称許伱溱啱由称吱俱匱失割诱用称胱称植匱漱失傱吱漱失割漱漱伱胱許値傱漱伱話漱許吱漱失吱漱漱漱判匱買亱", 63843), resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager keeps the resource sets it has loaded. The first read in a culture loads
        /// that culture's set, and later getters reuse it.
        /// </summary>
        public static string ESPSeparatorEfficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䣐䳐䫐䳐䷐䯐䣐䷐䳐䯐䦐䯐䯐䦐䷐䩐伐䫐䳐䯐䯐䳐伐䫐㩐", 45804), resourceCulture);
            }
        }
        
        public static string ESPSlippageFactor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("伱傱厱列伱丱宱吱厱列伱丱ţĩħŭ丱圱廱就割伱冱匱圱", 63856), resourceCulture);
            }
        }
        
        public static string ESPSpeed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("亏临丏傏亏値印", 65007), resourceCulture);
            }
        }
        
        public static string ESPStages {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㥞歞椞歞", 18542), resourceCulture);
            }
        }
        
        /// <summary>
        /// EspSurfacePower is a distinct member from ESPSurfacePowerCorrection and shares no text
        /// with it. Because member names are case-sensitive, callers must write EspSurfacePower
        /// exactly.
        /// </summary>
        public static string EspSurfacePower {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䥱寱丱Ų氱就厱吱", 30328), resourceCulture);
            }
        }
        
        public static string ESPSurfacePowerCorrection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("⭯⭼⭵⭼㩼⭼⼹⭯⽹⧼⭼冼⭯⌼♤㵤冼⭯⭼", 43585), resourceCulture);
            }
        }
        
        /// <summary>
        /// ESPViscosityCorrection, ESPViscosityCorrectionFactor and ESPDViscCorrection are three
        /// separate entries. Localizing one does not localize the others.
        /// </summary>
        public static string ESPViscosityCorrection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("怓渓滓渓怓漓洓匓止渓渓渓洓爓渓洓吓渓洓洓渓", 30979), resourceCulture);
            }
        }
        
        public static string ESPViscosityCorrectionFactor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㵸儸嵸常儸崸弸凿崸强益仸嵸嵸嵸强弸崸崸嵸号嵸嵸强崸弸", 49402), resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other Header properties, this returns only the text. Where it is shown is
        /// decided entirely by the caller.
        /// </summary>
        public static string ESPWellPerformance_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㩐价刐俐价䙐价䙐割刐儐丙䙐俐价䙐价儐䙐價", 17936), resourceCulture);
            }
        }
        
        public static string EvidenceOfBlackPowderOrDebris {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㽷廷嵷廷帷嵷強夷德嵷夷样夷巷常巷德粉吷帷帷嵷素帷崿崿", 59937), resourceCulture);
            }
        }
        
        /// <summary>
        /// Inside CoreStrings, the simple name Exception used as a value refers to this string
        /// property. In type positions, such as a catch clause, the name still finds
        /// System.Exception through the using directive.
        /// </summary>
        public static string Exception {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䍚埚娚才", 35763), resourceCulture);
            }
        }
        
        public static string ExceptionMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 238), resourceCulture);
            }
        }
        
        public static string Existing {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("♖☖❗▒❌▒☀❌❔❔", 55026), resourceCulture);
            }
        }
        
        /// <summary>
        /// Exit and Exit_Tooltip are fetched separately. ResourceManager falls back per name, so if
        /// only one of them is localized for a culture, the two texts can come from different
        /// cultures.
        /// </summary>
        public static string Exit {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("、、㵁", 19179), resourceCulture);
            }
        }
        
        public static string Exit_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u08ff\u08ff\u08c9\u08ed\u08fc\u08c1\u008f\u08ff\u08f5\u08f7\u08fc\u08fc\u08fe\u08f8\u0816\u08c9\u08e6\u008f\u08f7\u08c9\u08fa\u08e0\u08f5\u008f\u08fc\u08f7", 39497), resourceCulture);
            }
        }
        
        public static string Expander {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("偌俌僌割倌倌外哌奌厌", 38320), resourceCulture);
            }
        }
        
        public static string Expander_ABR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䝾兾哾举兾", 21539), resourceCulture);
            }
        }
        
        /// <summary>
        /// Export and the properties whose names begin with it are each resolved on their own.
        /// Getting one of them never loads or checks any other.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("♯❯┎℣", 56922), resourceCulture);
            }
        }
        
        public static string Export_EngineKeywords {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䊖㖖㈕㞖㊖㞖㆕㛙㚕㏕㊖㆕㎕䈖㍕㜕㆕㖖㊖㔖㆕㜕㜕㜕㆕", 30954), resourceCulture);
            }
        }
        
        public static string Export_EngineKeywords_Completed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38576), resourceCulture);
            }
        }
        
        /// <summary>
        /// The Export_EngineKeywords group (the base, _Completed, _Error and _Tooltip) is four
        /// unrelated lookups. A missing error or tooltip entry yields null, not the base text.
        /// </summary>
        public static string Export_EngineKeywords_Error {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("娅夅天夅堅夅开堅夅娅堅夅娅夅充堅娅夅夅夅夅夅夅堅娅夅堅夅包弅嬅堅弅夅开夅", 39545), resourceCulture);
            }
        }
        
        public static string Export_EngineKeywords_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("⣥␥⣥⣥ы┥⣥⣅▥┥⣐┥⣎┥⣐┥⣎┥⣐▥┥┥⣯┥接␥⣥╥┥┥╥┥┥╥┥嫥⣥⣎⣥㾥╮┥┥╥┥", 59345), resourceCulture);
            }
        }
        
        public static string ExportCatalog_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ಂಘ಻ಖಗಔ಻ಘಡಌಕ಻ಀ಻ಁಔಝಜ಻ಔ಻ಖಘ಻ಗಔಟಀಜ಻಄಼ಜಗಥ಻ಓಜ಻ಌ಼ಊಗಔ಼಻ಔಉಖಗಔ಻ಔ಼", 62148), resourceCulture);
            }
        }
        
        /// <summary>
        /// ExportedOK, ExportedSuccessfully, ExportSuccessful and ExportFailed are distinct
        /// properties with distinct arguments. A caller must pick the exact one whose entry holds
        /// the wanted text.
        /// </summary>
        public static string ExportedOK {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("⬁⤇Ⰴ⨇", 27430), resourceCulture);
            }
        }
        
        public static string ExportedSuccessfully {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ぜ\u303b\u303d\u3022\u3094\u309c\u3091\u30a4\u30a6\u3094\u3094\u3096\u3090\u30ae\u301f\u30ad\u3091\u30ba\u309e\u3094\u30a4   ゚", 15392), resourceCulture);
            }
        }
        
        public static string ExportFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ଂଠّଠ଴ّଠହଠହ଻ّଠ଴ل଴଺ّଠ଴଺ل଴଺ଡّଠଳ଴ଠ଺ّଠଡ଺଺଺", 46772), resourceCulture);
            }
        }
        
        public static string Exporting {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䯄䳄䶇䯄䵄䳄䯄", 37058), resourceCulture);
            }
        }
        
        public static string ExportSuccessful {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 15312), resourceCulture);
            }
        }
        
        public static string ExportToExcel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("♯⨯╯➷⨯⨯㥯⨤┯⨫⨯☯➽⨻⨯⨰⨯╦╺⨯", 62831), resourceCulture);
            }
        }
        
        public static string ExportUnitButtonToolTip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ᣌ⳦᳞ᣎᣌ᳎᳠ᣁᣌ᳊⳦᳞᳒ᢇ⳦ᢋᢏ⳦᳔ᣉᣏ⳦ᣎ᳎᳠ᣎ᳊", 8969), resourceCulture);
            }
        }
        
        public static string ExportWithEllipses {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䳫䳉䴚䳫䲉䳫", 12083), resourceCulture);
            }
        }
        
        /// <summary>
        /// Factor is a general-purpose entry. Nothing in this class links it to the ESP…Factor
        /// properties above, which have their own entries.
        /// </summary>
        public static string Factor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ဇ၇၊ဌ\u109cဟ၇", 26295), resourceCulture);
            }
        }
        
        public static string FailedSim {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("↮Ⓖ℮℮⍢", 64278), resourceCulture);
            }
        }
        
        /// <summary>
        /// FailedToInstallPerforation and FailedToUpdatePerforation return the stored text
        /// unchanged. Any filling in of values, if the text needs it, is the caller's job.
        /// </summary>
        public static string FailedToInstallPerforation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("଱த௱داத௱ஜௐச௱஢௱஥௱஡௱ம ஥௱஑஄ௐஙௐ஥௱ங஢௱஭௱௰௱ஜ௰", 64848), resourceCulture);
            }
        }
        
        public static string FailedToUpdatePerforation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㬄䨄䠄䠯䴄䠯䬄丄䬄湄䠯㬄䠯䨄㰄㬄㸝䠯䤄㬄䨄㰄㼑㸄䨄㌄≯㰄丄ぶ㬄㸄㼑㸄㘄㸄屄㬄䰄䰄䰄", 22527), resourceCulture);
            }
        }
        
        public static string FCMatchingTaskName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("⺖ҖԖԣ⺖\u0564Ցԣը", 26709), resourceCulture);
            }
        }
        
        /// <summary>
        /// FCV and the FCValve… properties are separate entries. The longer names do not build on
        /// FCV's text.
        /// </summary>
        public static string FCV {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ഗഞലൗഞഭൗഞലൗഞ൞൚ഞൠൌൗഞ൅ല評൞൘͒൵൵൵൵൵൵ϥ൵൵൵൵൵൵൵൵ка൵൵൵൵൵", 63106), resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore in FCValveCoefficient_GasFlowCoefficient is part of the member name only.
        /// The resource name comes solely from the literal and 59738.
        /// </summary>
        public static string FCValveCoefficient_GasFlowCoefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㊲䆲㖲䢲ㆲㆲㄱ䆲ㆲ㖲䮲㖲ㆲ㎲㎲䮲ㄱ䆲ㆲ䞲ㆲ㎲ㆲ㊲䲲ㆲ㎲ㆲ㺲䆲㜲㺲", 59738), resourceCulture);
            }
        }
        
        public static string FCValveCoefficient_LiquidFlowCoefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("➩⾩ぷ⾩⊩⌜⾩⎩Ⴉ⌜♩⤩♩♩⊩⌜❩♩⤩⤩❩⌜⤩⎩", 64005), resourceCulture);
            }
        }
        
        public static string FCValveCoefficient_OpeningArea {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("⤪❪⮪❪❪⌝⌢✪⼝❪❪❪⮪⌝❪⤮⤮", 62636), resourceCulture);
            }
        }
        
        public static string FCValveManufacturer {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ኊጊ፣ጌፙጸጊ፵ጴኣቚ፼ጚጴ", 16079), resourceCulture);
            }
        }
        
        public static string FCValveModel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("␢⢢⚿⦢⎢ⲋ", 62776), resourceCulture);
            }
        }
        
        /// <summary>
        /// A read of FCValveNominalDiameter performs exactly one GetString call. No unit or format
        /// is attached here.
        /// </summary>
        public static string FCValveNominalDiameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ೢ݅\u0ce9ೢೢܡܱܵ ೅Σ೟ೢگݖె أূͲ\u0c29೯ͲΥ", 46846), resourceCulture);
            }
        }
        
        public static string FCValveType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("⪣Ᵽ⨣", 38683), resourceCulture);
            }
        }
        
        public static string FewerBCWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43620), resourceCulture);
            }
        }
        
        /// <summary>
        /// Field and Field_Label are two entries with their own argument pairs. Callers decide
        /// which one a given control shows.
        /// </summary>
        public static string Field {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("͖̖Ι͖̐̌", 34120), resourceCulture);
            }
        }
        
        public static string Field_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̞̔ΙΜ̈̐΂̞", 34529), resourceCulture);
            }
        }
        
        public static string File {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("✦✴✻✤✴", 56946), resourceCulture);
            }
        }
        
        /// <summary>
        /// FileMode and FileMode_Tooltip are independent lookups, as with Exit and Exit_Tooltip.
        /// </summary>
        public static string FileMode {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("、、㾌♌㯹㾌㴹", 19177), resourceCulture);
            }
        }
        
        public static string FileMode_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䯊䯖䯕䯞䰓䯕䯔䯚\u316d䯔䭟䯚䯒䯚䮀䯕䯊\u316d䯕䯒䯖䮍䯒䯚䯙䰀䯒䯞䯕䯔䮂\u316d䯞䯒\u316d䯊䯖䰀䯚\u316d䯕䯔䯊䯚䯖䯚䮍䯒䯟\u316d䯚", 47707), resourceCulture);
            }
        }
        
        /// <summary>
        /// The two FilmCoeffMethod_ properties are parallel lookups. Adding another choice of this
        /// kind means adding a property of the same shape plus its resource entry.
        /// </summary>
        public static string FilmCoeffMethod_Kaminsky {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("൚ൠൟ൧ඛ൬൱ൡර൴൰൧ൠබඛൟ൭බොඖ൷ൣඔඛ൰ൡ൭ඖ൭ඒඛඔේඖඕ", 34026), resourceCulture);
            }
        }
        
        public static string FilmCoeffMethod_Kreith {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ℴℸ⅏ℽℿⅇℹ⅊ⅇ℟ⅇⅉℳⅉℿⅆ⅌⅊ℹℳℿℵℽ⅌ⅇ⅊", 51255), resourceCulture);
            }
        }
        
        /// <summary>
        /// Each Filter… property and its _Tooltip partner has its own argument pair. A tooltip that
        /// is absent from the resources returns null even when the label is present.
        /// </summary>
        public static string FilterByCurrentContext {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ᰋᰅᰈᴋᰅᰊᰄઔᰅᰆᰈᰌᰊ࿀ᮋߤ᰺ᰃ", 45831), resourceCulture);
            }
        }
        
        public static string FilterByCurrentContext_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䒼䒪䒮䭼䴻䒪餚䒪䳥䳻䵻䘤䱢䒮䒮䑛䑐䑗䑜䑜", 37177), resourceCulture);
            }
        }
        
        public static string FilterByCurrentStudy {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ଠହ଺ହ଺ଅ଼࡝ਠڜࣕ࡝ݥݐ\u0c66ଠࡈ࡞࡜ࡈ࡞࡜ࡈ࠮ࡉࡉࡉ", 50321), resourceCulture);
            }
        }
        
        public static string FilterByCurrentStudy_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("䯟䯑䯓䯟䯒䯉䯏䯟䯞䯝䎱䯟S䑱䮙Sͺͷ͵ͷͺͯͼͻ", 59661), resourceCulture);
            }
        }
        
        public static string FilterByProfileVariables {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ሏሉሕሏሗሉሑሜ፽ቑቚႢሻᅽ", 61813), resourceCulture);
            }
        }
        
        public static string FilterByProfileVariables_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㰖㰜㰙㰖㰏㰏㰖ࠉ䇮䄤䄌䄲䄐䄼䄅䄮䄐䄟䄰䄝䄟䄮䅱 titi\u0c63Ũੴࡥ", 6525), resourceCulture);
            }
        }
        
        /// <summary>
        /// FilterBySelected uses a short first argument, but its lookup is the same as for the
        /// longer ones.
        /// </summary>
        public static string FilterBySelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u09d2চয\u09d2খ", 4984), resourceCulture);
            }
        }
        
        public static string FilterBySelected_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\0Ā\0ē\0ă\0ē\0ċ\u0100\0ċ\0ĕ\0ċ\u0100\0č\0Ă\0Ą\0ď\0Č", 244), resourceCulture);
            }
        }
        
        public static string FilterBySystemVariables {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ᩜᩖᩘᩜᩚᩖᩐᩛ᪞ᩜຸᓹᤑᩜᩝᨾ᩹", 14010), resourceCulture);
            }
        }
        
        /// <summary>
        /// A new string is added the same way as this last member: a get-only static property whose
        /// pair of arguments maps, through mf5ztghr, to a name that exists in the resources.
        /// </summary>
        public static string FilterBySystemVariables_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("㯛㯡㯞㯛㯔㯔㯛\u0a2c䴩䱱䱷䱵䱝䱻䱢䱩䱝䱜䱭䱚䱜䱩䲧0", 27951), resourceCulture);
            }
        }
    }
}
