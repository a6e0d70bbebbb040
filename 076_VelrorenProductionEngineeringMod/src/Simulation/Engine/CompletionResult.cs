namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompletionResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    public class CompletionResult : EquipmentResult {
        
        private double absoluteOpenFlowPotential;

        private double averageGasPI;

        private double averageLiquidPI;

        private double averageReservoirPressure;

        private double averageReservoirTemperature;

        private double boundaryParameter1;

        private double boundaryParameter2;

        private double bubblePointPressureAtReservoirTemperature;

        private double calculatedDimensionlessFractureConductivity;

        private double deltaMP;

        private double dimensionlessMechanicalSkin;

        private double dimensionlessPressureDrop;

        private double dimensionlessTime;

        private double drawdownPressure;

        private double dynamicSkin_CrushedZone_GasOnly;

        private double dynamicSkin_DamagedZone_Gas;

        private double dynamicSkin_DamagedZone_Oil;

        private double dynamicSkin_GravelPack_Gas;

        private double dynamicSkin_GravelPack_Oil;

        private double dynamicSkin_Reservoir_Gas;

        private double dynamicSkin_Reservoir_Oil;

        private double effectivePermeability;

        private double externalWellboreRadius;

        private double flowingPressure;

        private double flowingTemperature;

        private double flowrate;

        private char[] flowrateType;

        private double flowrate_UncorrectedPI_NB;

        private double fracPackDynamicSkin_Annulus_Gas;

        private double fracPackDynamicSkin_Annulus_Oil;

        private double fracPackDynamicSkin_Tunnel_Gas;

        private double fracPackDynamicSkin_Tunnel_Oil;

        private double fracPackFracChokeSkin;

        private double fracPackFracFaceSkin;

        private double fracPackGravelSkin_Annulus;

        private double fracPackGravelSkin_PerforatedTunnel;

        private double fracPackSkinFracture;

        private double fractureSkin;

        private double gasDensity;

        private double gasDynamicSkin;

        private double gasFlowrateAtReservoirConditions;

        private double gasFormationVolumeFactor;

        private double gasViscosity;

        private double gasZfactor;

        private double hydrocarbonLiquidMassFlowrate;

        private double incrementToFACB1_WellCompletion;

        private double inletEnthalpy;

        private double inletPressure;

        private double inletTemperature;

        private double inputTotalLiquidMassFlowrate;

        private double instantaneousPI;

        private bool isDynamicSkinCalculated;

        private bool isFCVPresent;

        private bool isInjectingIntoCompletion;

        private bool isWELCPLCalled;

        private double liquidDensity;

        private double liquidDynamicSkin;

        private double liquidFlowrateAtReservoirConditions;

        private double liquidFormationVolumeFactor;

        private double liquidFraction;

        private double liquidViscosity;

        private int numberOfStepsForDeltaMPIntegration;

        private double oilDensity;

        private double oilFlowrateAtPTConcerned;

        private double oilFormationVolumeFactor;

        private double oilViscosity;

        private double outletPressure;

        private double outletPressure_UncorrectedPI_NB;

        private double rFACB1;

        private double relativePermiabilityToOil;

        private double relativePermiabilityToWater;

        private double reservoirFluidViscosity;

        private double skinDepRate;

        private double skin_CompactedZoneAroundPerforations;

        private double skin_DamagedWellbore;

        private double skin_DeviationOnly;

        private double skin_FracPack;

        private double skin_GravelPack;

        private double skin_PartialPenetrationDeviation;

        private double skin_PartialPenetrationOnly;

        private double skin_PerforationGeometry;

        private double staticReservoirPressure;

        private double stepSizeForDeltaMPCalculation;

        private double timeToSteadyState;

        private double totalLiquidMassFlowrate;

        private double turbulenceCoefficient;

        private double turbulenceCoefficient_Gravel;

        private double turbulenceCoefficient_Perforation;

        private double turbulentSkin_DamagedWellbore;

        private double turbulentSkin_GravelPack;

        private double turbulentSkin_Perforation;

        private double unitsConvertionInMassFlowrate;

        private double waterCutAtReservoirCondition;

        private double waterDensity;

        private double waterFlowrateAtPTConcerned;

        private double waterFormationVolumeFactor;

        private double waterSaturation;

        private double waterViscosity;

        private double completionStockTankLiquidVolumeFlowRate;

        private double completionStockTankGasVolumeFlowRate;

        private double completionTotalMassFlowrate;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AbsoluteOpenFlowPotential {
            get {
                return this.absoluteOpenFlowPotential;
            }
            set {
                this.absoluteOpenFlowPotential = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AverageGasPI {
            get {
                return this.averageGasPI;
            }
            set {
                this.averageGasPI = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AverageLiquidPI {
            get {
                return this.averageLiquidPI;
            }
            set {
                this.averageLiquidPI = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AverageReservoirPressure {
            get {
                return this.averageReservoirPressure;
            }
            set {
                this.averageReservoirPressure = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AverageReservoirTemperature {
            get {
                return this.averageReservoirTemperature;
            }
            set {
                this.averageReservoirTemperature = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BoundaryParameter1 {
            get {
                return this.boundaryParameter1;
            }
            set {
                this.boundaryParameter1 = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BoundaryParameter2 {
            get {
                return this.boundaryParameter2;
            }
            set {
                this.boundaryParameter2 = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BubblePointPressureAtReservoirTemperature {
            get {
                return this.bubblePointPressureAtReservoirTemperature;
            }
            set {
                this.bubblePointPressureAtReservoirTemperature = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CalculatedDimensionlessFractureConductivity {
            get {
                return this.calculatedDimensionlessFractureConductivity;
            }
            set {
                this.calculatedDimensionlessFractureConductivity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DeltaMP {
            get {
                return this.deltaMP;
            }
            set {
                this.deltaMP = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DimensionlessMechanicalSkin {
            get {
                return this.dimensionlessMechanicalSkin;
            }
            set {
                this.dimensionlessMechanicalSkin = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DimensionlessPressureDrop {
            get {
                return this.dimensionlessPressureDrop;
            }
            set {
                this.dimensionlessPressureDrop = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DimensionlessTime {
            get {
                return this.dimensionlessTime;
            }
            set {
                this.dimensionlessTime = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DrawdownPressure {
            get {
                return this.drawdownPressure;
            }
            set {
                this.drawdownPressure = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_CrushedZone_GasOnly {
            get {
                return this.dynamicSkin_CrushedZone_GasOnly;
            }
            set {
                this.dynamicSkin_CrushedZone_GasOnly = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_DamagedZone_Gas {
            get {
                return this.dynamicSkin_DamagedZone_Gas;
            }
            set {
                this.dynamicSkin_DamagedZone_Gas = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_DamagedZone_Oil {
            get {
                return this.dynamicSkin_DamagedZone_Oil;
            }
            set {
                this.dynamicSkin_DamagedZone_Oil = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_GravelPack_Gas {
            get {
                return this.dynamicSkin_GravelPack_Gas;
            }
            set {
                this.dynamicSkin_GravelPack_Gas = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_GravelPack_Oil {
            get {
                return this.dynamicSkin_GravelPack_Oil;
            }
            set {
                this.dynamicSkin_GravelPack_Oil = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_Reservoir_Gas {
            get {
                return this.dynamicSkin_Reservoir_Gas;
            }
            set {
                this.dynamicSkin_Reservoir_Gas = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DynamicSkin_Reservoir_Oil {
            get {
                return this.dynamicSkin_Reservoir_Oil;
            }
            set {
                this.dynamicSkin_Reservoir_Oil = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double EffectivePermeability {
            get {
                return this.effectivePermeability;
            }
            set {
                this.effectivePermeability = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ExternalWellboreRadius {
            get {
                return this.externalWellboreRadius;
            }
            set {
                this.externalWellboreRadius = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingPressure {
            get {
                return this.flowingPressure;
            }
            set {
                this.flowingPressure = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingTemperature {
            get {
                return this.flowingTemperature;
            }
            set {
                this.flowingTemperature = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Flowrate {
            get {
                return this.flowrate;
            }
            set {
                this.flowrate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] FlowrateType {
            get {
                return this.flowrateType;
            }
            set {
                this.flowrateType = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Flowrate_UncorrectedPI_NB {
            get {
                return this.flowrate_UncorrectedPI_NB;
            }
            set {
                this.flowrate_UncorrectedPI_NB = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackDynamicSkin_Annulus_Gas {
            get {
                return this.fracPackDynamicSkin_Annulus_Gas;
            }
            set {
                this.fracPackDynamicSkin_Annulus_Gas = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackDynamicSkin_Annulus_Oil {
            get {
                return this.fracPackDynamicSkin_Annulus_Oil;
            }
            set {
                this.fracPackDynamicSkin_Annulus_Oil = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackDynamicSkin_Tunnel_Gas {
            get {
                return this.fracPackDynamicSkin_Tunnel_Gas;
            }
            set {
                this.fracPackDynamicSkin_Tunnel_Gas = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackDynamicSkin_Tunnel_Oil {
            get {
                return this.fracPackDynamicSkin_Tunnel_Oil;
            }
            set {
                this.fracPackDynamicSkin_Tunnel_Oil = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackFracChokeSkin {
            get {
                return this.fracPackFracChokeSkin;
            }
            set {
                this.fracPackFracChokeSkin = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackFracFaceSkin {
            get {
                return this.fracPackFracFaceSkin;
            }
            set {
                this.fracPackFracFaceSkin = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackGravelSkin_Annulus {
            get {
                return this.fracPackGravelSkin_Annulus;
            }
            set {
                this.fracPackGravelSkin_Annulus = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackGravelSkin_PerforatedTunnel {
            get {
                return this.fracPackGravelSkin_PerforatedTunnel;
            }
            set {
                this.fracPackGravelSkin_PerforatedTunnel = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FracPackSkinFracture {
            get {
                return this.fracPackSkinFracture;
            }
            set {
                this.fracPackSkinFracture = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FractureSkin {
            get {
                return this.fractureSkin;
            }
            set {
                this.fractureSkin = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="GasDensity")]
        public double GasDensity1 {
            get {
                return this.gasDensity;
            }
            set {
                this.gasDensity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasDynamicSkin {
            get {
                return this.gasDynamicSkin;
            }
            set {
                this.gasDynamicSkin = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasFlowrateAtReservoirConditions {
            get {
                return this.gasFlowrateAtReservoirConditions;
            }
            set {
                this.gasFlowrateAtReservoirConditions = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasFormationVolumeFactor {
            get {
                return this.gasFormationVolumeFactor;
            }
            set {
                this.gasFormationVolumeFactor = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="GasViscosity")]
        public double GasViscosity1 {
            get {
                return this.gasViscosity;
            }
            set {
                this.gasViscosity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasZfactor {
            get {
                return this.gasZfactor;
            }
            set {
                this.gasZfactor = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="HydrocarbonLiquidMassFlowrate")]
        public double HydrocarbonLiquidMassFlowrate1 {
            get {
                return this.hydrocarbonLiquidMassFlowrate;
            }
            set {
                this.hydrocarbonLiquidMassFlowrate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double IncrementToFACB1_WellCompletion {
            get {
                return this.incrementToFACB1_WellCompletion;
            }
            set {
                this.incrementToFACB1_WellCompletion = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InletEnthalpy {
            get {
                return this.inletEnthalpy;
            }
            set {
                this.inletEnthalpy = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InletPressure {
            get {
                return this.inletPressure;
            }
            set {
                this.inletPressure = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InletTemperature {
            get {
                return this.inletTemperature;
            }
            set {
                this.inletTemperature = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InputTotalLiquidMassFlowrate {
            get {
                return this.inputTotalLiquidMassFlowrate;
            }
            set {
                this.inputTotalLiquidMassFlowrate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InstantaneousPI {
            get {
                return this.instantaneousPI;
            }
            set {
                this.instantaneousPI = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDynamicSkinCalculated {
            get {
                return this.isDynamicSkinCalculated;
            }
            set {
                this.isDynamicSkinCalculated = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsFCVPresent {
            get {
                return this.isFCVPresent;
            }
            set {
                this.isFCVPresent = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsInjectingIntoCompletion {
            get {
                return this.isInjectingIntoCompletion;
            }
            set {
                this.isInjectingIntoCompletion = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWELCPLCalled {
            get {
                return this.isWELCPLCalled;
            }
            set {
                this.isWELCPLCalled = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="LiquidDensity")]
        public double LiquidDensity1 {
            get {
                return this.liquidDensity;
            }
            set {
                this.liquidDensity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidDynamicSkin {
            get {
                return this.liquidDynamicSkin;
            }
            set {
                this.liquidDynamicSkin = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidFlowrateAtReservoirConditions {
            get {
                return this.liquidFlowrateAtReservoirConditions;
            }
            set {
                this.liquidFlowrateAtReservoirConditions = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidFormationVolumeFactor {
            get {
                return this.liquidFormationVolumeFactor;
            }
            set {
                this.liquidFormationVolumeFactor = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidFraction {
            get {
                return this.liquidFraction;
            }
            set {
                this.liquidFraction = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="LiquidViscosity")]
        public double LiquidViscosity1 {
            get {
                return this.liquidViscosity;
            }
            set {
                this.liquidViscosity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfStepsForDeltaMPIntegration {
            get {
                return this.numberOfStepsForDeltaMPIntegration;
            }
            set {
                this.numberOfStepsForDeltaMPIntegration = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="OilDensity")]
        public double OilDensity1 {
            get {
                return this.oilDensity;
            }
            set {
                this.oilDensity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilFlowrateAtPTConcerned {
            get {
                return this.oilFlowrateAtPTConcerned;
            }
            set {
                this.oilFlowrateAtPTConcerned = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="OilFormationVolumeFactor")]
        public double OilFormationVolumeFactor1 {
            get {
                return this.oilFormationVolumeFactor;
            }
            set {
                this.oilFormationVolumeFactor = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="OilViscosity")]
        public double OilViscosity1 {
            get {
                return this.oilViscosity;
            }
            set {
                this.oilViscosity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OutletPressure {
            get {
                return this.outletPressure;
            }
            set {
                this.outletPressure = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OutletPressure_UncorrectedPI_NB {
            get {
                return this.outletPressure_UncorrectedPI_NB;
            }
            set {
                this.outletPressure_UncorrectedPI_NB = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RFACB1 {
            get {
                return this.rFACB1;
            }
            set {
                this.rFACB1 = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RelativePermiabilityToOil {
            get {
                return this.relativePermiabilityToOil;
            }
            set {
                this.relativePermiabilityToOil = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RelativePermiabilityToWater {
            get {
                return this.relativePermiabilityToWater;
            }
            set {
                this.relativePermiabilityToWater = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ReservoirFluidViscosity {
            get {
                return this.reservoirFluidViscosity;
            }
            set {
                this.reservoirFluidViscosity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SkinDepRate {
            get {
                return this.skinDepRate;
            }
            set {
                this.skinDepRate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_CompactedZoneAroundPerforations {
            get {
                return this.skin_CompactedZoneAroundPerforations;
            }
            set {
                this.skin_CompactedZoneAroundPerforations = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_DamagedWellbore {
            get {
                return this.skin_DamagedWellbore;
            }
            set {
                this.skin_DamagedWellbore = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_DeviationOnly {
            get {
                return this.skin_DeviationOnly;
            }
            set {
                this.skin_DeviationOnly = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_FracPack {
            get {
                return this.skin_FracPack;
            }
            set {
                this.skin_FracPack = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_GravelPack {
            get {
                return this.skin_GravelPack;
            }
            set {
                this.skin_GravelPack = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_PartialPenetrationDeviation {
            get {
                return this.skin_PartialPenetrationDeviation;
            }
            set {
                this.skin_PartialPenetrationDeviation = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_PartialPenetrationOnly {
            get {
                return this.skin_PartialPenetrationOnly;
            }
            set {
                this.skin_PartialPenetrationOnly = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Skin_PerforationGeometry {
            get {
                return this.skin_PerforationGeometry;
            }
            set {
                this.skin_PerforationGeometry = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StaticReservoirPressure {
            get {
                return this.staticReservoirPressure;
            }
            set {
                this.staticReservoirPressure = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StepSizeForDeltaMPCalculation {
            get {
                return this.stepSizeForDeltaMPCalculation;
            }
            set {
                this.stepSizeForDeltaMPCalculation = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TimeToSteadyState {
            get {
                return this.timeToSteadyState;
            }
            set {
                this.timeToSteadyState = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalLiquidMassFlowrate {
            get {
                return this.totalLiquidMassFlowrate;
            }
            set {
                this.totalLiquidMassFlowrate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TurbulenceCoefficient {
            get {
                return this.turbulenceCoefficient;
            }
            set {
                this.turbulenceCoefficient = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TurbulenceCoefficient_Gravel {
            get {
                return this.turbulenceCoefficient_Gravel;
            }
            set {
                this.turbulenceCoefficient_Gravel = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TurbulenceCoefficient_Perforation {
            get {
                return this.turbulenceCoefficient_Perforation;
            }
            set {
                this.turbulenceCoefficient_Perforation = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TurbulentSkin_DamagedWellbore {
            get {
                return this.turbulentSkin_DamagedWellbore;
            }
            set {
                this.turbulentSkin_DamagedWellbore = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TurbulentSkin_GravelPack {
            get {
                return this.turbulentSkin_GravelPack;
            }
            set {
                this.turbulentSkin_GravelPack = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TurbulentSkin_Perforation {
            get {
                return this.turbulentSkin_Perforation;
            }
            set {
                this.turbulentSkin_Perforation = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double UnitsConvertionInMassFlowrate {
            get {
                return this.unitsConvertionInMassFlowrate;
            }
            set {
                this.unitsConvertionInMassFlowrate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterCutAtReservoirCondition {
            get {
                return this.waterCutAtReservoirCondition;
            }
            set {
                this.waterCutAtReservoirCondition = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="WaterDensity")]
        public double WaterDensity1 {
            get {
                return this.waterDensity;
            }
            set {
                this.waterDensity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterFlowrateAtPTConcerned {
            get {
                return this.waterFlowrateAtPTConcerned;
            }
            set {
                this.waterFlowrateAtPTConcerned = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterFormationVolumeFactor {
            get {
                return this.waterFormationVolumeFactor;
            }
            set {
                this.waterFormationVolumeFactor = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterSaturation {
            get {
                return this.waterSaturation;
            }
            set {
                this.waterSaturation = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="WaterViscosity")]
        public double WaterViscosity1 {
            get {
                return this.waterViscosity;
            }
            set {
                this.waterViscosity = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompletionStockTankLiquidVolumeFlowRate {
            get {
                return this.completionStockTankLiquidVolumeFlowRate;
            }
            set {
                this.completionStockTankLiquidVolumeFlowRate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompletionStockTankGasVolumeFlowRate {
            get {
                return this.completionStockTankGasVolumeFlowRate;
            }
            set {
                this.completionStockTankGasVolumeFlowRate = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CompletionTotalMassFlowrate {
            get {
                return this.completionTotalMassFlowrate;
            }
            set {
                this.completionTotalMassFlowrate = value;
            }
        }
        
        public string FlowType
        {
            get
            {
                return (this.IsInjectingIntoCompletion) ? CoreResourceStrings.Injection : CoreResourceStrings.Production;
            }
        }
    }
}
