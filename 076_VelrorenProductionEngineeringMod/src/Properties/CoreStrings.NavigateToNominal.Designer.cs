namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CoreStrings {
        
        public static string NavigateLast_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("xooonvkokl£tqrntkh¢xkhvqrlkh¥klz²¶³ªºz²¶¦qrÐkh²¶³ÀÁÊ£¤¥§¨©ªk²¶³¶̳Æ¦ªÅÈ", 37532), resourceCulture);
            }
        }
        
        public static string NavigateNext {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("xooonvkokl£tqrntkh¢xkhvqrlkh¥klz²¶³º©z²¶¦qrÐkh²¶³ÀÁÊ£¤¥§¨©ª«¬­©²¶ Æ¦»˦Ç", 16294), resourceCulture);
            }
        }
        
        public static string NavigateNext_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("xooonvkokl£tqrntkh¢xkhvqrlkh¥klz²¶³ªºz²¶¦qrÐkh²¶³ÀÁÊ£¤¥§¨©ª²¶³¶¦²±§²»¸ª°¬¥­³¨·˶Ç", 27782), resourceCulture);
            }
        }
        
        public static string NavigatePrevious {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("mmmys|ymz±}~sy{­ymz|~xymz{¬ymqxpiz¡§ymqª~Ƭ{|¨©ª«¬­z¡§u±³³§", 7694), resourceCulture);
            }
        }
        
        public static string NavigatePrevious_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("xooonvkokl£tqrntkh¢xkhvqrlkh¥klz²¶³ªºz²¶¦qrÐkh²¶³ÀÁÊ£¤¥§¨©ª¸²¶³¶²¨±«·§°¥«®©²¸¹°§³", 32657), resourceCulture);
            }
        }
        
        public static string NeedChokeForConstraint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ɿɔɔɕɲəɞɚɔɷɞɃɲɞɟɂɅɃɐɘɟɅ", 561), resourceCulture);
            }
        }
        
        public static string NeedPressureBoundaryCondition {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÓáäáÆÍ¸ÔÚÏÃÑÌÎÒÌÆÍ¼ÖÅÆÙÚÇÍÎÑÊÜØÏË¿Ø¼ÉÍ·ÇÍÎÑÊÉÎÍÄËÉÊÏ¿Ø¾ÒÉÊÁÌÔÓ¼", 2601), resourceCulture);
            }
        }
        
        public static string NetSimComplete {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¯¿¿»¼¦¯³°¿¹Án¨°°®¯®ÒÝÛÚ¬®ÞÎÓÛÚÚÛÔ̪²ºÛÚÚÛÚ®úâËײ¶¹®¸دðÔ®°¨¤²¯¨¨Ï­º¡¢¨¯¬¦¡±¡°ª·Ö­¦¼¯¬³¯­³¯¿ÑØ˦úÝåÙÝØÔÄÖåÙÝ", 32640), resourceCulture);
            }
        }
        
        public static string Network {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("®¾¾º½¬­µ°¾º®±ÀÑ̪²¬¯°¯Ó´Ó¿Òв¬¯°¯Ó´Ó", 62833), resourceCulture);
            }
        }
        
        public static string Network_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¯¿¿»¼¦¯³°¿¹Àн¨°°®¯®ÒÍÑÒÁÐÁÊ·»ÑÒÁÐÁøÑÐÕÍÏÔÍÐÍÇÏᱹÊÊâÏÐÒ½¿ÖÑÐÕÍÇÊÑÍÒ±Å", 25406), resourceCulture);
            }
        }
        
        public static string NetworkAnnotations {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÇÏÏËÌ¶ÇÃÀÏ¹ÁËÌ·¶¹ÀÌÁÀ±ÇÔÀÔÌÁÜ·²ÍÐÑ´±ÇÏÊÔÇÔÎ", 65211), resourceCulture);
            }
        }
        
        public static string NetworkAnnotations_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÇÏÏËÌ¶ÇÃÀÏ¹À¼Ü·²¸ÔÁËÌ¸ÔÁ¸ÌÁÀ±ÇÔÀÔøÇÔÊÑÍÏÅÎÀÇÊÉÑÍÏ±Ç", 16791), resourceCulture);
            }
        }
        
        public static string NetworkAnnotationsLabels {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÇÏÏËÌ¶ÇÃÀÏ¹ÁËÌ·¶¹ÀÌÁÀ±ÇÔÀÔÌÁÜ·²ÍÐÑ´±ÇÏÊÔÇÔÎ", 44043), resourceCulture);
            }
        }
        
        public static string NetworkBottomKeyWordCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·ÇÉÎ¾¯ÉËÍÐ̰²±º¾Íºµ¶µ·ÃḚ̈²³²¹·Ö½ÀÈ·ÃÁ½", 15779), resourceCulture);
            }
        }
        
        public static string NetworkDebugNumbersCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ĥæòηĸ¿¸Ã¡²Ç«¸®±°«·®", 35072), resourceCulture);
            }
        }
        
        public static string NetworkEditorCopyEquipement {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÏÛËÈÀÑ̼Úʼ¾Â°²¹£", 5969), resourceCulture);
            }
        }
        
        public static string NetworkEditorCopyEquipementFirst {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ä̬Ê÷ĺ±³ÆÊÆËÌÆË¨±¬¼ÆË¨ÆËÆ±Æ˾«¶»Ç¬¶µº³§ÊÀ¶³ÆÛ¶¬Æ˹ºÀ»®", 55585), resourceCulture);
            }
        }
        
        public static string NetworkEditorInsertEquipement {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¯ÉÏÉ¼ÍÌãºÁÏËÑÍÉÀ¶ÏÏÒÀÑÍÎÇÑÍÎÇÑÍÏÚÁÊÏÔÎÀÒÑÍÎÇÑÍÏÍÎÉÍ·ÇÍÎÑÊÉÎÍÄËÉÊÏÎÝÉËÍÌƨÇÒÆÏÔÎ", 47633), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_Custom {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À­±¶¯¨¶Ã°´³¶¶ÛÉÙÜËÊÞÏÉÖÆÎÙÔ", 48498), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_Default {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("\u0093¸©ª²¯¶\u0091¼¤¸¯\u0089¤\u00AD¸\u0082\u0099¸»¼¨±©", 221), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_Equipment {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À¸ÊÈÉÌŶÍÏÎÉÉ", 29877), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_Folders {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À­±¶¯¨¶Ã°´³¶¶ÛÈËÌÑʹ¬Û˹¬Û˹¬ÛÕÊÛÙ̾ÆĮ̠ÈÛÆÆ", 5529), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_Gauges {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À­±¶¯¨¶Ã°´³¶¶Û·¿ÛËÙÚ©®ÛÏÚÉÊÉÉ", 64530), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_Junction {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¿¿¿ÃÉκÆÌÍÈÉÊ", 20602), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_LinkLayer {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À­±¶¯¨¶Ã°´¸ÊÈÆ̻ɱÉÆ", 50327), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_PropertyPanels {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À­±¶¯¨¶Ã°´³¶¶ÛÀË˼ÆÏÎÖ³±ÆÎÖ³±ÆÏÚÊÅÊÛ¨¹¸ÛÉÖÎÍÉÉ", 1111), resourceCulture);
            }
        }
        
        public static string NetworkLayerType_SinkSource {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Å­¨¶±··ÏÌÉÉ", 44662), resourceCulture);
            }
        }
        
        public static string NetworkMaxIterationsCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÁªÂ©±¦±¼°¬¸ÇÉÐÄʼ°¼ÀËÌÉ", 52878), resourceCulture);
            }
        }
        
        public static string NetworkSchematicViewer {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ä̬Ê÷ĺ±³ÆÊÆÎÔÆ", 65272), resourceCulture);
            }
        }
        
        public static string NetworkSimulation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¼Ô°¬±²ÊÆÎÔÎ", 40164), resourceCulture);
            }
        }
        
        public static string NetworkSimulation_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˽Ô°¬±²ÊÆÎÔÎÐÔ¸ÑÐÁÇÏÔÍÐÍÇ±ÇÔÀÔÍÐÍÇ±", 10695), resourceCulture);
            }
        }
        
        public static string NetworkSimulationExportInactive {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¸½ÅºÇÁÍÐÍÇ±ÍÐÎÑÔÎÔ¸±È¸ÊÈÁËÉ̱ÎÍÏÊɱ¶¿¬±", 14604), resourceCulture);
            }
        }
        
        public static string NetworkSimulationExportInactiveTooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¸½ÅºÇÁÍÐÍÇ±ÍÐÎÑÔÎÔ¸±È¸ÊÈÁËÉ̱ÎÍÏÊɱ±ÀÇËÌÉ̱ÇÐÔÍÏÀÉ˱ÌÏÚÉÖÎÍÉÉÎÔË̼À˱¶¸ÐÚÀ˱¶¿¬±", 22151), resourceCulture);
            }
        }
        
        public static string NetworkSolverAlgorithm {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÎÔÊÈÇ±¶ÊÀÎÐͱ°¶¶ÍÇÉÇÊ", 16036), resourceCulture);
            }
        }
        
        public static string NetworkSolverMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÎÔÊÈÇ±¶ÊÀÎÐͱ°ÀÉÀÊÉÊ", 6109), resourceCulture);
            }
        }
        
        public static string NetworkSolverOption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·¶¿ÊÍÊ¶±", 63440), resourceCulture);
            }
        }
        
        public static string NetworkToleranceCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·ÇÐÉ±ÉÊÍÊÉÊ", 50779), resourceCulture);
            }
        }
        
        public static string NetworkTools {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ä®¾úÚÏÄÉ", 30735), resourceCulture);
            }
        }
        
        public static string NetworkTopKeyWordCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("iffh³cab~ft®rd±sd®cfÄÅµcfÀycfÏ¢²³ÅÂÉcÐrduÕÔÂcfÄÂ", 38682), resourceCulture);
            }
        }
        
        public static string NetworkVerbosityCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("rsspožrŽrž¡±¹r¡¶¤¬q¡¤", 28254), resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·ÏÏÊÉË", 46119), resourceCulture);
            }
        }
        
        public static string New_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÁÍÀÎÔÏÉÊ±ÉÕÏÎÀ°ÊÀÎÔÏÉÊ±ÌÔÏÀ̱ÌÀ±ÌÍÌÀÎÔÏÉËÉÊ", 39598), resourceCulture);
            }
        }
        
        public static string NewCompletionTooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ž£«¨©¡§¨¡jf\u007fifdfgexfUWh\u007fifVQNMz\u007fizyc\u008c\u007f{}¡\u008f§\u0090°˱", 3509), resourceCulture);
            }
        }
        
        public static string NewName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("±ÇÉËÌѱιÏÀ¬", 31735), resourceCulture);
            }
        }
        
        public static string NewType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("±ÇÉËÌѱγÎÔ̱", 45068), resourceCulture);
            }
        }
        
        public static string NewType_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Š¬ÈÔ¯¬°±ÔÌ˱²´´¸°¬µ¬¸Ç±Ìȱ·ª¶ÎÎÍÌ˱Ό̲ÈÊÐÉÇÌÎÔϬͪ", 50690), resourceCulture);
            }
        }
        
        public static string NewUnitSetLabelCaption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("½ÔÏÏÇÎÏÌÔÍÐÀ°É¿²Ë®²ËÌÔÏÌÛ«°Ê", 36434), resourceCulture);
            }
        }
        
        public static string NewWithEllipses {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·ÏÏÊÉá¢¢¢", 3462), resourceCulture);
            }
        }
        
        public static string NewWorkspace {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˱¶¸ÐÚÀ˱¸̱¼Ôʱº¶µÉÎÍÏÊ", 17502), resourceCulture);
            }
        }
        
        public static string NewWorkspace_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÁÍÀÎÔÏÉÊ±ÉÕÏÎÀ°ÊÀÎÔÏÉÊ±´ÀÏÆÉÀÌÊÀÎÔÏÉË", 25773), resourceCulture);
            }
        }
        
        public static string NExponent {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("®¾ÇÊ·°ÈÈÉÉÊÌ³Ì°ÓÊÌ·ÊÇÏ", 6833), resourceCulture);
            }
        }
        
        public static string NitrogenTemperature_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ʐʷʪʬʱʹʻʰʊʻʳʮʻʬʿʪʫʬʻʁʒʿʼʻʲ", 734), resourceCulture);
            }
        }
        
        public static string NitrogenTemperatureCorrectionType_DakSutton {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˱ÎÔÊ²ÑÐÏËÉź¶²¿½È²¡¯³º±¼Ä²Âɲıª²¯«±²ÂµÉ½ÎÔÉÉÁÉÔÏ²ÄÐËÉ²Ä̲ÉÉÆÔÎÏÈÇʱͼÈÉÉ޶̯»ÉÐÔÏ˲Êʲ³¹ÄÉ̲́ÇÁÆÈÉÊ²«°´±¶´«±¯µ", 22508), resourceCulture);
            }
        }
        
        public static string NitrogenTemperatureCorrectionType_WrinklerEades1989 {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˱ÎÔÊ²ÑÐÏËÉź¶²¿½È²¡¯³º±¼Ä²Âɲıª²¯«±²ÂµÉ½ÎÔÉÉÁÉÔÏ²ÄÐËÉ²Ä̲ÉÉÆÔÎÏÈÇʱͼÈÉÉ޶̯»ÉÐÔÏ˲Êʲ³¹ÄÉ̲́ÇÁÆÈÉÊ²«°´±¶´«±¯µ", 21316), resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("·ÎÔËÔÀ°ÐÔ±¬°ËÔ", 59197), resourceCulture);
            }
        }
        
        public static string NoBookmarkSelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ä¡Ä®mÄÃ¼±³±ÏÛÎËÔÎÍ̬´Î±®²°«·¬´´°±½±³Î±¸Ôʴ²ÄÉ®", 45808), resourceCulture);
            }
        }
        
        public static string NodalAnalysis {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ĽÔΑ¬±²½Ïα¹¨³¸°¬±²", 24002), resourceCulture);
            }
        }
        
        public static string NodalAnalysis_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÁÏÃÈÍÐÑÊÀÔÙÔ«¾Ä±ÍÐÎÑÔÎÔŬ¹¨³¸°¬±²", 15174), resourceCulture);
            }
        }
        
        public static string NodalAnalysisCommonVariableSelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÎÈ¿¸ÉÔ¸½±¸Ç±¶¿¿ÊÇËÏ¿ÑÔÀË±·Îºº¸¶ÀÔÍÊËÉ±Ì®´ÀÇÉÔµÀÊɬ", 39917), resourceCulture);
            }
        }
        
        public static string NodalAnalysisInflowPointChecked {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÉÀ̸ÉÔ¸½³²±¸Ç±¶¿¿ÊÇÌ°¶ÀÍÏ¿ÊÎÍËÉ", 48345), resourceCulture);
            }
        }
        
        public static string NodalAnalysisInflowPointUnChecked {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÉÀ̸ÉÔ¸½³²±¸Ç±¶¿¿Ç³ÎÍÉ²³¶¸Ç¸¶°½Á¸Ç", 38653), resourceCulture);
            }
        }
        
        public static string NodalAnalysisOutflowPointChecked {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˱¶¸ÉÔ¸½³²±¸Ç±¶¿¿ÊÇÌ°¶ÀÍÏ¿ÊÎÍËÉ", 12937), resourceCulture);
            }
        }
        
        public static string NodalAnalysisOutflowPointUnchecked {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˱¶¸ÉÔ¸½³²±¸Ç±¶¿¿Ç³ÎÍÉ²³¶¸Ç¸¶°½Á¸Ç", 47778), resourceCulture);
            }
        }
        
        public static string NodalAnalysisPoint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("É°¹Ì±¹À̱÷¶Î½̸Ô±", 52155), resourceCulture);
            }
        }
        
        public static string NodalAnalysisPoint_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Î̽¹¨Î̽¯ÐÎÑÔÎÔ¸±Ì°½±¶Ì°½±¸ÀÁÇÈÏÚÎ۬Ⱬ¹ÍÏÔÌÐÇÏÎ̱ÇÌÀÆÉÀÏÆÉ¬", 60865), resourceCulture);
            }
        }
        
        public static string NodalAnalysisPointAdd {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ų̼ԨÄȨƸÌ°ÉÇ°¸°¬±²ƸɱÇÌ°Á˼ÈÑ°¸¬Ä¨ÄÌÀÇÃÇͬƯ³ÎÀÍ·ƸÔÇÍÛ±ƯÌÀȰÈÊÐË¿Éƨąṵ̀¶Ä°ÉÎÍÌÊɰÊÔ̱°ÈÎÍËÉ°¹¼°ÎË×İÍ°½À̲Çн͹¸Å", 47754), resourceCulture);
            }
        }
        
        public static string NodalAnalysisPointAddToOutlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¯ÉÏÉ°Í¶ÄÀ¸¯ÀÀ°·¸ÑÏÌÉ°»ÇÉ°±Ð¸°ÀÉÀÊÉÊ°²Ç°ÐÔ°¾ÔʱΨȫ",34578), resourceCulture);
            }
        }
        
        public static string NodalAnalysisPointAddToWellhead {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¯ÉÏÉ°Í¶ÄÀ¸¯ÀÀ°·¸ÑÏÌÉ°¿ÀÊÏḚ́ÉÐÍÏÀÔÍÎÑÊÉÔ°ÍÐÔḚ́·¶°ÊÇËÏ¿ÑÔ°Я·ÎÔ³ÇËḚ́²±¸°¸¯ÍÎÑÊɬ", 19489), resourceCulture);
            }
        }
        
        public static string NodalBoundaryConditions {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Í»Å̮˲½Ê³½ÀÔÉÏÔÎÑÊÉÔ̰·¶°¾ÍÉλÀÊÔÈάÀÎ̽ÀË°Æ¶¼ÀÊÔÈάÇÌÀǱ¿ÊÇËÏ¿ÑÔ°¶½¿½ÊÔ·¸Ç°Àµ°É°½µ¸»À°¶½ÊÇ·Á¼Ê°ÊÔ¸Ìƨ°¶¸Ô°¹Øƨ°Î˵³·ÔÁÉÍÏÔÍÎ±", 61127), resourceCulture);
            }
        }
        
        public static string NodalFlowpathNotFound {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ļƶ̰ÔʱÎÑÇÔÈ°·ÀÊÔ̰·ÀÀ°¶¸ÉÔ¸½³²±¸Ç±¶ÊÀÔ°·ÐʱÇÉÀʱ(Ä°Çɽ𼱸±ÔÊÌÔÙ", 33817), resourceCulture);
            }
        }
        
        public static string NodalPlotOption {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ðÑÚßÒîÒÑÊñÎÊ×ÑÐ", 190), resourceCulture);
            }
        }
        
        public static string NodalPoint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("É°¹Ì±¹À̱÷¶Î½̸Ô±", 13863), resourceCulture);
            }
        }
        
        public static string NodalRateType_MaxGasFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˽±¶°ÔËÔÀ°»ÇÉ˰»±ÔÍÏÀ", 44902), resourceCulture);
            }
        }
        
        public static string NodalRateType_MaxLiquidFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˽±¶°ÔËÔÀ°È̱ÔḚ́»±ÔÍÏÀ", 25394), resourceCulture);
            }
        }
        
        public static string NodalRateType_MaxMassFlowRate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("À˽±¶°ÔËÔÀ°Ç³ÊÏ°»±ÔÍÏÀ", 52921), resourceCulture);
            }
        }
        
        public static string NodalReservoirPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ļ¹¬ÊÀ³ÐÉ®¬½¸°±°±¬", 55186), resourceCulture);
            }
        }
        
        public static string NodeLabels {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÇÏ̲±Ì·ÈÚ¿ÑÞ", 2468), resourceCulture);
            }
        }
        
        public static string NodeLabelsTooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¸¯¿¹¯ÇÏ̲±Ì·ÈÚ¿ÑÞßÍÚ²¸Õ˶¸ÇÞÍÚ²¸Õ˶³{´^b", 46381), resourceCulture);
            }
        }
        
        public static string NoDeleteConnection {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¼ÊÀʱÆÎËÔËÀ°±ÚÙÈÔÇÍÎÑ°ÇÉÍÎÇÑÍÎÇÑÍμÊÉÅÊËÔÀÊ×ÃĬËÔÀÆ˾°UWWj", 17173), resourceCulture);
            }
        }
        
        public static string NodeResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¶¸ÉÐÎÔ±Í×ÔÉÉ", 63466), resourceCulture);
            }
        }
        
        public static string NoDetails {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ø¹ÖÆ̲¿ÊÇËÏ¿ÑÔ±ÀÊÏËÏÉÀ", 39036), resourceCulture);
            }
        }
        
        public static string NoEquipmentSelectionErrorMsg {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Ä®¼¿¿Ç°½Ø¼ÎÇÉÍÐ°ÉÎËÀÉ°ÏÐÎÔÎÇÑÍÎÇÊ°ÉÎËÀÉ°½ÇÉÍÎÇÑÍÎÇÊ°ÉÎËÀÉ°ÏÐÎÔÎÇÑÍÎÇÊ°½ÇÉÍÎÇÑÍÎÇ°ÇÉÑÊÉ°ÇÉÇÊÔÎÍÐÍÇ±ÇÔÀÔÍÎ", 1558), resourceCulture);
            }
        }
        
        public static string NoFlowlineSurveyData_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("˱¶¸ÉÔ±³¶´±¶ÇÀ´ÈÏÍ˱¨²¨¸°±̶½ÎÉÍ¬", 23697), resourceCulture);
            }
        }
        
        public static string NoFluidSelected {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ØÈÎËÉ̱³¶¿¶°¼ÎÔ±¿ÊÇËÐʱÈÊÀʱÀÎÍÊÉÎÍÊÉ", 59419), resourceCulture);
            }
        }
        
        public static string NoGISData {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ØÀÚ±¸É̳ÀÀÁÉÊ", 52102), resourceCulture);
            }
        }
        
        public static string NoIssues {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ØÀÚ±·ÎÔËÉˬ", 59173), resourceCulture);
            }
        }
        
        public static string NominalBooster {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¬Ì°¶Ê±¸ÉÊÎÀÔÀ", 27404), resourceCulture);
            }
        }
        
        public static string NominalDiameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("¬Ì°¶Ê±¸ÉÊÎÀÔÀ", 34084), resourceCulture);
            }
        }
        
        public static string NominalDiameter_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ƼÇÉ·ÎÔ±ÎÇ", 52163), resourceCulture);
            }
        }
        
        public static string NominalDiameterEngineering_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ÀÔËÉÑÐÀ°ÀË°Ï°½ÀÈÏÊËÎÔË̱Ç̱ÌÀÊÙ·ÎÔÔÚÎ×±Ç", 48133), resourceCulture);
            }
        }
    }
}
