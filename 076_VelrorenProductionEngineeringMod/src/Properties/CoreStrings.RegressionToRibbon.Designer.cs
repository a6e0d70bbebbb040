namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string RegressionParameters {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u001d*\u0003\u0014$\u001a\u0015()\u0019+\u0013=0\u0013!\u0014\u001d", 4500), resourceCulture);
            }
        }
        
        public static string RelativePermeabilityOil_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ƩƳƽǀżƹǇȲƜȲƘƺȫź¢¦§", 39260), resourceCulture);
            }
        }
        
        public static string RelativePermeabilityWater_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("É³ɵÉºÉ¦ÉÇɧɪɲʓɿʓ", 35905), resourceCulture);
            }
        }
        
        public static string RelativePermeabilityWaterSaturation_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("µ¿½Ã·¸¿ºÅ±ÇÏ±ÌÉ±ÉÇ¿¼ÊÊƏ", 34122), resourceCulture);
            }
        }
        
        public static string RelativeToReferenceDepth {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("TcjgropcRiTc`ctchecBcvrn", 6), resourceCulture);
            }
        }
        
        public static string RelocateNetwork {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ǹǿÁǽǻǴӎǰǵǸǴǺ˜ǹǼǼǯǼ", 50476), resourceCulture);
            }
        }
        
        public static string RelocateNetwork_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("¼Ä¾¿¸ÃÀÃÄ²ÉÌ¸ÇËÂÃÌ²ÃÆÏÏÆÇÂÆËÁÄÁÆ²ÌÇ¾Á", 14537), resourceCulture);
            }
        }
        
        public static string RemoveFromGroup {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ñùúáííØ", 35098), resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Çè×êàÙààØÙÙ×á", 29919), resourceCulture);
            }
        }
        
        public static string Rename_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("+;9<<),3.00506*", 3785), resourceCulture);
            }
        }
        
        public static string RenameItemName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("BDFTPEOPTGRTETBGBQ:ITLHSFT", 21097), resourceCulture);
            }
        }
        
        public static string RenameTemplateWarningExist {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ȵȂȉȆȊȂȳȂȊȗȋȆȓȂȰȆȕȉȎȉȀȢȟȎȔȓ", 615), resourceCulture);
            }
        }
        
        public static string RenameTemplateWarningNull {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ಸಶಭಪಽಽಶಭಅಳ8ವಸಲಷ಄ರ&, ಯ.6+6", 25751), resourceCulture);
            }
        }
        
        public static string RenameWithEllipses {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ƷƅƕƏƉƐƆƉƆƑƗƚ¡", 14793), resourceCulture);
            }
        }
        
        public static string ReplaceESP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ȒȘȳȕȦȐȉ", 18228), resourceCulture);
            }
        }
        
        public static string ReplacePumpsWarningHeader {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ǞǩǼǠǭǯǩǜǹǡǼǿǛǭǾǢǥǢǫǄǩǭǨǩǾ", 396), resourceCulture);
            }
        }
        
        public static string ReplacePumpsWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode(",0=;?0' !&);9<;7:3&!'!.=0,.!8,1'\"<+=?&!%$!'&2'!!$\"+:0<;=6?9<;!36!80=6!'!7,=>(<8 <:6733,5#", 58354), resourceCulture);
            }
        }
        
        public static string Report_Data {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ȏȟȃȊНвЌД", 39681), resourceCulture);
            }
        }
        
        public static string ReportData_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ëÔÈÅÐÏ¶ÑÔÑÎ×ËÔ×", 2398), resourceCulture);
            }
        }
        
        public static string ReportGeneratedSuccesfully {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("͍͛ͿϐϞϙ϶ϯϳ϶ЩϙЭϸϴЬЭЪЇϤϹϴϺЬϷк", 23053), resourceCulture);
            }
        }
        
        public static string ReportObject {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("1'523", 58063), resourceCulture);
            }
        }
        
        public static string Reports {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("˟˳˦˹˲˼˵˽", 927), resourceCulture);
            }
        }
        
        public static string ReportTemplate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("⏓⏙☥◝◇¨■▘▘◇◐◈▷", 16099), resourceCulture);
            }
        }
        
        public static string ReqDeliveryPres {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("HNAF@@FGDGut@Çÿÿ½ÒíÿÚüÌÚ", 23922), resourceCulture);
            }
        }
        
        public static string RequiredBC {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("PHRLLJ", 7389), resourceCulture);
            }
        }
        
        public static string RequiredNoInjectionPointSpecifications {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("̥̒̓̈́̃̔̏̌̒̒̀̏̆̄̉̏̀̉̄̀̇̆̒̊̅̀̓̊̑̚▝", 52441), resourceCulture);
            }
        }
        
        public static string ResacleNetworkFromGISToLogical {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("೸Ƃ𞹹Ƃ𞹽Ƃ𞹸ǁZƀƇ𞹧ǁjƀƙvƌƙƃ", 62430), resourceCulture);
            }
        }
        
        public static string RescaleToGIS {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ЯΤЂΦΧЛіΤΥΥΤΘΐ", 58785), resourceCulture);
            }
        }
        
        public static string RescaleToGIS_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("<6@*.&8 CABI=1JAKIEHABC5<K/7!2/1)&.4)/1$", 15833), resourceCulture);
            }
        }
        
        public static string RescaleToGISWarningMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("੄੄੒ੈ੸ੑ੒੟੍੐੩੸ਙਝ੆੒ਜ࿱ਇ\"੿੎्ੇ੊੧੾0ੈ੍੣0ੁ੨੅ਘ੾\u0a5c%$੖'੃\"੗ਘ৛૞૖્ଲ૳ଈଶଧ્ଠଏ଱ଡଧൂῷషእఐઢఓ00", 21276), resourceCulture);
            }
        }
        
        public static string Reservoir {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("7*&.+2", 29037), resourceCulture);
            }
        }
        
        public static string Reservoir_Data {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("'#5!-/1'-(9)!) #", 34583), resourceCulture);
            }
        }
        
        public static string ReservoirArea {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("𞹔𞸼𞸽𞸿", 6825), resourceCulture);
            }
        }
        
        public static string ReservoirBoundaryCondition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("M?;AEK<$\"NAKM$A=GL(JFIGJO", 12704), resourceCulture);
            }
        }
        
        public static string ReservoirExtent_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("{oiqup&v{p|o{x", 44401), resourceCulture);
            }
        }
        
        public static string ReservoirPermeability {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("]YOSM_C^_VOTYNIC]`I/-! ", 38797), resourceCulture);
            }
        }
        
        public static string ReservoirPressure_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("𝛏𝛙𝛖𝚏𝚓𝚞𝚗𝚝𝚍𝚉𝚝𝚌𝛕𝛓𝚌𝚝𝛐", 6517), resourceCulture);
            }
        }
        
        public static string ReservoirPressureStatic {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("֒أקװ٧׶׸׶ׂ٧ױ׶׷׶ׂ٧ױ׶׷ׅڀ׬ׯ", 35728), resourceCulture);
            }
        }
        
        public static string ReservoirPressureStatic_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("z:809[g\u007fv|{z", 61926), resourceCulture);
            }
        }
        
        public static string ReservoirRadius {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("𝌧𝌹𝌽𝌹𝍄𝍞𝍖𝍀𝍔𝍆𝍘𝌿𝍝𝍖𝍊𝍑𝍆𝍓𝍉", 63612), resourceCulture);
            }
        }
        
        public static string ReservoirShapeOption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("󠂋󠂃󠂕󠂋󠂃󠂎󠁈󠀅󠀌󠁑󠀈󠁒󠁉󠁊󠁕", 17131), resourceCulture);
            }
        }
        
        public static string ReservoirShapeOption_DrainageRadius {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("𚸩𚸵𚸯𚸚𚸚𚸣𚹈𚸤𚸋𚸒𚸆𚸗𚸙𚸖𚸤𚸛𚸖𚸂𚸇𚸔𚸎𚺟", 8345), resourceCulture);
            }
        }
        
        public static string ReservoirShapeOption_ShapeFactor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("o<6<<5+97#0.%)+-<0f6<9 <2\"++%2%1#", 47630), resourceCulture);
            }
        }
        
        public static string ReservoirSimulator {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ASMIOWQUPTSUTTF", 39179), resourceCulture);
            }
        }
        
        public static string ReservoirTableType_TableComp4 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0084\u0095\u008d\u009d\u0090\u0090\u0083\u008a\u0096\u0093\u0095\u0098\u0087\u009f\u0096\u0091\u0080\u009d\u0089\u0096\u0091\u0084\u009a\u0085\u0089\u0093\u009b", 48040), resourceCulture);
            }
        }
        
        public static string ReservoirTableType_TableEclipse {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Wlj~`jger}behyak|hb~amynd(&&('", 62504), resourceCulture);
            }
        }
        
        public static string ReservoirTableType_TableMoRes {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("<>\u001d'\u001b$'#'\u001cyz<\u001e'\u001c.303;3", 60398), resourceCulture);
            }
        }
        
        public static string ReservoirTableType_TablePores {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ġĭčęįĉıĉĳė+%5,", 28621), resourceCulture);
            }
        }
        
        public static string ReservoirTableType_TableVIP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0018./,949,||\u0016\u0013\u00145/457/", 26349), resourceCulture);
            }
        }
        
        public static string ReservoirTemperature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("¿˿˴˗˜˛˽˂˜˓˅ˈ˗ˠ˂˅˘˜˟", 41561), resourceCulture);
            }
        }
        
        public static string ReservoirThickness {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("7=3CB;1(9=9; ,<./<", 15326), resourceCulture);
            }
        }
        
        public static string ReservoirXDim {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("伹伩伷伾伷伨伷伂伹仵伴伷伫", 12562), resourceCulture);
            }
        }
        
        public static string ReservoirYDim {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("鮬鮯鮹鮶鮹鮮鮅鮬鮧鮶鮧", 49946), resourceCulture);
            }
        }
        
        public static string ResetCalibrationFactorButtonLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Й×ИРϘΞϛΠͺΧΤΧϊΤΦ", 57089), resourceCulture);
            }
        }
        
        public static string ResetToTemplateValues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ΥԃԊԌԑԋԮԏԋԑԎԊԕ׌ԋԘԢԗԜԋԘԖԌԔ", 59158), resourceCulture);
            }
        }
        
        public static string Restart {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ћښЗϙИИϥϜϗϞϥϘ", 55667), resourceCulture);
            }
        }
        
        public static string Restart_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode(">2::?>5=2:\u0019\u001b\u0019/(\u0018..+,-,.*", 17628), resourceCulture);
            }
        }
        
        public static string ResultDetails {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Ǌǖ̀ɼȹ˼«ˤ˥˱˼˩˪ʫ˼˫˴˶˹", 62426), resourceCulture);
            }
        }
        
        public static string ResultDisplayMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u007f\u007f\u0081y|\u007fwszo|v~x|os|v\u007f/wzs!!wzs~!vv", 38071), resourceCulture);
            }
        }
        
        public static string Results {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0019\u0003\u0019\u0015\u000f.·", 10704), resourceCulture);
            }
        }
        
        public static string Results_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("㡚㡜㡖㡑㡐㡆㠋㡑㠌㡎㡎㡌㡈㠘㠃㡉㡑㠉㡆㡑㠌㡆㡓㡅㡅㠉㡁㡊㡑㡓㡄㡅㡅㠉㡖㡆㡑㠛", 61746), resourceCulture);
            }
        }
        
        public static string ResultsDisplayOptions {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ḠṮṢṳṥ\u1e50ṳṸṬṭṥ\u1e55ṻ\u1e5b", 65517), resourceCulture);
            }
        }
        
        public static string ResultsEquipment {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ᱺᱢᱶᱹᱡᱩᱹᱮᱥᱥ", 34032), resourceCulture);
            }
        }
        
        public static string ResultsHide {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("#%%/,&!)#!33", 59448), resourceCulture);
            }
        }
        
        public static string ResultsManager {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0081\u0083\u007f\u0080\u0085\u0080\u0082\u0081\u0084\u0081x\u0086|y\u0083y\u0082rq\u007f{z\u0083z|x|", 26328), resourceCulture);
            }
        }
        
        public static string ResultsManager_OpenTempFolder {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0011\u0013\u0007\u0010\u0017\u0017\u0019\u0007\u0001()\u0003\u00173110)3\u00190/,4.,.*", 48619), resourceCulture);
            }
        }
        
        public static string ResultsNotAvailableWarning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u001a\u001a1\u0014\u001a%\u0014\u001d\u001740\u001d,8\u00111.1'0'+y\u00171'#%'\u001d'0'xR'5+'${x%1'!%xu'5.'-1(4\u00110=%,#*-'+5DH'5.'-1(4\u00110=%,#*-'+5", 23359), resourceCulture);
            }
        }
        
        public static string ResultsProfile {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0019\u0011\u0006\u0015\u0004\u0010.\u0002\u0006.\u0002\u0001\u0004/\u0015\u001b", 47948), resourceCulture);
            }
        }
        
        public static string ResultsRefresh_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Ͻя͞Λͱ̬Ͽͪ΢Χ̮Χ̬̮Χ̮ͲιͲΕ>Ͳ̯̰ͩ.ͲͤΪͱ̮Χ̬̮Λ̮Ͳή̳μλ̪ιͲΕ>ͲΥΥΣ̠ͯΩιͲ̹μҒ̈́υͲ̝Ϊ͹Ϊ̯Λβ̝ͲΝͺλ̤", 42969), resourceCulture);
            }
        }
        
        public static string ResultsShowHide {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Ñé×Þ×àü×ÝÛ×ÜÛÒ×ÙÛÐæâ×àíÚÞÜÛ", 21383), resourceCulture);
            }
        }
        
        public static string ResultsStatus_statusConverged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u007ft\u007f{~}|z{ُv|z~\u007f{zصظֻ", 31169), resourceCulture);
            }
        }

        public static string ResultsStatus_statusRunning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ǞǤ̵ɳɶ˳ő˨˟˧̴ˡ˧˞˯ˤ˞", 50108), resourceCulture);
            }
        }
        
        public static string ResultsStatus_statusUnconverged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("DF@FJ@=CHFHCJHF>CLB/&B!/, ", 14483), resourceCulture);
            }
        }
        
        public static string ResultsStatus_statusUndefined {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("dcoiacdf'-.)-5()", 15007), resourceCulture);
            }
        }
        
        public static string ResultTypeEnum_Diff {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("Г³ЅЂ·Іϝђϋώύ", 30148), resourceCulture);
            }
        }
        
        public static string ResultTypeEnum_Initial {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0084\u00b2\u0084\u0083\u0099\u00a7\u0083ǅ", 41792), resourceCulture);
            }
        }
        
        public static string ResultTypeEnum_Optimized {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("[a`RS`_fckcn", 21070), resourceCulture);
            }
        }
        
        public static string ReturnToDefault {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("I;9?=7;4;ECIB6?/1489?", 63753), resourceCulture);
            }
        }
        
        public static string ReturnToDefault_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ї", 14322), resourceCulture);
            }
        }
        
        public static string ReturnToDefaultLayout {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("m_ikmokpu\\_os`u", 4680), resourceCulture);
            }
        }
        
        public static string ReturnToDefaultLayout_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0018\u0018\n\u0001\u0004\u0011\u001d\u001b\u0010\u001d\u0018\u0011\u000f2\u0002\u0001.\u001d\u0010\u000b\u0019\u0003\u0010.\u0010\u00110\u001d\u0010\u0004\u001b\u0010\u00023%$*14", 17447), resourceCulture);
            }
        }
        
        public static string ReverseProfileDirection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("˨φѺˢ˯˦˸˦̀˼ˎ˥˧˰", 9192), resourceCulture);
            }
        }
        
        public static string RibbonContextualTabSuffix {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("㈍㈇㈙㈅㈅㈞㈙㈉㈄㈄㈉", 21466), resourceCulture);
            }
        }
        
        public static string RibbonTab_Format {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u001b\u001b\r\u001f\u0010I4'\u001b\b6%\r\u001b\u00181\u00104\u00116\u0014:", 40013), resourceCulture);
            }
        }
        
        public static string RibbonTab_Home {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("\u0097̏\u202b퐔仔\u0082\u0019渶\u07b9\u061a", 60779), resourceCulture);
            }
        }
        
        public static string RibbonTab_Insert {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("D\u0005D\u0017TV?\u0006\\Z3@\u0006Q\u0010@2@:6?8\u0006", 20516), resourceCulture);
            }
        }
        
        public static string RibbonTabGroup_ApplicationOptions {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("r266MJ", 29135), resourceCulture);
            }
        }
        
        public static string RibbonTabGroup_BoundaryNodes {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("7))3'%5*3))#&/)&a&+'7(-", 51155), resourceCulture);
            }
        }
        
        public static string RibbonTabGroup_Connections {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.StringDecoder.Decode("ǮǼ˝ţŶùńŷŷŶŻա", 47886), resourceCulture);
            }
        }
    }
}
