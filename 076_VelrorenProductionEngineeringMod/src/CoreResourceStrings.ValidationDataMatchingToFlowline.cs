/*
 * Exposes localized validation message texts as read-only static string properties, each resolved
 * on demand from a shared resource lookup. Every getter passes its own property name as a literal
 * key, together with resourceCulture, to ResourceManager.GetString, and returns whatever text the
 * resources hold for that key and culture. The getters keep no state of their own and cache
 * nothing, so each read performs a fresh lookup. No call order is needed beyond ResourceManager
 * being usable when a getter runs. Data flows one way only: a fixed key goes in and a localized
 * string comes out.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System.CodeDom.Compiler;
    using System.Resources;
    
    
    public partial class CoreResourceStrings {
        
        /// <summary>
        /// The key literal decides which resource entry is read, not the property name. Renaming
        /// the property leaves the lookup unchanged. Editing the literal points it at a different
        /// entry or at none, and for a missing key GetString returns null rather than throwing.
        /// </summary>
        public static string Validation_DataMatchingOperation {
            get {
                return ResourceManager.GetString("Validation_DataMatchingOperation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Passing resourceCulture makes the lookup use that culture and fall back through its
        /// parent cultures to the neutral resources. If resourceCulture is null, the manager uses
        /// the current thread's UI culture instead.
        /// </summary>
        public static string Validation_DesignRateAboveAOFP {
            get {
                return ResourceManager.GetString("Validation_DesignRateAboveAOFP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing is cached, so reading this property twice means two lookups. When
        /// resourceCulture is null, a change of the current UI culture between the reads can yield
        /// two different texts.
        /// </summary>
        public static string Validation_DeviationSurvey {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_Angle {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_Angle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stored text is returned as it is; this getter does no formatting, trimming or
        /// substitution on it.
        /// </summary>
        public static string Validation_DeviationSurvey_AngleCannotBe90 {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_AngleCannotBe90", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and Validation_DeviationSurvey_AngleLargerThanPii below are separate entries,
        /// each found by its exact spelling. Removing or merging either one changes what its own
        /// callers receive.
        /// </summary>
        public static string Validation_DeviationSurvey_AngleLargerThanPi {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_AngleLargerThanPi", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_AngleLargerThanPii {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_AngleLargerThanPii", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_Azimuth {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_Azimuth", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_DecreaseDeltaTVD {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DecreaseDeltaTVD", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaMD_BetweenLines {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMD_BetweenLines", resourceCulture);
            }
        }
        
        /// <summary>
        /// Validation_DeviationSurvey_DeltaMD_LessThanZero,
        /// Validation_DeviationSurvey_DeltaMDLessThanZero and
        /// Validation_DeviationSurvey_DeltMDLessThanZero are three distinct keys. Each needs its
        /// own entry in every resource set that should translate it.
        /// </summary>
        public static string Validation_DeviationSurvey_DeltaMD_LessThanZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMD_LessThanZero", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaMDLessThanHDorE {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMDLessThanHDorE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry is looked up independently of the similarly named keys above and below it;
        /// changing its text has no effect on theirs.
        /// </summary>
        public static string Validation_DeviationSurvey_DeltaMDLessThanZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaMDLessThanZero", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltaTVDCannotBeZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltaTVDCannotBeZero", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_DeltMDLessThanZero {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DeltMDLessThanZero", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_DogLeg {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_DogLeg", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_MD {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_MD", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_Null {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_Null", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_ShorterThanTubing {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_ShorterThanTubing", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_ShouldBeMonotonic {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_ShouldBeMonotonic", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_ShouldBeStrictlyMonotonic {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_ShouldBeStrictlyMonotonic", resourceCulture);
            }
        }
        
        /// <summary>
        /// Suppose a culture's resources lack a translation for this key while the neutral
        /// resources have one. The neutral text is then returned; only when no resource set defines
        /// the key is the result null.
        /// </summary>
        public static string Validation_DeviationSurvey_TableMustContainAtLeastTwoRows {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TableMustContainAtLeastTwoRows", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_TVD {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TVD", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_TVDShouldBeLargerThan {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TVDShouldBeLargerThan", resourceCulture);
            }
        }
        
        public static string Validation_DeviationSurvey_TVDShouldBeLessThan {
            get {
                return ResourceManager.GetString("Validation_DeviationSurvey_TVDShouldBeLessThan", resourceCulture);
            }
        }
        
        public static string Validation_DiagnosticType {
            get {
                return ResourceManager.GetString("Validation_DiagnosticType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one is a static property with no backing field, so it can
        /// be read before any instance exists and always reflects the resources at read time.
        /// </summary>
        public static string Validation_DistributedCompletionModel_WellRw {
            get {
                return ResourceManager.GetString("Validation_DistributedCompletionModel_WellRw", resourceCulture);
            }
        }
        
        public static string Validation_Downhole {
            get {
                return ResourceManager.GetString("Validation_Downhole", resourceCulture);
            }
        }
        
        public static string Validation_DownholeEquipment {
            get {
                return ResourceManager.GetString("Validation_DownholeEquipment", resourceCulture);
            }
        }
        
        public static string Validation_DownholeLocation_BottomMD {
            get {
                return ResourceManager.GetString("Validation_DownholeLocation_BottomMD", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key this long is still looked up as one opaque name. Its underscore-separated parts
        /// are not parsed and carry no meaning to the lookup.
        /// </summary>
        public static string Validation_DownholeLocation_DistributedCompletion_MDrelation {
            get {
                return ResourceManager.GetString("Validation_DownholeLocation_DistributedCompletion_MDrelation", resourceCulture);
            }
        }
        
        public static string Validation_DownholeLocation_TopMD {
            get {
                return ResourceManager.GetString("Validation_DownholeLocation_TopMD", resourceCulture);
            }
        }
        
        public static string Validation_DualString_Multi_Artificial {
            get {
                return ResourceManager.GetString("Validation_DualString_Multi_Artificial", resourceCulture);
            }
        }
        
        public static string Validation_DualStringPortSize {
            get {
                return ResourceManager.GetString("Validation_DualStringPortSize", resourceCulture);
            }
        }
        
        public static string Validation_DualStringPressureAndTemperature {
            get {
                return ResourceManager.GetString("Validation_DualStringPressureAndTemperature", resourceCulture);
            }
        }
        
        public static string Validation_DummyGasLiftNotSupportedInAdvanced {
            get {
                return ResourceManager.GetString("Validation_DummyGasLiftNotSupportedInAdvanced", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a message in the same style means adding a getter and a resource entry whose name
        /// matches the literal exactly. Without the entry, the new getter returns null.
        /// </summary>
        public static string Validation_DuplicateSensitivities {
            get {
                return ResourceManager.GetString("Validation_DuplicateSensitivities", resourceCulture);
            }
        }
        
        public static string Validation_Effective_Horizontal_Well_Length {
            get {
                return ResourceManager.GetString("Validation_Effective_Horizontal_Well_Length", resourceCulture);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_EmulsionViscosity {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_EmulsionViscosity", resourceCulture);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_ViscosityRatio {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_ViscosityRatio", resourceCulture);
            }
        }
        
        public static string Validation_EmulsionData_EmulsionTable_Watercut {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_Watercut", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and Validation_EmulsionData_EmulsionTable_Watercut above are matched
        /// separately, so each may be translated or left untranslated on its own.
        /// </summary>
        public static string Validation_EmulsionData_EmulsionTable_WatercutZero {
            get {
                return ResourceManager.GetString("Validation_EmulsionData_EmulsionTable_WatercutZero", resourceCulture);
            }
        }
        
        public static string Validation_EnableMultiPointing {
            get {
                return ResourceManager.GetString("Validation_EnableMultiPointing", resourceCulture);
            }
        }
        
        public static string Validation_EngineKeywords {
            get {
                return ResourceManager.GetString("Validation_EngineKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        /// Validation_ESP and the Validation_ESP_ and Validation_ESPD properties that follow each
        /// use their full name as the key. The shared prefix plays no part in the lookup, and each
        /// text is found on its own.
        /// </summary>
        public static string Validation_ESP {
            get {
                return ResourceManager.GetString("Validation_ESP", resourceCulture);
            }
        }
        
        public static string Validation_ESP_AbovePacker_Exist {
            get {
                return ResourceManager.GetString("Validation_ESP_AbovePacker_Exist", resourceCulture);
            }
        }
        
        public static string Validation_ESP_Diameter {
            get {
                return ResourceManager.GetString("Validation_ESP_Diameter", resourceCulture);
            }
        }
        
        public static string Validation_ESP_Diameter_NotFit {
            get {
                return ResourceManager.GetString("Validation_ESP_Diameter_NotFit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal is used exactly as written, including its spelling, so the resource entry
        /// must carry the same name for the lookup to succeed.
        /// </summary>
        public static string Validation_ESP_In_Outer_AboveTubinPlug_In_Concentric {
            get {
                return ResourceManager.GetString("Validation_ESP_In_Outer_AboveTubinPlug_In_Concentric", resourceCulture);
            }
        }
        
        public static string Validation_ESP_Slippage_Factor {
            get {
                return ResourceManager.GetString("Validation_ESP_Slippage_Factor", resourceCulture);
            }
        }
        
        public static string Validation_ESPDesign {
            get {
                return ResourceManager.GetString("Validation_ESPDesign", resourceCulture);
            }
        }
        
        public static string Validation_ESPDesignOperation {
            get {
                return ResourceManager.GetString("Validation_ESPDesignOperation", resourceCulture);
            }
        }
        
        public static string Validation_ESPDWellHead {
            get {
                return ResourceManager.GetString("Validation_ESPDWellHead", resourceCulture);
            }
        }
        
        public static string Validation_Expander {
            get {
                return ResourceManager.GetString("Validation_Expander", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long keys such as this one are matched character for character, underscores included. A
        /// mistyped literal compiles and simply yields null at run time.
        /// </summary>
        public static string Validation_FlowControlValve_Can_Only_Be_Placed_On_LongTubing_And_Tail_Pipe {
            get {
                return ResourceManager.GetString("Validation_FlowControlValve_Can_Only_Be_Placed_On_LongTubing_And_Tail_Pipe", resourceCulture);
            }
        }
        
        public static string Validation_FlowControlValve_Sensitivities_Combined {
            get {
                return ResourceManager.GetString("Validation_FlowControlValve_Sensitivities_Combined", resourceCulture);
            }
        }
        
        public static string Validation_FlowControlValve_Sensitivities_Selected {
            get {
                return ResourceManager.GetString("Validation_FlowControlValve_Sensitivities_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because the getter only forwards the key, any change in the message a user sees is made
        /// in the resource files, not here.
        /// </summary>
        public static string Validation_FlowCorrelationSwapAngel {
            get {
                return ResourceManager.GetString("Validation_FlowCorrelationSwapAngel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Validation_Flowline is read as its own entry. The Validation_Flowline_ properties below
        /// do not derive from it, so changing its text affects only callers of this property.
        /// </summary>
        public static string Validation_Flowline {
            get {
                return ResourceManager.GetString("Validation_Flowline", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here to the end, the four Calculated getters differ only in their key literals, and
        /// each returns the text stored under its own key.
        /// </summary>
        public static string Validation_Flowline_CalculatedOuterPipeOutsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedOuterPipeOutsideDiameter", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_CalculatedOuterPipeWallThickness {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedOuterPipeWallThickness", resourceCulture);
            }
        }
        
        public static string Validation_Flowline_CalculatedOutsideDiameter {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedOutsideDiameter", resourceCulture);
            }
        }
        
        /// <summary>
        /// As the last getter in this part of the class, it follows the same pattern: one GetString
        /// call per read, with its name as the key and resourceCulture as the culture.
        /// </summary>
        public static string Validation_Flowline_CalculatedWallThickness {
            get {
                return ResourceManager.GetString("Validation_Flowline_CalculatedWallThickness", resourceCulture);
            }
        }
    }
}
