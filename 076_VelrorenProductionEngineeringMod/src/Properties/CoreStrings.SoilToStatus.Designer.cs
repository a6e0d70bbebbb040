namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    using System;
    
    
    public partial class CoreStrings {
        
        /// <summary>
        ///   Looks up a localized string similar to Soil data.
        /// </summary>
        public static string SoilData {
            get {
                return ResourceManager.GetString("SoilData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clay.
        /// </summary>
        public static string SoilType_Clay {
            get {
                return ResourceManager.GetString("SoilType_Clay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clay (dry).
        /// </summary>
        public static string SoilType_ClayDry {
            get {
                return ResourceManager.GetString("SoilType_ClayDry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clay (frozen).
        /// </summary>
        public static string SoilType_ClayFrozen {
            get {
                return ResourceManager.GetString("SoilType_ClayFrozen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clay (moist).
        /// </summary>
        public static string SoilType_ClayMoist {
            get {
                return ResourceManager.GetString("SoilType_ClayMoist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clay (wet).
        /// </summary>
        public static string SoilType_ClayWet {
            get {
                return ResourceManager.GetString("SoilType_ClayWet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deepwater clay.
        /// </summary>
        public static string SoilType_Deepwater {
            get {
                return ResourceManager.GetString("SoilType_Deepwater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sand (dry).
        /// </summary>
        public static string SoilType_DrySand {
            get {
                return ResourceManager.GetString("SoilType_DrySand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gravel.
        /// </summary>
        public static string SoilType_Gravel {
            get {
                return ResourceManager.GetString("SoilType_Gravel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gravel sand.
        /// </summary>
        public static string SoilType_GravelSandy {
            get {
                return ResourceManager.GetString("SoilType_GravelSandy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ice.
        /// </summary>
        public static string SoilType_Ice {
            get {
                return ResourceManager.GetString("SoilType_Ice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ice -40C.
        /// </summary>
        public static string SoilType_IceN40C {
            get {
                return ResourceManager.GetString("SoilType_IceN40C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Limestone.
        /// </summary>
        public static string SoilType_Limestone {
            get {
                return ResourceManager.GetString("SoilType_Limestone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loam.
        /// </summary>
        public static string SoilType_Loam {
            get {
                return ResourceManager.GetString("SoilType_Loam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mud.
        /// </summary>
        public static string SoilType_Mud {
            get {
                return ResourceManager.GetString("SoilType_Mud", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peat (dry).
        /// </summary>
        public static string SoilType_PeatDry {
            get {
                return ResourceManager.GetString("SoilType_PeatDry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peat (icy).
        /// </summary>
        public static string SoilType_PeatIcy {
            get {
                return ResourceManager.GetString("SoilType_PeatIcy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Peat (wet).
        /// </summary>
        public static string SoilType_PeatWet {
            get {
                return ResourceManager.GetString("SoilType_PeatWet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sandstone.
        /// </summary>
        public static string SoilType_Sandstone {
            get {
                return ResourceManager.GetString("SoilType_Sandstone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sandy (dry).
        /// </summary>
        public static string SoilType_SandyDry {
            get {
                return ResourceManager.GetString("SoilType_SandyDry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sandy loam.
        /// </summary>
        public static string SoilType_SandyMoist {
            get {
                return ResourceManager.GetString("SoilType_SandyMoist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sandy loam (soaked).
        /// </summary>
        public static string SoilType_SandySoaked {
            get {
                return ResourceManager.GetString("SoilType_SandySoaked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snow (hard).
        /// </summary>
        public static string SoilType_SnowHard {
            get {
                return ResourceManager.GetString("SoilType_SnowHard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Snow (loose).
        /// </summary>
        public static string SoilType_SnowLoose {
            get {
                return ResourceManager.GetString("SoilType_SnowLoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User defined.
        /// </summary>
        public static string SoilType_UserDefined {
            get {
                return ResourceManager.GetString("SoilType_UserDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sand (wet).
        /// </summary>
        public static string SoilType_WetSand {
            get {
                return ResourceManager.GetString("SoilType_WetSand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid line.
        /// </summary>
        public static string SolidCO2Line {
            get {
                return ResourceManager.GetString("SolidCO2Line", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to De Ghetto.
        /// </summary>
        public static string SolutionGasCorrelation_DeGhettoEtAl {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_DeGhettoEtAl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Glaso.
        /// </summary>
        public static string SolutionGasCorrelation_Glaso {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_Glaso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kartoatmodjo.
        /// </summary>
        public static string SolutionGasCorrelation_Kartoatmodjo {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_Kartoatmodjo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lasater.
        /// </summary>
        public static string SolutionGasCorrelation_Lasater {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_Lasater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PETROSKY-FARSHAD.
        /// </summary>
        public static string SolutionGasCorrelation_PetroskyFarshad {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_PetroskyFarshad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standing.
        /// </summary>
        public static string SolutionGasCorrelation_Standing {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_Standing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VasquezAndBeggs.
        /// </summary>
        public static string SolutionGasCorrelation_VasquezAndBeggs {
            get {
                return ResourceManager.GetString("SolutionGasCorrelation_VasquezAndBeggs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injection pressure.
        /// </summary>
        public static string SolutionPointType_InjectionPressure {
            get {
                return ResourceManager.GetString("SolutionPointType_InjectionPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Injection rate.
        /// </summary>
        public static string SolutionPointType_InjectionRate {
            get {
                return ResourceManager.GetString("SolutionPointType_InjectionRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Label.
        /// </summary>
        public static string SolutionPointType_Label {
            get {
                return ResourceManager.GetString("SolutionPointType_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquid prod. rate.
        /// </summary>
        public static string SolutionPointType_LiquidProdRate {
            get {
                return ResourceManager.GetString("SolutionPointType_LiquidProdRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reservoir pressure.
        /// </summary>
        public static string SolutionPointType_ReservoirPressure {
            get {
                return ResourceManager.GetString("SolutionPointType_ReservoirPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wegstein.
        /// </summary>
        public static string SolverAlgorithmOptions_Wegstein {
            get {
                return ResourceManager.GetString("SolverAlgorithmOptions_Wegstein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        public static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source (ABR).
        /// </summary>
        public static string Source_ABR {
            get {
                return ResourceManager.GetString("Source_ABR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source &apos;{0}&apos; can&apos;t have incoming connections..
        /// </summary>
        public static string SourceCannotHaveIncomingConnections {
            get {
                return ResourceManager.GetString("SourceCannotHaveIncomingConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source fluid properties.
        /// </summary>
        public static string SourceFluidProperties {
            get {
                return ResourceManager.GetString("SourceFluidProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sources.
        /// </summary>
        public static string Sources {
            get {
                return ResourceManager.GetString("Sources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adding pressure boundary condition on any source is not allowed for this profile.
        /// </summary>
        public static string SourcesCannotHavePressureMessage {
            get {
                return ResourceManager.GetString("SourcesCannotHavePressureMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adding a flow rate boundary condition on any source is mandatory for this profile.
        /// </summary>
        public static string SourcesRequireFlowrateMessage {
            get {
                return ResourceManager.GetString("SourcesRequireFlowrateMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Each source node must have any pressure, flow rate or P-Q Table boundary condition defined..
        /// </summary>
        public static string SourcesRequirePressureOrFlowrateOrPQTableMessage {
            get {
                return ResourceManager.GetString("SourcesRequirePressureOrFlowrateOrPQTableMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to is a source and needs a boundary condition specified.
        /// </summary>
        public static string SourceWithotBC {
            get {
                return ResourceManager.GetString("SourceWithotBC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Space.
        /// </summary>
        public static string Space {
            get {
                return ResourceManager.GetString("Space", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing control.
        /// </summary>
        public static string SpacingControl_Label {
            get {
                return ResourceManager.GetString("SpacingControl_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Span catalog is up to date.
        /// </summary>
        public static string SpanCatalogIsUpToDate {
            get {
                return ResourceManager.GetString("SpanCatalogIsUpToDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific gravity.
        /// </summary>
        public static string SpecificGravity {
            get {
                return ResourceManager.GetString("SpecificGravity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specific heat capacity.
        /// </summary>
        public static string SpecificHeatCapacity {
            get {
                return ResourceManager.GetString("SpecificHeatCapacity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify.
        /// </summary>
        public static string Specify {
            get {
                return ResourceManager.GetString("Specify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed.
        /// </summary>
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed of sound.
        /// </summary>
        public static string SpeedOfSound {
            get {
                return ResourceManager.GetString("SpeedOfSound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed.
        /// </summary>
        public static string SpeedRpm {
            get {
                return ResourceManager.GetString("SpeedRpm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed set.
        /// </summary>
        public static string SpeedSet {
            get {
                return ResourceManager.GetString("SpeedSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spot report.
        /// </summary>
        public static string SpotReport {
            get {
                return ResourceManager.GetString("SpotReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        public static string SpotReportCustom {
            get {
                return ResourceManager.GetString("SpotReportCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report notification.
        /// </summary>
        public static string SpotReportCustomNotification {
            get {
                return ResourceManager.GetString("SpotReportCustomNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output variables.
        /// </summary>
        public static string SpotReportCustomOutputVariables {
            get {
                return ResourceManager.GetString("SpotReportCustomOutputVariables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report name.
        /// </summary>
        public static string SpotReportCustomReportName {
            get {
                return ResourceManager.GetString("SpotReportCustomReportName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spot report.
        /// </summary>
        public static string SpotReportDetails {
            get {
                return ResourceManager.GetString("SpotReportDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass flowing.
        /// </summary>
        public static string SpotReportFlowingMass {
            get {
                return ResourceManager.GetString("SpotReportFlowingMass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Volume flowing.
        /// </summary>
        public static string SpotReportFlowingVolume {
            get {
                return ResourceManager.GetString("SpotReportFlowingVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gas.
        /// </summary>
        public static string SpotReportGas {
            get {
                return ResourceManager.GetString("SpotReportGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mixture.
        /// </summary>
        public static string SpotReportMixture {
            get {
                return ResourceManager.GetString("SpotReportMixture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oil.
        /// </summary>
        public static string SpotReportOil {
            get {
                return ResourceManager.GetString("SpotReportOil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Phase fractions.
        /// </summary>
        public static string SpotReportPhaseFractions {
            get {
                return ResourceManager.GetString("SpotReportPhaseFractions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Water.
        /// </summary>
        public static string SpotReportWater {
            get {
                return ResourceManager.GetString("SpotReportWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spring pressure.
        /// </summary>
        public static string SpringPressureLabel {
            get {
                return ResourceManager.GetString("SpringPressureLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spring pressure is the minimum pressure in the operating range of the equipment.
        /// </summary>
        public static string SpringPressureLabelToolTip {
            get {
                return ResourceManager.GetString("SpringPressureLabelToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SSSV.
        /// </summary>
        public static string SSSV {
            get {
                return ResourceManager.GetString("SSSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stability.
        /// </summary>
        public static string Stability {
            get {
                return ResourceManager.GetString("Stability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No pressure staging output variable was selected.
        /// </summary>
        public static string StageMissingMsg {
            get {
                return ResourceManager.GetString("StageMissingMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stage number.
        /// </summary>
        public static string StageNumber {
            get {
                return ResourceManager.GetString("StageNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The stage number must be a positive integer.
        /// </summary>
        public static string StageNumberMustBePositiveIntMsg {
            get {
                return ResourceManager.GetString("StageNumberMustBePositiveIntMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stages.
        /// </summary>
        public static string Stages {
            get {
                return ResourceManager.GetString("Stages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stand-off.
        /// </summary>
        public static string StandOff {
            get {
                return ResourceManager.GetString("StandOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stand-off, or collar OD.
        /// </summary>
        public static string StandOffOrCollarOD {
            get {
                return ResourceManager.GetString("StandOffOrCollarOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to start simulation process.
        /// </summary>
        public static string StartEngineProcessError {
            get {
                return ResourceManager.GetString("StartEngineProcessError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equipment Selection is already selected, please reset the Equipment Selection wizard and Close it.
        /// </summary>
        public static string StartEquipmentSelectionErrorMsg1 {
            get {
                return ResourceManager.GetString("StartEquipmentSelectionErrorMsg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before opening Gas Lift Design, close the Equipment Selection window if opened and reset the equipment selection wizard if already selected.
        /// </summary>
        public static string StartEquipmentSelectionErrorMsg2 {
            get {
                return ResourceManager.GetString("StartEquipmentSelectionErrorMsg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting point.
        /// </summary>
        public static string StartingPoint {
            get {
                return ResourceManager.GetString("StartingPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start node.
        /// </summary>
        public static string StartNode {
            get {
                return ResourceManager.GetString("StartNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static BHT.
        /// </summary>
        public static string StaticBHT {
            get {
                return ResourceManager.GetString("StaticBHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static pressure.
        /// </summary>
        public static string StaticPressure {
            get {
                return ResourceManager.GetString("StaticPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static pressure difference.
        /// </summary>
        public static string StaticPressureDifference {
            get {
                return ResourceManager.GetString("StaticPressureDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Static reservoir pressure.
        /// </summary>
        public static string StaticReservoirPressure {
            get {
                return ResourceManager.GetString("StaticReservoirPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Initializing ribbon....
        /// </summary>
        public static string Status_InitializingRibbon {
            get {
                return ResourceManager.GetString("Status_InitializingRibbon", resourceCulture);
            }
        }
    }
}
