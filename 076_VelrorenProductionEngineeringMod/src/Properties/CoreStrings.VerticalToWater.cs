#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    
    
    public partial class CoreStrings {
        
        /// <summary>
        /// The lookup key comes only from the literal and the integer passed to mf5ztghr, never
        /// from the property name. Renaming this property leaves the returned text unchanged, while
        /// editing either argument changes what GetString receives.
        /// </summary>
        public static string VerticalHorizontalflowswapAngleCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɸʐʈʆʒʌʀʋʏʌʁ̂ʇ˂ʎ̡˥̡̬́ͽͳ͝ͱ͝ͱͯͳͩͯͩͭͥͮ͞͝ͱͭͥͭͯ͝", 22117), resourceCulture);
            }
        }
        
        /// <summary>
        /// Its literal differs from the one in VerticalHorizontalflowswapAngleCaption only by one
        /// inserted space, and its integer is 55803 instead of 22117. The two properties therefore
        /// make distinct calls, and each literal must stay paired with its own integer.
        /// </summary>
        public static string VerticalHorizontalSwapAngle {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɸʐʈʆʒʌʀʋʏʌʁ̂ʇ˂ʎ̡˥̡̬́ͽͳ͝ͱ ͝ͱͯͳͩͯͩͭͥͮ͞͝ͱͭͥͭͯ͝", 55803), resourceCulture);
            }
        }
        
        /// <summary>
        /// The whole call chain runs again on each read. Code that needs the same text across a
        /// change of resourceCulture must keep the returned string rather than read the property
        /// twice.
        /// </summary>
        public static string VerticalMultiphaseCorrelation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́ʋʑʇʅ́ʇʆ̃ʐ˻˦̝̀ͭ̚ͰͲͯͮͦͦͥͼͫͦͨ͞ͳͮͰͳͶͨͤͯͫͼͳͨͱͲͫͨͱͨͪͯ", 27056), resourceCulture);
            }
        }
        
        /// <summary>
        /// Every character inside the literal, including combining marks, is part of the argument.
        /// Retyping or normalizing it can change the call even when it looks the same in an editor.
        /// </summary>
        public static string VerticalPermeability {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́ʑʎʁʂʄʏʊʄʆʇ˲˥́̚͝ͽͳͤͮͦͦͮ;ͯͼͲͩͭͰͤͨͣͦ͞Ͳͣͤ͢ͳͭͯͥͨͯ", 43023), resourceCulture);
            }
        }
        
        /// <summary>
        /// VerticalStress and VerticalStressGradient do not build on each other. Each getter runs
        /// its own lookup, so one can be changed or removed without touching the other.
        /// </summary>
        public static string VerticalStress {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́ʘ˳˲̂ʆʑʃʑʎ", 19187), resourceCulture);
            }
        }
        
        public static string VerticalStressGradient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́ʘ˳˲̂ʆʑʃʑʎ̾ʇ˰ʊʌʉʄʏ", 53087), resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here formats the result or fills in placeholders. The string comes back exactly
        /// as GetString returns it, so any values to be inserted must be applied by the reader.
        /// </summary>
        public static string VfpFolderCreationWarning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ǼȶȸȲȺȸȿǯȺȴȨǯȿȺǯȾȽȲǯȶȨȲǯȹǯȻȴȼȨǯȸȻȮȶǯȲȯǯȶȾȺȾȨȲȿȽȨǯȩȿȲȯȾȸȿȲȳǯȶȨȲǯȶȳȨǯȾȿȺȽȸȿȲȳǯȲȳȶȲȿȹȾ", 16787), resourceCulture);
            }
        }
        
        public static string VFPNotAllowedForMultilayeredWell {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́˜ʏ̀ͩͫ̃ͬ̀̃͆́ͫ͗͜\u0379ͨͧͽͨ́́̀ͨͩͯͨ͜\u0380\u0381ͨͨͦ\u0378́ͨͨͫ̄;ͨͯͩ\u0378͘\u0380́͒ͨͫͨΝͨͩͣͩͫͪͤͭͦ͞\u0381͜\u0379ͨʹδδζRͨόΤγǕ\u0378ͨΤύϑͬͫͨͤͪͥͦ͜͠;ͨͿͨͳΧͨͮͭ͊ͨ͆ͨͤͮͧͨͣͣͫͬͤͯ͞", 53172), resourceCulture);
            }
        }
        
        /// <summary>
        /// VFPTable and VFPTable_BHP share a name prefix only. The suffix in the property name
        /// plays no part in the lookup, which depends solely on this getter's own literal and
        /// integer.
        /// </summary>
        public static string VFPTable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́˜ʏ́", 29613), resourceCulture);
            }
        }
        
        public static string VFPTable_BHP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́˜ʏ́ʳʐʎ", 62961), resourceCulture);
            }
        }
        
        /// <summary>
        /// The integer 30146 is a constant argument fixed in the source, not a count or index
        /// computed here, and it travels with the literal on every read.
        /// </summary>
        public static string VFPTables_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɦʈʐʀʋʈʈʏʟʯʗʘ\u0378ʯʇʅʗʎʗʡʯʇʅʏʃʆ\u0378ʗʈ˽ʋʈ\u0378ʍʏʀʃʯʇʗʑʔ\u0378ʘʗʚʗʙʇʉʗʃʟ޲ހתܒڎےٯյԳկԴ", 30146), resourceCulture);
            }
        }
        
        public static string VFPTablesType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɭʏʑʉʍʑʏ́˜ʏ́\u0378ʁʗʎʑ", 51522), resourceCulture);
            }
        }
        
        /// <summary>
        /// Having no setter, this property can only be read. A different text can come only from a
        /// different resourceCulture value or from the resource data behind ResourceManager, not
        /// from assignment.
        /// </summary>
        public static string VideoFilter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɸʏʋʌʅʏ\u0378ʐʋʗʏʐʑ\u0378ʯʔʒʏʗʯʅʘʑʇʅ", 55771), resourceCulture);
            }
        }
        
        /// <summary>
        /// Even a one-word name like View goes through the same two-step call; no getter here uses
        /// its own name as the key.
        /// </summary>
        public static string View {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̏\u0381ͨͭ̓\u0381ʀÐŦÒŧŰŸˀ", 4820), resourceCulture);
            }
        }
        
        public static string ViewAutoHide {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("͌ͳͭͥͥͭͪͩ͞ƝͳΈʎ̈́ͬͭͳʋȒ˿́ͳ", 33955), resourceCulture);
            }
        }
        
        /// <summary>
        /// The three ViewByMethods_ properties are grouped by name only. Each owns its literal and
        /// integer, so adding another choice means adding a getter with a new argument pair.
        /// </summary>
        public static string ViewByMethods_CurrentSelection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̈́ͥͭͭͨͥͭͪͩ\u0378Ϙͳ͈ͮ\u0379ͬͥͪͥ͜ͱ͜Ȓ\u038d˾ͪ", 55102), resourceCulture);
            }
        }
        
        public static string ViewByMethods_DateOfChange {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("mmΏIKIHÑD¡mmÑ\u0378uDKE¡mΏ", 19833), resourceCulture);
            }
        }
        
        public static string ViewByMethods_ObjectType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̒\u0381ͨͭ̓\u0381ʏͪͨͭTͬ̀ͯͤ͘\u0380", 35879), resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the property is static, it needs no CoreStrings instance. Every caller reads
        /// through the same shared ResourceManager and resourceCulture members, so a change to
        /// resourceCulture affects all of them at once.
        /// </summary>
        public static string ViewCloseAllButThis {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʿ˿́ʿ\u0378ʇʏʀʏ\u0378̀͗ͭͭ\u0378ͬͯͥ\u0378Ɵͭͤ́ͯͭ͝", 63539), resourceCulture);
            }
        }
        
        public static string ViewEditTemplate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ͽ\u0379ͨͭͤͱͯ\u0380ͤǖͬͶͯͩ\u0379ͮͨ\u0378͸ͱͯͳ", 53669), resourceCulture);
            }
        }
        
        /// <summary>
        /// ViewFloat and ViewFloatOnly are unrelated lookups despite the shared prefix.
        /// ViewFloatOnly neither extends nor reuses the ViewFloat text.
        /// </summary>
        public static string ViewFloat {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("äòìò\u0378Ëòíñ", 16890), resourceCulture);
            }
        }
        
        public static string ViewFloatOnly {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("åóôóیóÞëïì΅\u0378Ϝʏʀʏ؝Ȓ˿́ͳ", 38366), resourceCulture);
            }
        }
        
        public static string ViewMode {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ߜ\u07fcߧ\u07fb߫߁߬߁ߗߝ߬ߗ", 46656), resourceCulture);
            }
        }
        
        /// <summary>
        /// Renaming any ViewMoveTo property breaks code compiled against the old name. The lookup
        /// itself stays bound to the literal and integer inside the getter.
        /// </summary>
        public static string ViewMoveToNextTabbedGroup {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ޡߦޠߖߧ\u07fdݚݘަݣޥݪ\u07fbݞݫޫ߽ݬݯݛޢޠݝݨݘݬݹݥݢݛݲݛ݇ݫ\u07fcݨݱݬݪݭݫݭ", 4773), resourceCulture);
            }
        }
        
        public static string ViewMoveToPrevioustTabbedGroup {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("޿޼޾߬߳ݺݳݱݹݣݲݨݩݲݱݱݱݣݺݻݣݨݤݫݤݳ\u07fc߼\u07fa߲\u07fb߮\u07fd ߭߇ݞݚݚݦݗݟݖݗݣݘݑݕݦݦݟݨݡݙݖݜݟݔݱݲݫݜݲݜݯݝ", 2451), resourceCulture);
            }
        }
        
        /// <summary>
        /// The Horizontal and Vertical tabbed-group getters each carry their own argument pair.
        /// Swapping the two bodies would swap the texts the two names return.
        /// </summary>
        public static string ViewMoveToTabbedHorizontalGroup {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("țȟȝȍȟțȞίȺȪȧȩȶȦȩ\u0378ȺȷȻŨŨȭȮȯȴȧȩȶȦȩɖȯȦɞȦȰȩ\u0378ȲȦȯȳȩȸ", 28281), resourceCulture);
            }
        }
        
        public static string ViewMoveToTabbedVerticalGroup {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ͽ\u0379ͨͭ\u0380ͬͨ\u0378͜Ήͣͤͯͯͩͯͦ͜\u0378ͣ͜\u038d˾ͪͥͬͥͱ̓̈́ͭͭͨͥͭͪͩ͜", 58105), resourceCulture);
            }
        }
        
        public static string ViewPosition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0378ͩͨͯͤͮ͝\u0380ͩ͜ΒͶͭ\u0379ͬͯ", 34995), resourceCulture);
            }
        }
        
        public static string ViewsActive {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̃ͨͽͱͷͨͽǟ͌ͳͭͥͥͭͪͩƕ", 7717), resourceCulture);
            }
        }
        
        public static string ViewTabbed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ŗˉ\u0381ʀʃʑ΄", 3852), resourceCulture);
            }
        }
        
        /// <summary>
        /// Viscosity, Viscosity1, Viscosity1st and Viscosity2nd are four separate lookups. The
        /// digits and suffixes in the names link nothing, and each getter can return a different
        /// text.
        /// </summary>
        public static string Viscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʰ˰ͦͪ\u0379ʀ˲˼ͪ", 11837), resourceCulture);
            }
        }
        
        public static string Viscosity1 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˭˱ͨͩͭͤͱͯʚʀ˲˼ͪʚʙ", 17093), resourceCulture);
            }
        }
        
        public static string Viscosity1st {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˾˲ͭͨͪͯͯ0ʀ˲˼ͪ˟˜", 24119), resourceCulture);
            }
        }
        
        public static string Viscosity2nd {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʔˮͭͨͪͯͯʫʀ˲˼ͪˠˎ", 59678), resourceCulture);
            }
        }
        
        /// <summary>
        /// ViscosityCorrection and the ViscosityCorrelation properties below are independent, and
        /// none of them reads another's value.
        /// </summary>
        public static string ViscosityCorrection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʛ˪ͬͮͣ͝Ͳͭͪͦ́ʚ˲˽̞ͭͥͫͩͪͳͮͩͪ", 63529), resourceCulture);
            }
        }
        
        /// <summary>
        /// These four ViscosityCorrelationFactorFor getters hold no state. Reading them in any
        /// order, or repeatedly, gives the same texts as long as resourceCulture and the resource
        /// data stay the same.
        /// </summary>
        public static string ViscosityCorrelationFactorForEfficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʐˬͩͳͭͬ̃̈́ͣͪͱ͌ͣͭͬ͘ͽͫͥͪͣͭͦ͞\u0381ͪ\u0378ͩͬͯͥ\u0378Ţͬͷͳͤͦͬͬͯ\u0378˛˽ͧͦͫͭ͞Ͳͭͪͦͤͦ", 57322), resourceCulture);
            }
        }
        
        public static string ViscosityCorrelationFactorForFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ˮ˸̀ͭͨͩͦͻͬͩͪ\u038bˬͩͳͭͬ̃̈́ͣͪͱ͌ͣͭͬ͘ˠ˲˜ͮͬ\u0379", 46787), resourceCulture);
            }
        }
        
        public static string ViscosityCorrelationFactorForHead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ˮ˸̀ͭͨͩͦͻͬͩͪ\u038bˬͩͳͭͬ̃̈́ͣͪͱ͌ͣͭͬ͘˝ͮͩͥ", 34844), resourceCulture);
            }
        }
        
        public static string ViscosityCorrelationFactorForPower {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ˮ˸̀ͭͨͩͦͻͬͩͪ\u038bˬͩͳͭͬ̃̈́ͣͪͱ͌ͣͭͬ͘˫ͨͨͯ", 62088), resourceCulture);
            }
        }
        
        public static string ViscosityCorrelations {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʬ˶ͪͱͮͣͳ͎ͭͪͦ΄Ȱ˱ͩͺͬͮͥ", 41373), resourceCulture);
            }
        }
        
        /// <summary>
        /// The ViscosityMethod_ getters give one fixed name per text. That set is decided at
        /// compile time, so a further method name needs a new property here rather than a key built
        /// at run time.
        /// </summary>
        public static string ViscosityMethod_AasbergPetersen {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ͽ\u0379ͨͭͤͱͯ\u0380ʚͤͨͤͫͳͲͮͳͤҪͶΈͦͳ", 63639), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_ExpandedFluid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʺͬͣͤͯͯͳʫͤͬͬͨͩͯ", 15986), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_LohrenzBrayClark {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˧˼ͭͬ͘͝ʚ˰ͪͯͬͦͭ͜͜͞", 27621), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_NIST {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʯʤʝʬ", 29152), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_PedersenHeavyOil {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ŤŦŨƯóŦņÚƲƷóƱƮóƹ", 6437), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_PedersenVMG {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˥˺ͫ˽˝˜ʡ˨˙", 29677), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_VMGYaws {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˙˯˿͙˞ʖʡʜʝ", 22420), resourceCulture);
            }
        }
        
        public static string ViscosityMethod_VMGYawsSimplified {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˽˱͚͖͜͝͝ʍʖ˘˪˙ͪͳͲͦ", 62449), resourceCulture);
            }
        }
        
        public static string ViscosityRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʚ˲˽ͭͱʚʇ˶ͪ", 35038), resourceCulture);
            }
        }
        
        public static string Visible {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ͷͤͮͪͤͲ\u0380", 16564), resourceCulture);
            }
        }
        
        public static string VogelCoefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("͜ɦΰ˳ͮͥͱͣͪ͜ͳΰʆ˰ͪͥͭͱ", 9801), resourceCulture);
            }
        }
        
        /// <summary>
        /// The two VolShiftPropMethod_ getters follow the same pattern as the ViscosityMethod_
        /// group: one property per name, each with a distinct literal and integer.
        /// </summary>
        public static string VolShiftPropMethod_PenelouxJaveriYoungren {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˫˦ͭͬͥͳͱͮͥͪͭ͞ʡ˾̀ͩͥͬͱͶͯ0ʔ˿͙ͨͤͯͭ", 53743), resourceCulture);
            }
        }
        
        public static string VolShiftPropMethod_SoriedeTemperatureIndependent {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˥̀ͭͱͥ̃ͨͨͭͮͣͥͥ͜͜ˣͥͤͳͤ˨̇ͩᴹᴷᴯᴷᴹ", 41326), resourceCulture);
            }
        }
        
        public static string VoltageDrop {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("аϜ̢Ϣ̟̤ʚ˾̀ͩ", 8745), resourceCulture);
            }
        }
        
        public static string VolumeFraction {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ϭ̠\u0381\u038f̳Ϣ̤̞̀ʎ˰ͪͥͩ", 1929), resourceCulture);
            }
        }
        
        public static string VolumeShift {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̢Ϣ̟̤ʚ˲˽ͭͫͥͳͱͮͥͪͭ", 48125), resourceCulture);
            }
        }
        
        /// <summary>
        /// VolumeShiftCorr does not derive its text from VolumeShift. The two are separate lookups
        /// with their own argument pairs.
        /// </summary>
        public static string VolumeShiftCorr {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("űíóȔîó̸ʕ\u0379ͯͯͨͪ́ͩ͞͞˿ͩͫͨ́͞ʖͪ˿͙", 2437), resourceCulture);
            }
        }
        
        public static string VpcCatalog {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʡ˭ͬͥͯͱʞʘͭͱ", 20613), resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned string is only text from the resources. This getter does not check, resolve
        /// or open any path, whatever the property name suggests.
        /// </summary>
        public static string VPCDatabasePath {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʭ˱ͨͩͭ˜ͯͳͤ˨ͨʞ˫̅ͪ̇̇ͯ͝˯ͳ", 38199), resourceCulture);
            }
        }
        
        public static string VpcGasLiftValveCatalog {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("̢ͧͤͩͨ˫͙Φ˳ͥͤͫͳͭ͝˿͘˫ͪͨͬͧͥͪͯ͞˵ͦͯ", 1865), resourceCulture);
            }
        }
        
        /// <summary>
        /// The text comes back unchanged on every read. Code that shows it repeatedly, for example
        /// in a loop while waiting, repeats the GetString call each time unless it keeps the value.
        /// </summary>
        public static string WaitingForEngineProgressMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ǥǣǡǱǯǾ\u0378Ǿǥ\u0378ǾǯǲǡǡǶǰ\u0378ǰǲǹǰǳǥǤʰˬͪͬ\u0378ͬͩ͝ͳͲͮͳͤ\u0380\u0378ͺͥͫͩ", 10094), resourceCulture);
            }
        }
        
        public static string WallThickness {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʷ˽̀ͩŝʢͬͯựͣͨͤͬͯ͝", 28799), resourceCulture);
            }
        }
        
        /// <summary>
        /// Warning is a plain text lookup. The getter neither logs nor raises anything, so showing
        /// or recording the warning is left to the reader.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɷ˽̀ͩͤͲͮʈ˯ͪͭҼȒ˿́ͳ\u038f", 10445), resourceCulture);
            }
        }
        
        /// <summary>
        /// WarningCaption_ForLargeProfile_Selection and WarningMsg_ForLargeProfile_Selection use
        /// different literals and integers, so the two can resolve to different texts for the same
        /// culture.
        /// </summary>
        public static string WarningCaption_ForLargeProfile_Selection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɝɟɎɘɖ\u0378ɜ\u0379ˢ̓ͭͨͥͩ͜͜ͱ\u0378ͩ˿ͩͫͨ́͞ʖͪʮʜʞʮ͙ͩͱ́\u0380ͤͨͣ΄ͪ", 28437), resourceCulture);
            }
        }
        
        public static string WarningMsg_ForLargeProfile_Selection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʳʹʰʤʦ\u0378ʶʷʑͩͳͩͯ̀ͨ͜͝Ȓ˿́ͳ\u038fϏʑˢȒ", 40120), resourceCulture);
            }
        }
        
        public static string Water {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¦ª«¢¬Ķ ʅ΀ę", 38502), resourceCulture);
            }
        }
        
        /// <summary>
        /// The segments of this property name, such as WGR and ValidationName, are not read by the
        /// code. Only the literal and the integer 21057 determine the call.
        /// </summary>
        public static string Water_GAS_Ratio_WGR_ValidationName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u08f1ࢆ\u08f7ࢅࢇ\u08f1\u0378࢚ࢋࢍࢇͶ98̎r\u0378ݶݳݢݤݸݷ\u08fc\u08ff", 21057), resourceCulture);
            }
        }
        
        public static string WaterCut {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ĶʅʃĶĸĥ\u0380\u0379ʂė", 24272), resourceCulture);
            }
        }
        
        /// <summary>
        /// C# property names are case-sensitive, so WaterCut and WatercutCutoff exist side by side
        /// as distinct members, and each performs its own lookup.
        /// </summary>
        public static string WatercutCutoff {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʅʑʡʘʘʚʪʒʢ˖ˤ˙˸ʖʯʒ", 14578), resourceCulture);
            }
        }
        
        public static string WatercutCutoffMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʗʔʷʋʆʎʗʉʏʓ˒˾ʝʐʷʖ", 14460), resourceCulture);
            }
        }
        
        /// <summary>
        /// The two WaterCutCutOffMethodEnum_ getters return texts only. Nothing here converts
        /// between these names and any enum value.
        /// </summary>
        public static string WaterCutCutOffMethodEnum_BraunerUllmanMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʈʄʎͭͬͨʅχʺͱͦʴͱͮͯʙ˷ͬͬͤͮ˃ͭͨͤ", 37632), resourceCulture);
            }
        }
        
        public static string WaterCutCutOffMethodEnum_UserSpecified {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("͚ͬ\u0379ͨͿ͎\u0378\u0379͎\u0378\u0379͂ͫͫ̀ͨ\u0379͈ͥͩͣ͢\u0378͒͘͠;ͨͿ͞ͽͨͮͤͫͤͨͩ", 781), resourceCulture);
            }
        }
        
        public static string WatercutCutoffTooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʂͯͥ˖˪˞Ͷͮͩˡʆ\u0380ͨͯͥ˖̍\u0381ͩͨʶʆ˘˪ͫͣͮͥ˰͜˿̈́ͭͭͨͥͭͪͩʡʍ˽ͥ\u0380ͬ\u0378˱\u0381ͲͥͥͳͲͮͥͨ͜ͳͯ\u0379ͨͮ\u0380͞ʂͪͯͥͤͬͯͩͩ͞͝ͽͪͯ͜\u0378˱ͨͤ͜ͼͨͮͦͤ̈́ͨͮ", 2233), resourceCulture);
            }
        }
        
        public static string WaterFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ĵʄ˲ʈʠʘĸʚ˿̉̓", 6463), resourceCulture);
            }
        }
        
        /// <summary>
        /// WaterFvfCorrelation_Meehan and WaterFvfCorrelation_VasquezBeggs are sibling lookups with
        /// distinct argument pairs, so another correlation name needs its own getter.
        /// </summary>
        public static string WaterFvfCorrelation_Meehan {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u03a2\u03a3\u03a1\u03a5\u03a8", 8339), resourceCulture);
            }
        }
        
        public static string WaterFvfCorrelation_VasquezBeggs {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("๵๾๿\u0e38\u0e3d\u0e31\u0e31\u0e31\u0e3e\u0e3d", 65098), resourceCulture);
            }
        }
        
        public static string WaterHoldup {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("๓\u0e48\u0e4d\u0e4f\u0e75๶๾\u0e47", 43324), resourceCulture);
            }
        }
        
        /// <summary>
        /// The three WaterInterpolationMethod_ getters are read independently, and Auto does not
        /// combine the Interpolate and StepFunction texts.
        /// </summary>
        public static string WaterInterpolationMethod_Auto {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("๛๚๙็๶๹", 29610), resourceCulture);
            }
        }
        
        public static string WaterInterpolationMethod_Interpolate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("๋๔ใ๏๏๒ๅ๓", 55150), resourceCulture);
            }
        }
        
        public static string WaterInterpolationMethod_StepFunction {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0e38ใ\u0e4e\u0e50\u0e48฀ฏ\u0e50\u0e48", 7272), resourceCulture);
            }
        }
        
        public static string WaterLine {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ห้๒ว็๐๕", 51595), resourceCulture);
            }
        }
        
        public static string WaterOilEfficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ภ\u0e39๏๗๓ฯ้\u0e42๋\u0e44๑๓ๅ", 7128), resourceCulture);
            }
        }
        
        public static string WaterOilRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0e42๋\u0e44๑๓\u0e4e๙๖๑๏ìฯ๙๑", 39295), resourceCulture);
            }
        }
        
        /// <summary>
        /// WaterRatio, WaterRatioType and WaterRatioUnit share a prefix but no data. Each getter
        /// passes its own literal and integer, so changing one text leaves the others as they are.
        /// </summary>
        public static string WaterRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ิฯ๎๑๙ไ๒๕๘๗", 64180), resourceCulture);
            }
        }
        
        public static string WaterRatioType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ี๐ๆๅก๑๖๗", 31613), resourceCulture);
            }
        }
        
        public static string WaterRatioUnit {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0e3b\u0e38้้ไ\u0e25ๆ", 62083), resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, WaterRemoved ends the chain by returning GetString's result
        /// directly, with no trimming, fallback text or null check of its own.
        /// </summary>
        public static string WaterRemoved {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("๐สๅ๘โๅฦ\u0e4b", 60885), resourceCulture);
            }
        }
    }
}
