namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string UpstreamDensity {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ụŘৱ௿సಅੵ༶ẇῼ₆℆", 45893))), resourceCulture);
            }
        }

        public static string UpstreamHeatCapacityRatio {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ઁణ୪౺ତળଞధ೥၌ᆰ⇽", 17346))), resourceCulture);
            }
        }

        public static string UpstreamMachNumber {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("఩கాలܞଗභ၄ᄪጞῗⅭ❶", 16009))), resourceCulture);
            }
        }
        
        public static string UpstreamPipeID {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଡൟഅ෾ෝಲ༗ᠪ᳕₀ℙⅴ∘∌∲⌗⌯⍡⍾⎗⎭⎰☚", 34960))), resourceCulture);
            }
        }

        public static string UpstreamPipeID1 {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("୙൑ඥྎᄚጸῂ〉⎬✹❌❫⣡、㎁㖱㚩㛿㟦㡂㥧㥹㩨㯗㳿㶽㻚䏰", 5003))), resourceCulture);
            }
        }

        public static string UpstreamPressure {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଚಣధଶକൄභၜ჌⋑㔦㘇㜉", 11629))), resourceCulture);
            }
        }

        public static string UpstreamSonicVelocity {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଵಽ഍ඨუྲྀᇴኲᔭᘢᜭ⁞㠏㤌㨷棕䣳䨜䬝䰟䴴一伝䠜䤙䨷䬤䰡䵨丏", 21167))), resourceCulture);
            }
        }

        public static string UpstreamVelocity {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ୱ", 39752))), resourceCulture);
            }
        }

        public static string UpstreamVelocityRatioCritical {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ஜఢಒശගඩ෬ිබනය", 1940))), resourceCulture);
            }
        }

        public static string Url {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଃܘݭߖᗊ⅐", 20320))), resourceCulture);
            }
        }

        public static string UseBracketingOption_Label {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ฺูเฎๅหุเ๰้ไๅแࠔࠧࠫࠠࠬࠣࠠࠬ࠴ࠣࠠ࠭࠰", 59630))), resourceCulture);
            }
        }

        public static string UseCatalog_Tooltip {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("୔ଔ଒ର଼ஏసଉಇീഁಋඅඏ෇ຍ༝ၥᅷቷጱᐿᕻᙿᝳ⁘Ⅳ↢⋄㇌㓄㗺㗼㛴㟪㳤㷢㻂㻤㿂㿂䋤䏐䓱䗳䛦䣅䣫䧇䧅䫅䫧䯩䳦洦", 46803))), resourceCulture);
            }
        }

        public static string UseConingData {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ହଛಔ෇༓᜻᫮᯦ℌ⍚⒞⒉㥖㘽㰟㸐㸻䤁䠽䰷串丹䬪䰵䴺", 20516))), resourceCulture);
            }
        }

        public static string UseCurrentTimeStamp {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଃ஀ଇ఍೦ന෻บຼ༦ᄂሆᔴᘰ⅍₲℈⌶⛤⛊⛊⟶⠤⢐⤄❶❺❚❠⩎", 11814))), resourceCulture);
            }
        }

        public static string UseCurves {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଯૅଈ୕஍సଐಐഓ෤༮တễ₱⅑⅍↟⌯㎫㒤㞤䙤䡦䩠䱟䵦︥﹪ﺿ＾", 47487))), resourceCulture);
            }
        }

        public static string UseDetailedDescription {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("୅", 20161))), resourceCulture);
            }
        }

        public static string UseDetailedProfile {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("୓", 18541))), resourceCulture);
            }
        }

        public static string UseEnvironmentalData {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("੉", 60403))), resourceCulture);
            }
        }

        public static string UseFlowrate {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଞந౻଼ଵಹഢ෯༨၌ᅬቸᏢᒶ℉⊌⚻⣁、㇙㋷㏯㏑㏖㓼㗻㛨㯪㲺䇰䋪䏼䗿䠼䰾䴹", 38091))), resourceCulture);
            }
        }

        public static string UseGeothermalSurvey {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଶƅଭୀ஭తవತೱഩූྟ၇ᅧኔᔄᘎ⅄₆℗⌗⛷⛚⛡⛃⟱⢇⥓⊜⨹㓺㗨㛵㟃㳡㷴㳡㷯㻨㿽䇐䇐䔷䘱䜪丘", 24364))), resourceCulture);
            }
        }

        public static string UseGisData {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଲବୃ୨କ௚ీದ೸ന෧༝⁔₺⅗∓ⅹ∇⌶⎟☎⥶⨱⯷➌㒡㦠㲻㶤　⃁", 42826))), resourceCulture);
            }
        }

        public static string UseGlobal {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଛ୑యಠਂඤࣱࣜࢤ", 7780))), resourceCulture);
            }
        }

        public static string UseLocal {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ହୖఐഀ෢Ҿࢧஶேෝⶐ㶏", 28659))), resourceCulture);
            }
        }

        public static string UseMultiflashDefaultValue {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଙଜ୶଼஡ళ಑෯ཉᎵᛲᥲ℘∖≐₌⇨⇐ₐ┼✜❞ⳑ⹟㳚㧭㰡㸻㼭㇥㓭㗠㯡㳠㳍㳟㷽㻵㻨㾳", 61253))), resourceCulture);
            }
        }

        public static string UseNoTemplateWell {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("יחୁୂ௹ౕร๮ཏጽᵙ℟⍱❛⣆㇜㗪㟯㳭䏭䗮䛯䳯ް", 32831))), resourceCulture);
            }
        }

        public static string UseOrificeAsOperatingValve_Label {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("୓୊୍୍୔ଷ୏ସ୍୒ଽங౨ࣗࢧࢶࢱ㗈㇫㋱㋳㏳㏹㓽㗬㳢㳷䋪䏡䓮䏵", 38591))), resourceCulture);
            }
        }
        
        public static string UsePQTable {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ߪ&", 62999))), resourceCulture);
            }
        }

        public static string UsePressureRatio {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଣૐૌ૎உె೧෪ཨᎺᚵ᩷↾≨⋏, パヅ㔐㘍㜶㠧㢌㥢㮠㲮䎷䖶䚱䟲䣹", 29728))), resourceCulture);
            }
        }

        public static string UsePseudoPressureMethod {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଜƩழ༦ൂරඍ෗྽။ᅹቯፕᚗ₉┦╊⇒⍀⎗✥⤨⫽⯬㓯㛫㟄㳇㷄㻆㿶䏹䛻䯰䳾ⷱ⵹", 19437))), resourceCulture);
            }
        }

        public static string UserCompressorCatalog {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ፎ℄ፏᕹℛ∩≭∺≧⋹⋺⍲⍭⍣⍮❃⡏㉬㋯㒸㱮㰼㸮㶺㼎㻯㇗㗮㗲㻏䄸䨟䬫䰜䴼䰯丈", 13438))), resourceCulture);
            }
        }

        public static string UserDefinedFluidTemplate {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("჌ᒸ᎙᎖ᅦᕾፘቚᅥቭᎩᏬᏟ᛹ჿቦᐨ⋰⅋∑⇹⎸⍫⍖⍠⍾✴✝❐ⷬⳣⷺⷴⷼⷴⷲΓㇺ㋘㏧㏭㗛㗚㓌㒍㒯㖅㔻㲲㷯㻧㯩㫥㳳㯩㬀⼿䋕䍍䏁䗚䏗䓞䛮㎗㒙", 57422))), resourceCulture);
            }
        }

        public static string UserDefinedOutputVariables_Tooltip {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଃஂనೂරඊำཡ᛹Ẇₒ∺⍣◾⹹ⷩㇼ㗤㻨䗳䧲䫩䯠䳩ȁ⯄⹬㳲ༀ⮚ⷡ❔㳉㻉䧙ࠇ౛", 38175))), resourceCulture);
            }
        }

        public static string UserDefinedWellTemplate {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("௢௫భഀಡĢ້༣༯ጮᘬ᜶⩺“㉑㉜㉅㉈㒞㔟㲬㲞㷝㳏Ӓ㟜㄃ᜄⅲ①、㇄㆞㋈㌴㏖㗥㹮᛿❺₯ⳗ⼼ᤫጺᑶ⁑⍧⾡⴮ቸ₹⳾㾹㿈㖊㝎㠉㬑㗹㭧㟉㍰", 56574))), resourceCulture);
            }
        }

        public static string UseRelativePermeability {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଣƙୡଜୟଶஷ౺ಭവኗ᎕ᑜᕚ⁝ⅼ⇃∦⍹⏭⚫⚠㋞㓬㛞㛀㻟㿀䧟䫜䯍䳫", 10447))), resourceCulture);
            }
        }

        public static string UserEquipment {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଣଘଲୣ௮ై๵༭ᘬᠯ⁰ℹ⇲∯≢⎞♵✕⤒⫿㟳㢮㦸㪿女㾸䪤䪝䦲䨨䪥䪰丫", 37923))), resourceCulture);
            }
        }

        public static string UserEquipmentPlugin {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଣଷଭଫஹీຶ༰ᔯᜭ₅⇫▓♓♊⣜㩪㩺㭜㭝㡙㟨㟧㟦㠤㩯㥤㭀㶺㺸㿸䣤䩷䧵䩸䯌亖", 38161))), resourceCulture);
            }
        }

        public static string UserEquipmentPluginSelection {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଢଘନଵଲୱଽ୶୨ஸౚයஎෛཝငᐵᝆ⅞∞↼⋩◌♺✝⬷㓞㓗㧺㧩㥏㭓㱔㱜㹙㽙䒍", 2264))), resourceCulture);
            }
        }

        public static string UserEquipmentSettings {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("కఱ౯ଵஙద಼ോ෻པါဳᅵሲᎳᏳᐷᑽᒾᕿ℀", 16256))), resourceCulture);
            }
        }

        public static string UserExtensionsTab {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଗଈଧ଻஠ౙ຦༢ᔨᠬ⁢ℨ∌⌽♛✽㇦㫨㯖㪯㨠䳜ྟ౥ᅺᑦ⁆℗⍴⡅⦣　⒞⒍⒝⪶㨷㼳㘱㜴㕰㯲⎳ⴲ㓱㘱㞳㞯ⴳ㓰", 43486))), resourceCulture);
            }
        }

        public static string UserPreference {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଭଌଶଜ஢క಑೬๻࿦ဿᏧᛴ℟⍨❺㳌㩂㭟㫎㢊㦠㳆㬜㣹㦙㳶读䇼䋺", 23495))), resourceCulture);
            }
        }

        public static string UserProfileActive {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("వଃଡଥଋƌƂஶౖ౭บ൴ුൺ๻ཟཝဲᆤሧጽᖬ⁅╗⌲⍕⎳⏂⒜⚯⩨㷬㯧㧴㥬㝁㧶㣡㥯㘩畲㒨㓂㥑㏟㏑㣚", 51390))), resourceCulture);
            }
        }

        public static string UserProfileDllMissingMessage {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଲ୸ଲଵ஍స಑̅؄بଵ୾୳஼స಑̅醶桾櫾ަଲଲଉଥଥଥ௶௩੬௾௺૽࿖třତॅਅԙ䬖", 19521))), resourceCulture);
            }
        }

        public static string UserProfileName {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("వଃଡଥଋƌƂஶౖ౭บ൴ුൺ๻ཟཝဲᆤሧጽᖩ⁸⁩⅑ℼⅆ⇋⊂⌒⌁❅⟃⥿㊽㕟㋫㏔㏋㟉", 62785))), resourceCulture);
            }
        }

        public static string UserProfileSettings {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଢଘନଵଲୱଽ୶୨ஸౚයஎෛཝငᐵᝆᎳ℣∫↳⊡≵℻✾", 36943))), resourceCulture);
            }
        }

        public static string UserPumpCatalog {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଏଉୟୗ୾௭౪ಶ෻෼ຏࣟࣛࢥࢡ㙲㓾㏥㏡㓳㉴㗛㗚㗞㒿㒿㗇㗆㘄㗀㎀㔨З䐨䊻丣", 19759))), resourceCulture);
            }
        }

        public static string UserSpecified {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଦଽଐଥଲଵ୶ଲଵఙ౰ಶಳ෢༢ၠᚪᳪ℁┓⇶∭⌸▋☐▁▌", 36926))), resourceCulture);
            }
        }

        public static string UserVariable {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ଇଈଽଗଜஸౣ಺ശඛྈᅨቢ᙭❀⅁≕≌⇫⌯❸❼⣬⢌⩋⩗⭥㏋㛲㯸㿮㿿䇭䇰ࠪଥ଩శಹ෩☰ⳑⶰⷽ᛹ᚺᙴ↾∾⾿㷴㷻㷊", 61085))), resourceCulture);
            }
        }

        public static string UserVariables {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 46366))), resourceCulture);
            }
        }
        
        public static string UseSonicDownstreamVelocity {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 35066))), resourceCulture);
            }
        }
        
        public static string UseSonicUpstreamVelocity {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 14040))), resourceCulture);
            }
        }
        
        public static string UseSurveyDataToolTip {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 58825))), resourceCulture);
            }
        }
        
        public static string UseTestDataForIPR {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 33685))), resourceCulture);
            }
        }
        
        public static string UseTransientModel {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 42342))), resourceCulture);
            }
        }
        
        public static string UseVogelBelowBubblePoint {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 46955))), resourceCulture);
            }
        }

        public static string UseVogelWaterCutCorrection {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 31517))), resourceCulture);
            }
        }
        
        public static string UseVPCForGasLift {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("ƇơƷƄƂƑƔƽƠƕƳơƞƻƴƦ", 466))), resourceCulture);
            }
        }
        
        public static string UseWellCurves {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 18442))), resourceCulture);
            }
        }
        
        public static string UseWellCurves_Always {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 52157))), resourceCulture);
            }
        }
        
        public static string UseWellCurves_AsRequired {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 42874))), resourceCulture);
            }
        }
        
        public static string UseWellCurves_No {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 20319))), resourceCulture);
            }
        }
        
        public static string UseZones {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 45617))), resourceCulture);
            }
        }

        public static string UValue {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 23909))), resourceCulture);
            }
        }
        
        public static string UValueMultiplier {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 22322))), resourceCulture);
            }
        }
        
        public static string UValueMultiplierCaption {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 9198))), resourceCulture);
            }
        }
        
        public static string Validation_AtLeastOneIsRequired {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 42131))), resourceCulture);
            }
        }
        
        public static string Validation_EquipmentClearence {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 1536))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidCoefficient {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 42037))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidCurves {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 60580))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidRows {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 8816))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidWellLength {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 45526))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidWellXLocation {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 48751))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidWellYLocation {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 27359))), resourceCulture);
            }
        }
        
        public static string Validation_InvalidWellZLocation {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 44976))), resourceCulture);
            }
        }
        
        public static string Validation_IsFinished {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 43970))), resourceCulture);
            }
        }
        
        public static string Validation_IsRunning {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 15589))), resourceCulture);
            }
        }
        
        public static string Validation_LessThan {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 7112))), resourceCulture);
            }
        }
        
        public static string Validation_LessThanOrEqualTo {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 19648))), resourceCulture);
            }
        }
        
        public static string Validation_MCL {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 27220))), resourceCulture);
            }
        }
        
        public static string Validation_Message {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 9010))), resourceCulture);
            }
        }
        
        public static string Validation_NameAndTimeNotUnique {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 34638))), resourceCulture);
            }
        }
        
        public static string Validation_NullBindingGroup {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 52522))), resourceCulture);
            }
        }
        
        public static string Validation_NullDataSource {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 18144))), resourceCulture);
            }
        }
        
        public static string Validation_NullSensVariable {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 39392))), resourceCulture);
            }
        }
        
        public static string Validation_NullViewModel {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 31809))), resourceCulture);
            }
        }
        
        public static string Validation_Tubulars_BiindingGroupNull {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 20830))), resourceCulture);
            }
        }
        
        public static string Validation_Validation {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 28475))), resourceCulture);
            }
        }
        
        public static string Validation_ValidationService {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 21059))), resourceCulture);
            }
        }

        public static string Validation_ValidationService_ID {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 25266))), resourceCulture);
            }
        }

        public static string Validation_ValidationWithCountFormat {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 39577))), resourceCulture);
            }
        }
        
        public static string Validation_ValidIncreasingRangeStartMustBeLessThanEnd {
            get {
                return ResourceManager.GetString(((string)(JetBrains.Annotations.dh17u8.mf5ztghr("", 24959))), resourceCulture);
            }
        }
    }
}
