#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    
    
    public partial class CoreStrings {
        
        public static string CompletionResult_CalculatedDimensionlessFractureConductivity {
            get {
                return ResourceManager.GetString("CompletionResult_CalculatedDimensionlessFractureConductivity", resourceCulture);
            }
        }
        
        public static string CompletionResult_DeltaMP {
            get {
                return ResourceManager.GetString("CompletionResult_DeltaMP", resourceCulture);
            }
        }
        
        public static string CompletionResult_DimensionlessMechanicalSkin {
            get {
                return ResourceManager.GetString("CompletionResult_DimensionlessMechanicalSkin", resourceCulture);
            }
        }
        
        public static string CompletionResult_DimensionlessPressureDrop {
            get {
                return ResourceManager.GetString("CompletionResult_DimensionlessPressureDrop", resourceCulture);
            }
        }
        
        public static string CompletionResult_DimensionlessTime {
            get {
                return ResourceManager.GetString("CompletionResult_DimensionlessTime", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_CrushedZone_GasOnly {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_CrushedZone_GasOnly", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_DamagedZone_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_DamagedZone_Gas", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_DamagedZone_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_DamagedZone_Oil", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_GravelPack_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_GravelPack_Gas", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_GravelPack_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_GravelPack_Oil", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_Reservoir_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_Reservoir_Gas", resourceCulture);
            }
        }
        
        public static string CompletionResult_DynamicSkin_Reservoir_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_Reservoir_Oil", resourceCulture);
            }
        }
        
        public static string CompletionResult_EffectivePermeability {
            get {
                return ResourceManager.GetString("CompletionResult_EffectivePermeability", resourceCulture);
            }
        }
        
        public static string CompletionResult_ExternalWellboreRadius {
            get {
                return ResourceManager.GetString("CompletionResult_ExternalWellboreRadius", resourceCulture);
            }
        }
        
        public static string CompletionResult_FlowingPressure {
            get {
                return ResourceManager.GetString("CompletionResult_FlowingPressure", resourceCulture);
            }
        }
        
        public static string CompletionResult_FlowingTemperature {
            get {
                return ResourceManager.GetString("CompletionResult_FlowingTemperature", resourceCulture);
            }
        }
        
        public static string CompletionResult_Flowrate {
            get {
                return ResourceManager.GetString("CompletionResult_Flowrate", resourceCulture);
            }
        }
        
        public static string CompletionResult_Flowrate_UncorrectedPI_NB {
            get {
                return ResourceManager.GetString("CompletionResult_Flowrate_UncorrectedPI_NB", resourceCulture);
            }
        }
        
        public static string CompletionResult_FlowrateType {
            get {
                return ResourceManager.GetString("CompletionResult_FlowrateType", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Annulus_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Annulus_Gas", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Annulus_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Annulus_Oil", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Tunnel_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Tunnel_Gas", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Tunnel_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Tunnel_Oil", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackFracChokeSkin {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackFracChokeSkin", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackFracFaceSkin {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackFracFaceSkin", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackGravelSkin_Annulus {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackGravelSkin_Annulus", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackGravelSkin_PerforatedTunnel {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackGravelSkin_PerforatedTunnel", resourceCulture);
            }
        }
        
        public static string CompletionResult_FracPackSkinFracture {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackSkinFracture", resourceCulture);
            }
        }
        
        public static string CompletionResult_FractureSkin {
            get {
                return ResourceManager.GetString("CompletionResult_FractureSkin", resourceCulture);
            }
        }
        
        public static string CompletionResult_GasDensity {
            get {
                return ResourceManager.GetString("CompletionResult_GasDensity", resourceCulture);
            }
        }
        
        public static string CompletionResult_GasDynamicSkin {
            get {
                return ResourceManager.GetString("CompletionResult_GasDynamicSkin", resourceCulture);
            }
        }
        
        public static string CompletionResult_GasFlowrateAtReservoirConditions {
            get {
                return ResourceManager.GetString("CompletionResult_GasFlowrateAtReservoirConditions", resourceCulture);
            }
        }
        
        public static string CompletionResult_GasFormationVolumeFactor {
            get {
                return ResourceManager.GetString("CompletionResult_GasFormationVolumeFactor", resourceCulture);
            }
        }
        
        public static string CompletionResult_GasViscosity {
            get {
                return ResourceManager.GetString("CompletionResult_GasViscosity", resourceCulture);
            }
        }
        
        public static string CompletionResult_GasZfactor {
            get {
                return ResourceManager.GetString("CompletionResult_GasZfactor", resourceCulture);
            }
        }
        
        public static string CompletionResult_HydrocarbonLiquidMassFlowrate {
            get {
                return ResourceManager.GetString("CompletionResult_HydrocarbonLiquidMassFlowrate", resourceCulture);
            }
        }
        
        public static string CompletionResult_IncrementToFACB1_WellCompletion {
            get {
                return ResourceManager.GetString("CompletionResult_IncrementToFACB1_WellCompletion", resourceCulture);
            }
        }
        
        public static string CompletionResult_InletEnthalpy {
            get {
                return ResourceManager.GetString("CompletionResult_InletEnthalpy", resourceCulture);
            }
        }
        
        public static string CompletionResult_InletPressure {
            get {
                return ResourceManager.GetString("CompletionResult_InletPressure", resourceCulture);
            }
        }
        
        public static string CompletionResult_InletTemperature {
            get {
                return ResourceManager.GetString("CompletionResult_InletTemperature", resourceCulture);
            }
        }
        
        public static string CompletionResult_InputTotalLiquidMassFlowrate {
            get {
                return ResourceManager.GetString("CompletionResult_InputTotalLiquidMassFlowrate", resourceCulture);
            }
        }
        
        public static string CompletionResult_InstantaneousPI {
            get {
                return ResourceManager.GetString("CompletionResult_InstantaneousPI", resourceCulture);
            }
        }
        
        public static string CompletionResult_IPR_Tooltip {
            get {
                return ResourceManager.GetString("CompletionResult_IPR_Tooltip", resourceCulture);
            }
        }
        
        public static string CompletionResult_IsDynamicSkinCalculated {
            get {
                return ResourceManager.GetString("CompletionResult_IsDynamicSkinCalculated", resourceCulture);
            }
        }
        
        public static string CompletionResult_IsFCVPresent {
            get {
                return ResourceManager.GetString("CompletionResult_IsFCVPresent", resourceCulture);
            }
        }
        
        public static string CompletionResult_IsInjectingIntoCompletion {
            get {
                return ResourceManager.GetString("CompletionResult_IsInjectingIntoCompletion", resourceCulture);
            }
        }
        
        public static string CompletionResult_IsWELCPLCalled {
            get {
                return ResourceManager.GetString("CompletionResult_IsWELCPLCalled", resourceCulture);
            }
        }
        
        public static string CompletionResult_LiquidDensity {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidDensity", resourceCulture);
            }
        }
        
        public static string CompletionResult_LiquidDynamicSkin {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidDynamicSkin", resourceCulture);
            }
        }
        
        public static string CompletionResult_LiquidFlowrateAtReservoirConditions {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidFlowrateAtReservoirConditions", resourceCulture);
            }
        }
        
        public static string CompletionResult_LiquidFormationVolumeFactor {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidFormationVolumeFactor", resourceCulture);
            }
        }
        
        public static string CompletionResult_LiquidFraction {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidFraction", resourceCulture);
            }
        }
        
        public static string CompletionResult_LiquidViscosity {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidViscosity", resourceCulture);
            }
        }
        
        public static string CompletionResult_NumberOfStepsForDeltaMPIntegration {
            get {
                return ResourceManager.GetString("CompletionResult_NumberOfStepsForDeltaMPIntegration", resourceCulture);
            }
        }
        
        public static string CompletionResult_OilDensity {
            get {
                return ResourceManager.GetString("CompletionResult_OilDensity", resourceCulture);
            }
        }
        
        public static string CompletionResult_OilFlowrateAtPTConcerned {
            get {
                return ResourceManager.GetString("CompletionResult_OilFlowrateAtPTConcerned", resourceCulture);
            }
        }
        
        public static string CompletionResult_OilFormationVolumeFactor {
            get {
                return ResourceManager.GetString("CompletionResult_OilFormationVolumeFactor", resourceCulture);
            }
        }
        
        public static string CompletionResult_OilViscosity {
            get {
                return ResourceManager.GetString("CompletionResult_OilViscosity", resourceCulture);
            }
        }
        
        public static string CompletionResult_OutletPressure {
            get {
                return ResourceManager.GetString("CompletionResult_OutletPressure", resourceCulture);
            }
        }
        
        public static string CompletionResult_OutletPressure_UncorrectedPI_NB {
            get {
                return ResourceManager.GetString("CompletionResult_OutletPressure_UncorrectedPI_NB", resourceCulture);
            }
        }
        
        public static string CompletionResult_RelativePermiabilityToOil {
            get {
                return ResourceManager.GetString("CompletionResult_RelativePermiabilityToOil", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
