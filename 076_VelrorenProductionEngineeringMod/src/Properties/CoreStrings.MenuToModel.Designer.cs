namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    public partial class CoreStrings {
        
        public static string MenuItem_Delete_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αέΑΰήαάέΔγέηαέΪΫ­ί®αάά΅γήζΰ­α βεΰήέ­αήαΫΫΫΡ", 29193), resourceCulture);
            }
        }
        
        public static string MenuItem_Edit_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αέΑΰήαάέΔγέηαέΪΫ­έμ¬ήαήζΰ­α βεΰήέ­αήαΫΫΫΡ", 31348), resourceCulture);
            }
        }
        
        public static string MenuItem_FlowCorrelations_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϊϣϖϣϝϪϲϦύϗϫϳϸϥϰϩϹϝϜϗϧϲϣήϡϦυεέϰϱϯΫ­", 32329), resourceCulture);
            }
        }
        
        public static string MenuItem_FluidTemp_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­γββΰ¬όέβ­", 1895), resourceCulture);
            }
        }
        
        public static string MenuItem_FluidTemp_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αγββΰ¬όέβήβέΫΫΑέΟΰύέΪαήήέϊΟΰ­α ­βύέΙΟγήγεήγεήΑΟΰ­α ­ίΟ­γέϊΒΰ­αάέ­ήέόάαήΫΫΫΑ", 52112), resourceCulture);
            }
        }
        
        public static string MenuItem_Junction_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­΅δΩΰάόΪί­", 55341), resourceCulture);
            }
        }
        
        public static string MenuItem_Junction_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγΒΰώΰάήέϊζΰήήάΚέϊΝέ­ήΤόάϊόήΰήήΩ­έΧΟΰήδήΫΫΫΩ­βύΤόΟ­ϊ", 18033), resourceCulture);
            }
        }
        
        public static string MenuItem_Paste_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ζαβ­ϔόΫγ", 50467), resourceCulture);
            }
        }
        
        public static string MenuItem_Rename_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αέΑΰήαάέΔγέηαέΪΫ­ΰ®αήΜαΰώ­α βεΰήέ­αήαΫΫΫΡ", 55430), resourceCulture);
            }
        }
        
        public static string MenuItem_Source_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΰάάΰήβ", 13390), resourceCulture);
            }
        }
        
        public static string MenuItem_Source_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αΰάάΰήβήβέΫΫΑΰάάΰήβγέεέ­ήΫαΰήαέ­ήΪ­ΰή νήΰήήδ­ήν­γέ­ήΫΪήΩΰ­αάέ­ήΩήΫαΰήεΐΰήαγΫΫΫΑ", 30149), resourceCulture);
            }
        }
        
        public static string MenuItem_Template_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­βόήΰεΰήέήίßαΰγέβαβη", 46546), resourceCulture);
            }
        }
        
        public static string MenuItem_Template_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­αάβήβήΒΰήόαέ­ήΫβέήββέΫΕήΰεΰήέήίζӨ­αάβήβήΒγΫΑ", 17999), resourceCulture);
            }
        }
        
        public static string MenuItem_Welltype_To_Advanced_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­γΰήόΰάφέήϊ­ΰεΰήόβϔόΫγ", 12298), resourceCulture);
            }
        }
        
        public static string MenuItem_Welltype_To_Injection_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­γΰήόΰάùβάΰήηαδ­ΰεΰήόβϔόΫγ", 5334), resourceCulture);
            }
        }
        
        public static string MenuItem_Welltype_To_Production_Header {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­γΰήόάάΰεΰήέήίΰάαβΪό­ΰεΰήόβϔόΫγ", 44133), resourceCulture);
            }
        }
        
        public static string MenuItem_Welltype_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αγήδαάαΰγέαόήϑαήαηγαήϊήΚΰϊάφήγΰήΚεΫαβϖήϔόήαήΚΰ­α ­ϊ­Ξϔϡήϖ­ήϛύάΰήόΒά΅ϖήϔόήΰή­αΰ ­ΰήαΫͺί όί άΰάΰήαάαίΰγήΰΫ­γΰήήηΫαβΪόΫΡ", 6902), resourceCulture);
            }
        }
        
        public static string Message {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­αάάέήΫϥϣ­", 50304), resourceCulture);
            }
        }
        
        public static string Message_EngineBusy {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­βήϊ άΰϑήΰίήΰάαΐήεΰβϊήαήΰήηΫβήήαήϖαϔί­ήαέ­ήΫΐ­βϖϖέήεαäΰήήΰεή­", 56078), resourceCulture);
            }
        }
        
        public static string Message_LaunchedTask {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άαβφήάβάβέΰ άΰϊήαήέεΰ­γΰήΰάήΰήήΰάαίγήΰ ­ΰήόάγαΰήαβ αγαήΰόήόΰαΰήά ήΰϋ ­", 38477), resourceCulture);
            }
        }
        
        public static string Message_LaunchingTask {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­α­όήΰάήβάβγΰ βάϊήαήέγΰέαδαΰήβ αγαήΰόήόΰαΰήά ήΰϋ ­", 3841), resourceCulture);
            }
        }
        
        public static string Message_ModuleLoaded {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβήβδάήαΞΰήΩϓ­γΰΫήδαήβίΫΫΑ", 47524), resourceCulture);
            }
        }
        
        public static string Message_NoOpenStudyAutoSelect {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­­ΰάάααΰήδήγΰ αήϊήαήΰάΩήβ­γαήϋ­βήϊ άβήβήαήαβεΦ ­", 48628), resourceCulture);
            }
        }
        
        public static string Message_NoWellSelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΰαΰήήόΰήγΰααΐήίήγβά­βήβήϊήαΝϗί­", 14257), resourceCulture);
            }
        }
        
        public static string Message_OperationNotSet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήϝϗάΰήγαγΞί­", 40867), resourceCulture);
            }
        }
        
        public static string Message_TaskLaunchFailure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αάϑήΰίήΰάάΰήβήβγΰέαδαΰήβ αγαήΰόήόΰαΰήά ήΰϋ ­", 10888), resourceCulture);
            }
        }
        
        public static string Message_WorkspaceReady {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβήβϝΰήβήϙϊήγΰέγΫΫΑ", 41801), resourceCulture);
            }
        }
        
        public static string MessageCenter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΰήήϖάϔήϊαή­", 42760), resourceCulture);
            }
        }
        
        public static string MessageCenter_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αάΰήήόΰάαίϖάϔήϊαήΝϡΰήήόΰήαάΫα άΰςγαήΕβΕήδΰΚΰήήόΰάΕ­ΰήγΰγήβάαήΫΫβάΰήϋϝΰηϚάϔήϊαήΫΫΕβςαάΰϚΰήαϚϡήΫΑ", 7201), resourceCulture);
            }
        }
        
        public static string MessageCenterSeverityLevel_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγηήόΰάϋ­ίαήΰάήήϖάϔή­γήβϝήΰΛ­γΰήήαββ­ίΕ­γΰΫΫΑ", 22303), resourceCulture);
            }
        }
        
        public static string MessageClipboardCopy {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήϜϚάϔήϊαήαϖϘδήγΰβή­", 21970), resourceCulture);
            }
        }
        
        public static string MessagesFilterDebug {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβήβόςήγήϡήΝγήΰήήϊήβήα­", 45212), resourceCulture);
            }
        }
        
        public static string MessagesFilterDebug_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αέϖόςήγΰήγΰήΰβδέΉαΙ­γήήςήδϊϤήϖϘδήάΰήήόΰάۤγήΰΫΫΑ", 52247), resourceCulture);
            }
        }
        
        public static string MessagesFilterError {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβήβόςήγήϡήΝίΰβήυΰήήϊήβήα­", 53664), resourceCulture);
            }
        }
        
        public static string MessagesFilterError_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγηήόΰάϋ­γήήςήδ­ΰήγΰγήβάαήϊ έβήβϞγήήδβΔΰήήόΰάΫΫΑ", 39312), resourceCulture);
            }
        }
        
        public static string MessagesFilterInformation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβήβόςήγήϡή­βήαϟήάΰήήϊήβήα­", 50102), resourceCulture);
            }
        }
        
        public static string MessagesFilterInformation_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αγϖόςήγΰήγΰήΰβδέΉαΖ­βήαήϋγήήδήϊϤήϖϘδήάΰήήόΰάۤγήΰΫΫΑ", 45681), resourceCulture);
            }
        }
        
        public static string MessagesFilterWarnings {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβήβόςήγήϡήΝάβήϊήήϙήβ­", 35349), resourceCulture);
            }
        }
        
        public static string MessagesFilterWarnings_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγηήόΰάϋ­γήήςήδ­ΰήγΰγήβάαήϊ άβήϊήήϙήβήάΰήήόΰάΫΫΑ", 5361), resourceCulture);
            }
        }
        
        public static string MessageSource {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­δέβώ­", 9862), resourceCulture);
            }
        }
        
        public static string MessageTask {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϘϢϥϜ­", 3327), resourceCulture);
            }
        }
        
        public static string MetoceanData {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ύώόίβδουγ", 22205), resourceCulture);
            }
        }
        
        public static string MFLFileBrowse_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αύηγγΒΟόΗήΒ­ύ­ήυНΫΫΑ", 20142), resourceCulture);
            }
        }
        
        public static string MFLFileEdit_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγτήΘίΰχ­ύ­ήυγΫΫΑ", 9834), resourceCulture);
            }
        }
        
        public static string MFLFileFilter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ϡϚϣ­ύ­γΟΪϠΗόΰΗύ­αφίΫΡ", 17319), resourceCulture);
            }
        }
        
        public static string MFLFileNew_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγΔήυώ­ύ­ήυγΫΫΑ", 14532), resourceCulture);
            }
        }
        
        public static string MFLFluid_ABR {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϖΡϖΨ­", 2937), resourceCulture);
            }
        }
        
        public static string MFLMode {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ύΝ˳ˣ˰ꬹ", 22808), resourceCulture);
            }
        }
        
        public static string MFLMode_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αββΰγήϋ­ήγΰή­Θ­ϕΞήβΰάφ­ώϞΖ­ϕ΅ήάΝώόγΙύάδάΨόγΫͺϝΰήΰάήΘγήΰάΞΫΫΑ", 7278), resourceCulture);
            }
        }
        
        public static string MiddleMeasuredDepth_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϥϝΫΤέώ­", 42475), resourceCulture);
            }
        }
        
        public static string MiddleOutlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫΤέώ­", 62991), resourceCulture);
            }
        }
        
        public static string MiddleTVD {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˟˻˶˶˾˷ˆ˄˖", 658), resourceCulture);
            }
        }
        
        public static string Min_Abbrevation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­αΪΫ­", 57541), resourceCulture);
            }
        }
        
        public static string MinFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαΫόγβός­", 24235), resourceCulture);
            }
        }
        
        public static string MinFlowrateGreaterThanMaxErrMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ίγΰέ­βήβήΫαΫόγβόςΩαέήäΫήֆήΰβήΕΰΫ όΰΫϡΫ­ήαΰγβάϚΰήήβήαέ }ϣΫ ϣ#ˏˋˇδ╢ˋˈϣΫ ϣ}ϘΫ ϘϤ", 37445), resourceCulture);
            }
        }
        
        public static string MinFlowrateMissingErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ίγΰέ­βήβήΫαΫόγβόςρέδαέήγΰήγόγΰγχ­γΰήήαΫήϋΫαΫόγβόςρέδαέήγΰήγόγΰγβ­γΰήε­ΰΤίΫ", 64273), resourceCulture);
            }
        }
        
        public static string MinimumCurvature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαβΪβελ­", 47790), resourceCulture);
            }
        }
        
        public static string MinimumFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϑαΫόγβός­", 30422), resourceCulture);
            }
        }
        
        public static string MinimumInjectionRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­γάδήΫΫΰήήόήήβήαύήδήα­", 46972), resourceCulture);
            }
        }
        
        public static string MinimumInjectionRate_ValidationName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­Ϋαήήόήήβήαύήδήα­", 59799), resourceCulture);
            }
        }
        
        public static string MinimumPipeYieldStrength {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαϚόήΰώδήΣήΰάβήγγ­", 34889), resourceCulture);
            }
        }
        
        public static string MinimumSuctionPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαγϟΰάΰήάήΰΩβήβϕήγΰ­", 45146), resourceCulture);
            }
        }
        
        public static string MinimumSuctionPressureAbsolute {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαγϟΰάΰήάήΰΩβήβϕήγΰΜϗήΰυΰήβάϡάΪΖΰ­", 51208), resourceCulture);
            }
        }
        
        public static string MinimumValveInjectionDPLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαήΰήβγγΞήΰήδβήαάΰάήβΰχ­ΟάΖ­", 13112), resourceCulture);
            }
        }
        
        public static string MinLabelWidth {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαώήγήβήΞϜϜϕήανγ", 53791), resourceCulture);
            }
        }
        
        public static string MinMaxValuesNotSet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­Ϋαήγώΰζίόήβ", 55489), resourceCulture);
            }
        }
        
        public static string MinPortDiamaeter_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαάΩήΰΩήϞήΰήβϟ­", 53242), resourceCulture);
            }
        }
        
        public static string MinSuctionPressureMissingMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ίγΰέ­βήβήΫαΫγϟΰάΰήάήΰΩβήβϕήγΰςγήδαέήγΰήγόγΰγχΫήΟξήϡήδή­ίγΰέ­νάΰ­βήβήΫαΫγϟΰάΰήάήΰΩβήβϕήγΰςΫγήδΫ­", 51198), resourceCulture);
            }
        }
        
        public static string MinSurfaceClosePD_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαγεβέΩΰγεβήΞϚί­", 20436), resourceCulture);
            }
        }
        
        public static string MinUnloadingLiquidRate_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαόήγβήΰβήγγΝήβ­γήάβήβήΫήανγ", 4721), resourceCulture);
            }
        }
        
        public static string MinValue {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαβΪί­", 51597), resourceCulture);
            }
        }
        
        public static string MinValveInjectionDP_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαήΰήβγγΞήΰήδβήαάΰάήβΰχ­ΟάΖ­", 94), resourceCulture);
            }
        }
        
        public static string MinValveSpecing_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ΫαήΰήβγγΞΰβάΨήΰά­", 47752), resourceCulture);
            }
        }
        
        public static string MiscOptions {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϝήΫελήόήγ΅βήβήεόάγ", 47116), resourceCulture);
            }
        }
        
        public static string MissingData_ManufacturerOrCode {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ы­ήδβήϙώδαήΘΠάβϔΪβϠήΙόϊ όΰτέβϔΪβϠήΘόϊΫ­ΰγ­", 48816), resourceCulture);
            }
        }
        
        public static string MissingVariables {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήδβήϙώδΚόάβδαήξ­", 37725), resourceCulture);
            }
        }
        
        public static string Mixture {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήβέγαδβή­", 40902), resourceCulture);
            }
        }
        
        public static string MixtureViscosity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήβέγαδβήΕβήαγαδγά­", 16065), resourceCulture);
            }
        }
        
        public static string Mode {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άβέϙ­", 40910), resourceCulture);
            }
        }
        
        public static string Model {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήήγαΨ­", 20464), resourceCulture);
            }
        }
        
        public static string ModelCalibration_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήήγαΞΰβάϚγάβήβδάήαάΫΫάΜ­", 26862), resourceCulture);
            }
        }
        
        public static string ModelCalibration_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("αβγΰάδήδήγΰήήγαίήβάϚγάβήβδάήαάΫήγγΰάΟΫΫΑ", 45586), resourceCulture);
            }
        }
        
        public static string ModelCalibration_ValueChangedInfo {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ԎՌԂԐԉ­έϜϚάϔήάυΰήαήίΩ}Ϟϣ 0ϣ ή΄ί ϣ}δϣ 1ϣ όί ϣ}δϣ 2ϣ", 51534), resourceCulture);
            }
        }
        
        public static string ModelCalibration_ValueErasedInfo {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ց}Ϟϣ 0ϣ ϥήέάΰάήψΰίήΰήήγαΩ}Ϟϣ 1ϣ όί ϣ}δϣ 2ϣ", 24140), resourceCulture);
            }
        }
        
        public static string ModelCalibrationFlowPathChanged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­έϜήβϘήόρέδήήΰήήγαϞγήξΫ­έϜΰήβήΕβλήΰώ­ήϓάΰήδΫΫΑ", 3747), resourceCulture);
            }
        }
        
        public static string ModelCalibrationPopulateBackIntroCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­Ϋδήγΰβήγΰήήγαύγήβαΐϣ ­δδαέήδ­ήχΰάύΰγαέΥαΰ­άΰϖϘϢήδϊϘΰαΫΫΑ", 34999), resourceCulture);
            }
        }
        
        public static string ModelCalibrationPSTFileChanged {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ϘϤ597(­ϕϤ­γγΙί όΰϜήΫαΞήήηέϥήαήΚ­αφαήαήΚ έήϜήόήβΰΤήΕγάϊϕήβςήΰάΫΫΑ", 40339), resourceCulture);
            }
        }
        
        public static string ModelCalibrationResultStatus_IllConditioned {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­άαδήΰήΞ αήγγδαήΩ αήυΰήαόΰβαηΰήΗαάΰψ­ψαωαβηΰήΗαάΰρ­ψα­ωΩ", 24484), resourceCulture);
            }
        }
        
        public static string ModelCalibrationSurveyFlowrateDiscrepencyMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("­ήύόάήβϚάϚΩγγόςήγήϡήΰΝϊήήηέ ήήϕήγήΰήϝβϡάηΚήόανγ ήΩ αήΙήαϡήΰήΫΫάήΕα όί ήήϕήγήΰήήεΫΫ", 51065), resourceCulture);
            }
        }
    }
}
