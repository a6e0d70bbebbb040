namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    
    
    public partial class CoreStrings {
        
        public static string BookmarkDelete_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Delete bookmark.", 35732), resourceCulture);
            }
        }
        
        public static string BookmarkDeleteInfo {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Are you sure you want to delete bookmark {0}?", 38795), resourceCulture);
            }
        }
        
        public static string BookmarkErrorExists {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bookmark \'{0}\' already exists, enter another name", 57796), resourceCulture);
            }
        }
        
        public static string BookmarkErrorNoName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Enter a name for the bookmark", 23689), resourceCulture);
            }
        }
        
        public static string BookmarkExtentNotValid {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("The network extents must be set and valid before setting bookmarks", 51237), resourceCulture);
            }
        }
        
        public static string BookmarkRename {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("_Rename", 54949), resourceCulture);
            }
        }
        
        public static string BookmarkRename_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Rename the bookmark", 46821), resourceCulture);
            }
        }
        
        public static string BookmarkRenameInfo {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Enter a new name for bookmark {0}?", 64491), resourceCulture);
            }
        }
        
        public static string Bookmarks {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bookmarked Analysis", 49983), resourceCulture);
            }
        }
        
        public static string Bookmarks_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Saved views of the node diagram", 49541), resourceCulture);
            }
        }
        
        public static string BoosterType {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Booster type", 44239), resourceCulture);
            }
        }
        
        public static string BoosterType_generic {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Booster (Generic)", 51698), resourceCulture);
            }
        }
        
        public static string BoosterType_genericTwinScrew {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Booster (Twin Screw)", 47646), resourceCulture);
            }
        }
        
        public static string BoosterType_helicoAxial {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("MelteTo Helico-Axial Booster", 39303), resourceCulture);
            }
        }
        
        public static string BoosterType_melteToBooster {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("MelteTo Booster", 34851), resourceCulture);
            }
        }
        
        public static string BoosterType_melteToWetGasCompressor {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("MelteTo Wet Gas Compressor", 22444), resourceCulture);
            }
        }
        
        public static string BoosterType_twinScrew {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Booster (Twin Screw Multiphase)", 11098), resourceCulture);
            }
        }
        
        public static string BoosterType_vendorTwinScrew {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Vendor Fluids Twin-Screw Booster", 37882), resourceCulture);
            }
        }
        
        public static string Borehole {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Borehole", 12428), resourceCulture);
            }
        }
        
        public static string BoreholeDiameter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Borehole Diameter", 27983), resourceCulture);
            }
        }
        
        public static string BoreholeSize {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Borehole Size", 10167), resourceCulture);
            }
        }
        
        public static string BothPhasesFlowCoefficient {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Both Phases Flow Coefficient", 38388), resourceCulture);
            }
        }
        
        public static string Bottom {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bottom", 8224), resourceCulture);
            }
        }
        
        public static string Bottom_Tooltip {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bottom of the frame", 36428), resourceCulture);
            }
        }
        
        public static string BottomDepth {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bottom Depth", 4380), resourceCulture);
            }
        }
        
        public static string BottomMeasuredDepth_Abbreviation {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("btmMD", 25579), resourceCulture);
            }
        }
        
        public static string BottomOutlet {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bottom Outlet", 58347), resourceCulture);
            }
        }
        
        public static string BottomTVD {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bottom TVD", 49192), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_AdvancedWell {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("well that under advanced reporting", 17893), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_All {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("All", 1297), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_InjectionPoint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("injection point", 36765), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_Sink {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("sink", 55579), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_Source {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("source", 65162), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_Well {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("well", 8543), resourceCulture);
            }
        }
        
        public static string BoundaryConditionEquipmentEnumType_Zone {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("zone", 49856), resourceCulture);
            }
        }
        
        public static string BoundaryConditionMustBeSpecified {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Boundary Condition must be specified", 24013), resourceCulture);
            }
        }
        
        public static string BoundaryConditions {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Reservoir Condition", 25229), resourceCulture);
            }
        }
        
        public static string BoundaryConditionsNotMetMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Boundary Conditions not yet Met for node : {0}.\\n\\nDo you want to continue?", 22268), resourceCulture);
            }
        }
        
        public static string BoundaryConditionsOverridePhaseRatios {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Specified phase flowrate take precedence over Water Cut and GOR", 16649), resourceCulture);
            }
        }
        
        public static string BoundaryConditionsPressureNotMetMessage {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Boundary Conditions not yet Met for node : {0}.\\n\\nCalculation cannot continue, s" +
                            "et atmosphere pressure", 26707), resourceCulture);
            }
        }
        
        public static string BoundaryConditionTable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Boundary Condition Table", 51043), resourceCulture);
            }
        }
        
        public static string BoundaryNodes {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Boundary Nodes", 6728), resourceCulture);
            }
        }
        
        public static string BoundaryPair_FlowDirectionLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Adds an additional label next to the inlet and outlet labels indicating the ti" +
                            "me varying flow profile that the pipe will follow.", 22839), resourceCulture);
            }
        }
        
        public static string BoundarySpec_conditionCurve {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Completion", 48800), resourceCulture);
            }
        }
        
        public static string BoundarySpec_conditionFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Flowrate", 24001), resourceCulture);
            }
        }
        
        public static string BoundarySpec_conditionNone {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("None", 26113), resourceCulture);
            }
        }
        
        public static string BoundarySpec_conditionPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Pressure", 60450), resourceCulture);
            }
        }
        
        public static string BoundarySpec_conditionPressureFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Pressure and Flowrate", 53820), resourceCulture);
            }
        }
        
        public static string BoundaryTypeCompletionLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("outlet (sink). Flow on a completion typically occurs from reservoir to the pipe" +
                            "line, making it an outlet. Reverse lift gas injection may occur in high system " +
                            "pressure events which would make the completion an inlet.", 63670), resourceCulture);
            }
        }
        
        public static string BoundaryTypeInletLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("inlet (source). Typically equipment that generates flow, such as a well or a f" +
                            "lowline from an adjacent pipeline network, is evaluated as an inlet.", 50722), resourceCulture);
            }
        }
        
        public static string BoundaryTypeInletShortLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Inlet", 52109), resourceCulture);
            }
        }
        
        public static string BoundaryTypeOutletLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("outlet (sink). Equipment that receives flow, such as pipeline to facility int" +
                            "erfaces or gas injection wells that consume gas, is evaluated as an outlet.", 59056), resourceCulture);
            }
        }
        
        public static string BoundaryTypeOutletShortLabel {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Outlet", 18144), resourceCulture);
            }
        }
        
        public static string BPPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bubble Point Pressure", 17923), resourceCulture);
            }
        }
        
        public static string Bracketing_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bracketing:", 54303), resourceCulture);
            }
        }
        
        public static string BracketingMaxTVD_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bracketing max TVD:", 21359), resourceCulture);
            }
        }
        
        public static string BracketingSpacing_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bracketing spacing:", 30366), resourceCulture);
            }
        }
        
        public static string Branch {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Branch", 43672), resourceCulture);
            }
        }
        
        public static string BranchEnd {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("End", 11619), resourceCulture);
            }
        }
        
        public static string BranchesFilter {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Branches", 54971), resourceCulture);
            }
        }
        
        public static string BranchName {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Branch Name", 27893), resourceCulture);
            }
        }
        
        public static string BranchPressureDrop {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Pressure drops in each branch", 58857), resourceCulture);
            }
        }
        
        public static string BranchResults {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Branch Results", 14897), resourceCulture);
            }
        }
        
        public static string BranchStart {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Start", 23676), resourceCulture);
            }
        }
        
        public static string BrineDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ȀȰȫȬȧȆȧȬȱȫȶȻ", 578), resourceCulture);
            }
        }
        
        public static string Browse_More {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Browse...{0}", 13892), resourceCulture);
            }
        }
        
        public static string BubbleLine {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bubble Line", 55070), resourceCulture);
            }
        }
        
        public static string BubblePoint {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bubble Temperature", 33447), resourceCulture);
            }
        }
        
        public static string BuiltInFluidTemplate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Built-In Fluid {0}", 21314), resourceCulture);
            }
        }
        
        public static string BuiltInWellTemplate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Built-In Well {0}", 39315), resourceCulture);
            }
        }

        public static string BulkDensity {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Bulk Density", 56052), resourceCulture);
            }
        }
        
        public static string Cable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Cable", 7198), resourceCulture);
            }
        }
        
        public static string Cable_Length {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Cable Length", 39566), resourceCulture);
            }
        }
        
        public static string Cable_Length_Below_Pump {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Cable Length Below Pump", 28211), resourceCulture);
            }
        }
        
        public static string Cable_Max_Amp_Too_Low {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("maximum allowable amps too low", 42138), resourceCulture);
            }
        }
        
        public static string CableCatalog {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Cable Catalog", 46658), resourceCulture);
            }
        }
        
        public static string CableVoltageDrop {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Volt Drop", 53509), resourceCulture);
            }
        }
        
        public static string CacheMaxExtent {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Cache Max Extent", 28467), resourceCulture);
            }
        }
        
        public static string Calculate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Calculate", 1721), resourceCulture);
            }
        }
        
        public static string CalculatedVariable {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Calculated Variable", 63441), resourceCulture);
            }
        }
        
        public static string CalculateMethod_MinimumCurvature {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Minimum Curvature", 32866), resourceCulture);
            }
        }
        
        public static string CalculateMethod_Tangential {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Tangential", 63602), resourceCulture);
            }
        }
        
        public static string CalculationBasis_Label {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Wrt: ", 1766), resourceCulture);
            }
        }
        
        public static string CalculationMethod {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Calculation Method", 38840), resourceCulture);
            }
        }
        
        public static string CalculationOptions {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Calculation Options", 41075), resourceCulture);
            }
        }
        
        public static string CalcVariableType_calcCustom {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("ƱƓƞƑƤƓƀƛƓƐƞƗƦƋƂƗƭƑƓƞƑƱƇƁƆƝƟ", 498), resourceCulture);
            }
        }
        
        public static string CalcVariableType_calcFlowrate {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Flowrate", 29479), resourceCulture);
            }
        }
        
        public static string CalcVariableType_calcInletPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Inlet Pressure", 49085), resourceCulture);
            }
        }
        
        public static string CalcVariableType_calcOutletPressure {
            get {
                return ResourceManager.GetString(JetBrains.Annotations.dh17u8.mf5ztghr("Outlet Pressure", 55830), resourceCulture);
            }
        }
    }
}
