/*
 * Gives read-only static text properties on the partial CoreStrings class, each resolved at read
 * time through the class's ResourceManager. Every getter calls dh17u8.mf5ztghr with an empty
 * string and an integer of its own, and passes the result as the resource name to
 * ResourceManager.GetString along with resourceCulture. The getters share only ResourceManager and
 * resourceCulture and cache nothing. So each read shows the culture held at that moment, and
 * callers need no particular call order or setup beyond what those two members require.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
  
  
  public partial class CoreStrings {

    /// <summary>
    /// ResourceManager.GetString returns null when no entry under the computed name exists in
    /// resourceCulture or its fallback cultures. Callers that format, concatenate or measure this
    /// value need to allow for null.
    /// </summary>
    public static string RibbonTabGroup_Data {
      get {
        // The resource name is the return value of dh17u8.mf5ztghr for these two arguments, not a
        // literal. Searching the code for the property name will not reveal its key, and changing
        // the integer changes which entry is read.
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55354), resourceCulture);
      }
    }
    
    /// <summary>
    /// This getter differs from its neighbours only in the integer passed to dh17u8.mf5ztghr.
    /// Copying a getter to make a new property without changing that integer would read the same
    /// entry as the original.
    /// </summary>
    public static string RibbonTabGroup_Fluid {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 32955), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_InternalNodes {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 41926), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_Others {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17694), resourceCulture);
      }
    }
    
    /// <summary>
    /// If resourceCulture is null, GetString falls back to the calling thread's CurrentUICulture.
    /// The same property can then return different text on threads whose UI cultures differ.
    /// </summary>
    public static string RibbonTabGroup_ShowHide {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12480), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_Style {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5623), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_Tasks {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49059), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_Utilities {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 4607), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_ViewersAndResults {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 61430), resourceCulture);
      }
    }
    
    public static string RibbonTabGroup_Zoom {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56228), resourceCulture);
      }
    }
    
    /// <summary>
    /// No exception handling surrounds the lookup. An InvalidOperationException from GetString,
    /// raised when the found entry is not a string, reaches the caller unchanged. So does a
    /// MissingManifestResourceException, raised when no usable resources exist for the culture or
    /// its neutral fallback.
    /// </summary>
    public static string RightClickToNavigate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64296), resourceCulture);
      }
    }
    
    public static string Riser {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49495), resourceCulture);
      }
    }
    
    public static string Riser_ABR {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44850), resourceCulture);
      }
    }
    
    /// <summary>
    /// RiserStartsAt and RiserStartsAtWithColon are separate lookups with separate integers.
    /// Neither is built from the other, so the colon in the second one's text comes entirely from
    /// its own entry.
    /// </summary>
    public static string RiserStartsAt {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17221), resourceCulture);
      }
    }
    
    public static string RiserStartsAtWithColon {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25075), resourceCulture);
      }
    }
    
    public static string RiskLimitCorrosionLabel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 29642), resourceCulture);
      }
    }
    
    public static string RiskLimitErosionLabel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60690), resourceCulture);
      }
    }
    
    /// <summary>
    /// The RiskLimit properties return only text, with no ordering or numeric level attached. Any
    /// ranking of High, Moderate, Low and Negligible cannot come from these getters.
    /// </summary>
    public static string RiskLimitHigh {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 14279), resourceCulture);
      }
    }
    
    public static string RiskLimitLow {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 37824), resourceCulture);
      }
    }
    
    /// <summary>
    /// RiskLimitMAOPLabel uses the name exactly as written, and its text comes solely from the
    /// entry selected by its integer.
    /// </summary>
    public static string RiskLimitMAOPLabel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 17884), resourceCulture);
      }
    }
    
    public static string RiskLimitModerate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 63007), resourceCulture);
      }
    }
    
    public static string RiskLimitNegligible {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5556), resourceCulture);
      }
    }
    
    public static string Rock_Data {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59019), resourceCulture);
      }
    }
    
    public static string RockStrength {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 48105), resourceCulture);
      }
    }
    
    public static string RockType {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 28220), resourceCulture);
      }
    }
    
    public static string RodPump {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50854), resourceCulture);
      }
    }
    
    /// <summary>
    /// Each RODPUMP_RP_ quantity has an _SN companion, but nothing in the code links the two.
    /// Editing or removing one entry leaves the other's text unchanged.
    /// </summary>
    public static string RODPUMP_RP_DeltaP {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 50225), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_DeltaP_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39382), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Efficiency {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31860), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Efficiency_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10107), resourceCulture);
      }
    }
    
    /// <summary>
    /// The Inlet_free_Gas_Flowrate pair is read the same way as the other RODPUMP_RP_ pairs: two
    /// independent GetString calls, each with its own integer.
    /// </summary>
    public static string RODPUMP_RP_Inlet_free_Gas_Flowrate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30645), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_free_Gas_Flowrate_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 15723), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Liquid_Flowrate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62516), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Liquid_Flowrate_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 54157), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Pressure {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 26590), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Pressure_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36631), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Vol_Fraction_Gas {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55716), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Vol_Fraction_Gas_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 22164), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Volume_Flowrate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38934), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Inlet_Volume_Flowrate_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12064), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Outlet_Pressure {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 44975), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Outlet_Pressure_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20834), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Power {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 10234), resourceCulture);
      }
    }
    
    public static string RODPUMP_RP_Power_SN {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 51094), resourceCulture);
      }
    }
    
    /// <summary>
    /// The tooltip text is a separate entry from RodPump. Reading one never reads or changes the
    /// other.
    /// </summary>
    public static string RodPump_Tooltip {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 9013), resourceCulture);
      }
    }
    
    public static string RodPumpBasisType {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12636), resourceCulture);
      }
    }
    
    public static string RodPumpCatalog {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31702), resourceCulture);
      }
    }
    
    public static string RodPumpEfficiency {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40857), resourceCulture);
      }
    }
    
    public static string RodPumpHasGasRecombinedAtWellHead {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53914), resourceCulture);
      }
    }
    
    public static string RodPumpMaxDP {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18067), resourceCulture);
      }
    }
    
    public static string RodPumpMaxPower {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31075), resourceCulture);
      }
    }
    
    /// <summary>
    /// Properties named as Type_Member, like this pair, are plain text lookups. Nothing here maps
    /// them to enum values or checks that every member has one.
    /// </summary>
    public static string RodPumpPerformanceDataBasisType_NominalRate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64716), resourceCulture);
      }
    }
    
    public static string RodPumpPerformanceDataBasisType_StrokeLengthFrequency {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53865), resourceCulture);
      }
    }
    
    public static string RodPumpPlungerDiameter {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 18190), resourceCulture);
      }
    }
    
    public static string RodPumpRodDiameter {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 28150), resourceCulture);
      }
    }
    
    public static string RodPumpSlipCoeff {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 2091), resourceCulture);
      }
    }
    
    public static string RodPumpStrokeLength {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 6946), resourceCulture);
      }
    }
    
    public static string RodPumpStrokeRate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21864), resourceCulture);
      }
    }
    
    /// <summary>
    /// RodPumpStrokeRate_ValidationName and RodPumpStrokeRate come from different entries. The two
    /// can return different text even though the names share a prefix.
    /// </summary>
    public static string RodPumpStrokeRate_ValidationName {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 30324), resourceCulture);
      }
    }
    
    /// <summary>
    /// RotationalOffset and RotationOffSet are distinct properties with distinct integers. Which
    /// one a caller names decides which entry it gets.
    /// </summary>
    public static string RotationalOffset {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 46115), resourceCulture);
      }
    }
    
    public static string RotationOffSet {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21497), resourceCulture);
      }
    }
    
    public static string Roughness {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 43236), resourceCulture);
      }
    }
    
    public static string Route {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25040), resourceCulture);
      }
    }
    
    public static string Run {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5901), resourceCulture);
      }
    }
    
    public static string Run_Tooltip {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 21755), resourceCulture);
      }
    }
    
    public static string RunNetSim {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 38024), resourceCulture);
      }
    }
    
    public static string RunNodalAnalysis {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 62119), resourceCulture);
      }
    }
    
    /// <summary>
    /// The getter returns the entry's raw text with no arguments substituted. Any placeholders it
    /// holds stay as they are unless a caller formats them.
    /// </summary>
    public static string RunTimeError_ResultsNotCreatedPropertly {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7987), resourceCulture);
      }
    }
    
    public static string RunVFP {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 41852), resourceCulture);
      }
    }
    
    public static string SafetyFactors_Label {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 27419), resourceCulture);
      }
    }
    
    public static string SalinityAnalysis {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 25224), resourceCulture);
      }
    }
    
    public static string SalinityModel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 20228), resourceCulture);
      }
    }
    
    /// <summary>
    /// Like every getter here, this one neither validates nor transforms the returned text. Empty
    /// or missing entries pass through as an empty string or null.
    /// </summary>
    public static string SalinityModel_NotSupported {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64869), resourceCulture);
      }
    }
    
    /// <summary>
    /// The SalinityModelType_ and SaltWaterDensityType_ properties follow the same Type_Member
    /// pattern. Each is an independent lookup, not a list that can be enumerated.
    /// </summary>
    public static string SalinityModelType_IonAnalysis {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 39529), resourceCulture);
      }
    }
    
    public static string SalinityModelType_TDS {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 55319), resourceCulture);
      }
    }
    
    public static string SalinityTemperature {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49740), resourceCulture);
      }
    }
    
    /// <summary>
    /// Reading this property only retrieves text. It does not record, raise or react to any change
    /// in salt component data.
    /// </summary>
    public static string SaltComponentFractionUpdated {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 5372), resourceCulture);
      }
    }
    
    public static string SaltComponentMoles {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 56103), resourceCulture);
      }
    }
    
    public static string SaltWaterDensityType_DefaultDensity {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49895), resourceCulture);
      }
    }
    
    public static string SaltWaterDensityType_Density {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 36514), resourceCulture);
      }
    }
    
    public static string SaltWaterDensityType_Salinity {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 40949), resourceCulture);
      }
    }
    
    public static string SandGrainSizeLabel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 7076), resourceCulture);
      }
    }
    
    public static string SandProductionRatioLabel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 49799), resourceCulture);
      }
    }
    
    public static string SandTabLabel {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 60869), resourceCulture);
      }
    }
    
    /// <summary>
    /// SatGas is read exactly as its name is written. Its resource name comes only from the integer
    /// given to dh17u8.mf5ztghr.
    /// </summary>
    public static string SatGas {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 12903), resourceCulture);
      }
    }
    
    public static string Save {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 24751), resourceCulture);
      }
    }
    
    /// <summary>
    /// The filter text is returned unchanged, and any pattern syntax inside it is not parsed or
    /// checked here. A malformed entry therefore only surfaces wherever the value is consumed.
    /// </summary>
    public static string SaveAsFilter {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 59932), resourceCulture);
      }
    }
    
    /// <summary>
    /// SaveAsPdfFilter and SaveAsFilter are unrelated lookups. Neither is derived from or appended
    /// to the other.
    /// </summary>
    public static string SaveAsPdfFilter {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 64586), resourceCulture);
      }
    }
    
    public static string SaveAsTemplate {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 31832), resourceCulture);
      }
    }
    
    /// <summary>
    /// Each read repeats the GetString call. A caller reading this in a loop can keep the value in
    /// a local, as long as resourceCulture does not change between reads.
    /// </summary>
    public static string SaveAsTemplate_Tooltip {
      get {
        return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("", 53201), resourceCulture);
      }
    }
  }
}
