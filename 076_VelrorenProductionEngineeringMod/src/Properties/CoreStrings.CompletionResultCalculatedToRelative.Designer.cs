#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain.Properties {
    
    
    public partial class CoreStrings {
        
        public static string CompletionResult_CalculatedDimensionlessFractureConductivity {
            get {
                return ResourceManager.GetString("CompletionResult_CalculatedDimensionlessFractureConductivity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DeltaMP {
            get {
                return ResourceManager.GetString("CompletionResult_DeltaMP", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DimensionlessMechanicalSkin {
            get {
                return ResourceManager.GetString("CompletionResult_DimensionlessMechanicalSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DimensionlessPressureDrop {
            get {
                return ResourceManager.GetString("CompletionResult_DimensionlessPressureDrop", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DimensionlessTime {
            get {
                return ResourceManager.GetString("CompletionResult_DimensionlessTime", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_CrushedZone_GasOnly {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_CrushedZone_GasOnly", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_DamagedZone_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_DamagedZone_Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_DamagedZone_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_DamagedZone_Oil", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_GravelPack_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_GravelPack_Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_GravelPack_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_GravelPack_Oil", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_Reservoir_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_Reservoir_Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_DynamicSkin_Reservoir_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_DynamicSkin_Reservoir_Oil", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_EffectivePermeability {
            get {
                return ResourceManager.GetString("CompletionResult_EffectivePermeability", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_ExternalWellboreRadius {
            get {
                return ResourceManager.GetString("CompletionResult_ExternalWellboreRadius", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FlowingPressure {
            get {
                return ResourceManager.GetString("CompletionResult_FlowingPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FlowingTemperature {
            get {
                return ResourceManager.GetString("CompletionResult_FlowingTemperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_Flowrate {
            get {
                return ResourceManager.GetString("CompletionResult_Flowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_Flowrate_UncorrectedPI_NB {
            get {
                return ResourceManager.GetString("CompletionResult_Flowrate_UncorrectedPI_NB", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FlowrateType {
            get {
                return ResourceManager.GetString("CompletionResult_FlowrateType", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Annulus_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Annulus_Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Annulus_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Annulus_Oil", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Tunnel_Gas {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Tunnel_Gas", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackDynamicSkin_Tunnel_Oil {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackDynamicSkin_Tunnel_Oil", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackFracChokeSkin {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackFracChokeSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackFracFaceSkin {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackFracFaceSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackGravelSkin_Annulus {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackGravelSkin_Annulus", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackGravelSkin_PerforatedTunnel {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackGravelSkin_PerforatedTunnel", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FracPackSkinFracture {
            get {
                return ResourceManager.GetString("CompletionResult_FracPackSkinFracture", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_FractureSkin {
            get {
                return ResourceManager.GetString("CompletionResult_FractureSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_GasDensity {
            get {
                return ResourceManager.GetString("CompletionResult_GasDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_GasDynamicSkin {
            get {
                return ResourceManager.GetString("CompletionResult_GasDynamicSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_GasFlowrateAtReservoirConditions {
            get {
                return ResourceManager.GetString("CompletionResult_GasFlowrateAtReservoirConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_GasFormationVolumeFactor {
            get {
                return ResourceManager.GetString("CompletionResult_GasFormationVolumeFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_GasViscosity {
            get {
                return ResourceManager.GetString("CompletionResult_GasViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_GasZfactor {
            get {
                return ResourceManager.GetString("CompletionResult_GasZfactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_HydrocarbonLiquidMassFlowrate {
            get {
                return ResourceManager.GetString("CompletionResult_HydrocarbonLiquidMassFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_IncrementToFACB1_WellCompletion {
            get {
                return ResourceManager.GetString("CompletionResult_IncrementToFACB1_WellCompletion", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_InletEnthalpy {
            get {
                return ResourceManager.GetString("CompletionResult_InletEnthalpy", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_InletPressure {
            get {
                return ResourceManager.GetString("CompletionResult_InletPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_InletTemperature {
            get {
                return ResourceManager.GetString("CompletionResult_InletTemperature", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_InputTotalLiquidMassFlowrate {
            get {
                return ResourceManager.GetString("CompletionResult_InputTotalLiquidMassFlowrate", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_InstantaneousPI {
            get {
                return ResourceManager.GetString("CompletionResult_InstantaneousPI", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_IPR_Tooltip {
            get {
                return ResourceManager.GetString("CompletionResult_IPR_Tooltip", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_IsDynamicSkinCalculated {
            get {
                return ResourceManager.GetString("CompletionResult_IsDynamicSkinCalculated", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_IsFCVPresent {
            get {
                return ResourceManager.GetString("CompletionResult_IsFCVPresent", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_IsInjectingIntoCompletion {
            get {
                return ResourceManager.GetString("CompletionResult_IsInjectingIntoCompletion", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_IsWELCPLCalled {
            get {
                return ResourceManager.GetString("CompletionResult_IsWELCPLCalled", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_LiquidDensity {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_LiquidDynamicSkin {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidDynamicSkin", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_LiquidFlowrateAtReservoirConditions {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidFlowrateAtReservoirConditions", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_LiquidFormationVolumeFactor {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidFormationVolumeFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_LiquidFraction {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidFraction", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_LiquidViscosity {
            get {
                return ResourceManager.GetString("CompletionResult_LiquidViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_NumberOfStepsForDeltaMPIntegration {
            get {
                return ResourceManager.GetString("CompletionResult_NumberOfStepsForDeltaMPIntegration", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_OilDensity {
            get {
                return ResourceManager.GetString("CompletionResult_OilDensity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_OilFlowrateAtPTConcerned {
            get {
                return ResourceManager.GetString("CompletionResult_OilFlowrateAtPTConcerned", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_OilFormationVolumeFactor {
            get {
                return ResourceManager.GetString("CompletionResult_OilFormationVolumeFactor", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_OilViscosity {
            get {
                return ResourceManager.GetString("CompletionResult_OilViscosity", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_OutletPressure {
            get {
                return ResourceManager.GetString("CompletionResult_OutletPressure", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_OutletPressure_UncorrectedPI_NB {
            get {
                return ResourceManager.GetString("CompletionResult_OutletPressure_UncorrectedPI_NB", t2u3g5nvnox_t0j);
            }
        }
        
        public static string CompletionResult_RelativePermiabilityToOil {
            get {
                return ResourceManager.GetString("CompletionResult_RelativePermiabilityToOil", t2u3g5nvnox_t0j);
            }
        }
    }
}

#pragma warning restore 1591
