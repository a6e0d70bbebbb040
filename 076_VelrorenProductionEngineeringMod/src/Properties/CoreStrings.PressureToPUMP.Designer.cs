namespace Velroren.Production.Engineering.Model.StandardDomain.Properties
{
    public partial class CoreStrings {        
        public static string PressureDrop_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ˎˎ辸賺賷賍缔隥", 41643), resourceCulture);
            }
        }
        
        public static string PressureFlowrateBoundaryCondition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 1584), resourceCulture);
            }
        }
        
        public static string PressureGradientType_FrictionElevation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25118), resourceCulture);
            }
        }
        
        public static string PressureGradientType_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55982), resourceCulture);
            }
        }
        
        public static string PressureGradientType_Static {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("邙邔遑邡醀", 24193), resourceCulture);
            }
        }
        
        public static string PressureOrFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16580), resourceCulture);
            }
        }
        
        public static string PressureOrFlowrateBoundaryCondition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57846), resourceCulture);
            }
        }
        
        public static string PressureRatio {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27661), resourceCulture);
            }
        }
        
        public static string PressureRatio_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57990), resourceCulture);
            }
        }
        
        public static string PressureRatio1 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("颤颓颦颐颚顜颟颜", 40570), resourceCulture);
            }
        }
        
        public static string PressureRatioCritical {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43812), resourceCulture);
            }
        }
        
        public static string PressureReductionPerStage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63150), resourceCulture);
            }
        }
        
        public static string PressureTemperatureProfile {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("é\udc51é\udc58é\udc52é\udc42é\udc5a顢顾顮顬顦顣顪顕", 44925), resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("蜆蜀馽蜋鼁", 32047), resourceCulture);
            }
        }
        
        public static string Print_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10669), resourceCulture);
            }
        }
        
        public static string PrintComputationSegmentResult {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14194), resourceCulture);
            }
        }
        
        public static string PrintDetailedCalculations {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ݓݓݩݛݸݸ޽ޮޅ޹ޮޭޔܳܰ", 36483), resourceCulture);
            }
        }
        
        public static string PrintDlgMenuItem {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16828), resourceCulture);
            }
        }
        
        public static string PrinterNotFound {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("쒚쒴쒞쒌쒃쒙쒤쒓쒎쒹쓈쓓쓅쓷쓗쓉쓀쓎쓉쒹쒨씀", 1264), resourceCulture);
            }
        }
        
        public static string Printing {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("젨젲젺젰젨젲졄젭젰젮젩젭젣", 45221), resourceCulture);
            }
        }
        
        public static string PrintPreview {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("헛헐헷혂현헱헟혂현혾혚혉혔", 5207), resourceCulture);
            }
        }
        
        public static string PrintPreview_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("茒茑茙有舔紞綄纇紽昭曤晤昮昣曣晪昤昢晤昣晪", 13693), resourceCulture);
            }
        }
        
        public static string ProcessesRunning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20571), resourceCulture);
            }
        }
        
        public static string ProcessRunning {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("縄縇縈縚繙縒繚繗縔縟縖繟織繅繙縚繡繚縈繠縕縚縇縑縒縙", 25110), resourceCulture);
            }
        }
        
        public static string ProdDataUpdateCenter_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ٸٟ٧ځٸٟڑڐڍڒچڎڎړٴٻڎڒژ٪ڗڜ٪ړچڒڑژڋ٫ٰڙږٻړٽڎڒڝڜٳڍڒٺځڒ", 8827), resourceCulture);
            }
        }
        
        public static string ProdPressCurveType_Equilibrium {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("鰵鰥簝鰣釵蟫蚁補鱯鱚鱪鱰鱐鱟鱌", 63333), resourceCulture);
            }
        }
        
        public static string ProdPressCurveType_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("彞彬彜彰彜彌彚彘彍彎彴彬彠彞彄彏彍彚彌彃彰彝彍彚彘彍彊彃彅彌彎彆彗彃彜彜彄彚彍彜彄彇彌当彅彃彏彌彆彃彍彍彖", 55199), resourceCulture);
            }
        }
        
        public static string ProdPressureCurveType_Equilibrium {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("󵔝󵄤󵖖󵘝󵑂󵏅󵑂󵉆󵋁󵖂󵏭󵈆󵄾", 64369), resourceCulture);
            }
        }
        
        public static string ProdPressureCurveType_Model {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26201), resourceCulture);
            }
        }
        
        public static string ProduceNotActiveMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56567), resourceCulture);
            }
        }
        
        public static string ProductionDataUpdate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46407), resourceCulture);
            }
        }
        
        public static string ProductionDataUpdateWithCountFormat {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("băąŪĴĺģȊásȹȵȯȼȻȫȲȨȯ", 41549), resourceCulture);
            }
        }
        
        public static string ProductionInjectionTimeLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("鎍鎄鎔鎌鎙鎚鎆鎋陸鎼鎻鎣鎨鑄鎆鎝鎚鎴鐍鎚鎳鎻鏛鎼鎣鏂鎈鎉", 9026), resourceCulture);
            }
        }
        
        public static string ProductionWellCannotHaveIncomingConnections {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29472), resourceCulture);
            }
        }
        
        public static string ProductivityIndex {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("攦攤攨攱攻攏攡攦攤攨攱", 12865), resourceCulture);
            }
        }
        
        public static string ProductivityLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("éµé¢é¸é²é¨é¤é«é¢²é¨é²è", 36685), resourceCulture);
            }
        }
        
        public static string ProductName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48906), resourceCulture);
            }
        }
        
        public static string ProductStream {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7022), resourceCulture);
            }
        }
        
        public static string ProfileDirection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("º¬º®º®º·º«º¦¼¾»¨º¤ººº¨º®»º", 34388), resourceCulture);
            }
        }
        
        public static string ProfileDirection_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16948), resourceCulture);
            }
        }
        
        public static string ProfilePlot {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9975), resourceCulture);
            }
        }
        
        public static string ProfileResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64735), resourceCulture);
            }
        }
        
        public static string ProfileTable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11954), resourceCulture);
            }
        }
        
        public static string ProgramPaths {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60712), resourceCulture);
            }
        }
        
        public static string Progress {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36419), resourceCulture);
            }
        }
        
        public static string ProgressCancelled {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("袸袏袞袀夰夳夣夷夨袽袶袮袻夳夵夤夯", 52529), resourceCulture);
            }
        }
        
        public static string ProgressMessage_ValidatingLicense {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("軅軉軑軙軸軤軡軗輡軖軴輩軕輪軖輨輩輪軕輩輳輩軞軮軍軑輤軝", 45407), resourceCulture);
            }
        }
        
        public static string Properties {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("܊܌܆܄܄܋܂܅܌܆܄܋܀", 5097), resourceCulture);
            }
        }
        
        public static string Property {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʽʰʦʼʲʺʹʰ", 24156), resourceCulture);
            }
        }
        
        public static string PropertyMappings {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25415), resourceCulture);
            }
        }
        
        public static string PropertyMappingType_FlowlineName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 11018), resourceCulture);
            }
        }
        
        public static string PropertyMappingType_PipeInsideDiameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("颃颀飏颀颌颔颋颊颋颂顉颊颊颏", 36281), resourceCulture);
            }
        }
        
        public static string PropertyMappingType_PipeRoughness {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 1719), resourceCulture);
            }
        }
        
        public static string PropertyMappingType_PipeWallThickness {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21225), resourceCulture);
            }
        }
        
        public static string PropertyModels {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12603), resourceCulture);
            }
        }
        
        public static string Proportionality {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("颏颕题颭颕颜颊颚顭颀颜颞顳顰", 56194), resourceCulture);
            }
        }
        
        public static string Proportionality_Direct {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("襂襃襖襇襏襕襑襟襋襤", 14435), resourceCulture);
            }
        }
        
        public static string Proportionality_Inverse {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ۤۯ۬ۻ۟۩ۣ۬ۤۯ", 64741), resourceCulture);
            }
        }
        
        public static string ProppantPermeability {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­«­¯­¯ª°±®£®­¯±«", 35845), resourceCulture);
            }
        }
        
        public static string Provider {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ʊ", 7129), resourceCulture);
            }
        }
        
        public static string PTProfile {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("5585:62485>4", 57375), resourceCulture);
            }
        }
        
        public static string PTProfile_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2045), resourceCulture);
            }
        }
        
        public static string PTProfileRun {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 42806), resourceCulture);
            }
        }
        
        public static string PtrdLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("铢铟铢铝铙铚", 56060), resourceCulture);
            }
        }
        
        public static string PtrdLabelToolTip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9937), resourceCulture);
            }
        }
        
        public static string PtroLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ﯸ﯈ﯾﯿﯱﯰ", 42517), resourceCulture);
            }
        }
        
        public static string PtroLabelToolTip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9187), resourceCulture);
            }
        }
        
        public static string Publish {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60526), resourceCulture);
            }
        }
        
        public static string PublishAs {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 8347), resourceCulture);
            }
        }
        
        public static string PublishCalibratedModels {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("凎兓冇凎凐凚凊凓兩刁凎兓凖勶凂凇凁凚兓冇减凂兕凖冊冇凓凕", 35110), resourceCulture);
            }
        }
        
        public static string PublishDiagnostics_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 16832), resourceCulture);
            }
        }
        
        public static string PublishingWorkspace {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 33303), resourceCulture);
            }
        }
        
        public static string PublishModels {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("轐轈轚轎轐轮轀擃轈轘轤轔轐轎轀轀", 1128), resourceCulture);
            }
        }
        
        public static string PublishProject {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 57229), resourceCulture);
            }
        }
        
        public static string PublishProjectToModelManagement {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44692), resourceCulture);
            }
        }
        
        public static string PublishPts {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʌʩʾʰʵʯʴʌʨʯ", 732), resourceCulture);
            }
        }
        
        public static string PublishWorkspace_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ௌ௚ௌࢸࢮ௼௘௘௓௘ࢭ࣊ࢰ࢟ࢫࢴ࢞௚ொࢯ௜௘ࢮ௫௚ோࢵ௞ࣈࢯஊࢰ࢙ࢬ࢟ࢿ", 38217), resourceCulture);
            }
        }
        
        public static string PublishWorkspace_TooltipMM {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2460), resourceCulture);
            }
        }
        
        public static string PublishWorkspaceAs_TooltipMM {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ཊཝཊྪྤྠྃྗྕྩ྾མྥྶྰྟྲྰཿྣྤྃྤྣྣྥྑ", 40207), resourceCulture);
            }
        }
        
        public static string PublishWorkspaceFailed {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("嶡故岉嶷峆峂嶫崹峆嶰峅峍峗嶪嶺峪嶽峁峂峆峛嶷嶴峞嶯峇", 54138), resourceCulture);
            }
        }
        
        public static string PublishWorkspaceStart {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56854), resourceCulture);
            }
        }
        
        public static string PublishWorkspaceSuccessful {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20434), resourceCulture);
            }
        }
        
        public static string Pump {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("碟碜硸硥硤碪硧硸硥碟碜硸硥硼碫硥", 31896), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_DeltaP {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63109), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_DeltaP_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38398), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_DeltaT {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17846), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_DeltaT_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 28619), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Discharge_Pressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59064), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Discharge_Pressure_SN {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·\u0382Κ·ΈΒ΄·ΈΓξΤδοζΥΰβΈ·ΥβΤΤ\u03A2ΥβΈ΄Ι", 983), resourceCulture);
            }
        }
        
        public static string PUMP_ESP_Efficiency {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59591), resourceCulture);
            }
        }
    }
}
