using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Web API type for fluid component.
    /// </summary>
    public interface IWebApiFluidComponent : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'Model'.
        /// </summary>
        /// <value>The web API property 'Model'.</value>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the web API property 'Name'.
        /// </summary>
        /// <value>The web API property 'Name'.</value>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the web API property 'MolecularWeight'.
        /// </summary>
        /// <value>The web API property 'MolecularWeight'.</value>
        IWebApiProperty MolecularWeight { get; }

        /// <summary>
        /// Gets the web API property 'Tcrit'.
        /// </summary>
        /// <value>The web API property 'Tcrit'.</value>
        IWebApiProperty Tcrit { get; }

        /// <summary>
        /// Gets the web API property 'Tboil'.
        /// </summary>
        /// <value>The web API property 'Tboil'.</value>
        IWebApiProperty Tboil { get; }

        /// <summary>
        /// Gets the web API property 'Tmelt'.
        /// </summary>
        /// <value>The web API property 'Tmelt'.</value>
        IWebApiProperty Tmelt { get; }

        /// <summary>
        /// Gets the web API property 'Pcrit'.
        /// </summary>
        /// <value>The web API property 'Pcrit'.</value>
        IWebApiProperty Pcrit { get; }

        /// <summary>
        /// Gets the web API property 'Vcrit'.
        /// </summary>
        /// <value>The web API property 'Vcrit'.</value>
        IWebApiProperty Vcrit { get; }

        /// <summary>
        /// Gets the web API property 'Zcrit'.
        /// </summary>
        /// <value>The web API property 'Zcrit'.</value>
        IWebApiProperty Zcrit { get; }

        /// <summary>
        /// Gets the web API property 'VcritViscosity'.
        /// </summary>
        /// <value>The web API property 'VcritViscosity'.</value>
        IWebApiProperty VcritViscosity { get; }

        /// <summary>
        /// Gets the web API property 'Acf'.
        /// </summary>
        /// <value>The web API property 'Acf'.</value>
        IWebApiProperty Acf { get; }

        /// <summary>
        /// Gets the web API property 'Parachor'.
        /// </summary>
        /// <value>The web API property 'Parachor'.</value>
        IWebApiProperty Parachor { get; }

        /// <summary>
        /// Gets the web API property 'OmegaA'.
        /// </summary>
        /// <value>The web API property 'OmegaA'.</value>
        IWebApiProperty OmegaA { get; }

        /// <summary>
        /// Gets the web API property 'OmegaB'.
        /// </summary>
        /// <value>The web API property 'OmegaB'.</value>
        IWebApiProperty OmegaB { get; }

        /// <summary>
        /// Gets the web API property 'ReferenceDensity'.
        /// </summary>
        /// <value>The web API property 'ReferenceDensity'.</value>
        IWebApiProperty ReferenceDensity { get; }

        /// <summary>
        /// Gets the web API property 'EoSVolumeShift'.
        /// </summary>
        /// <value>The web API property 'EoSVolumeShift'.</value>
        IWebApiProperty EoSVolumeShift { get; }

        /// <summary>
        /// Gets the web API property 'SpecificGravity'.
        /// </summary>
        /// <value>The web API property 'SpecificGravity'.</value>
        IWebApiProperty SpecificGravity { get; }

        /// <summary>
        /// Gets the web API property 'WatsonKFactor'.
        /// </summary>
        /// <value>The web API property 'WatsonKFactor'.</value>
        IWebApiProperty WatsonKFactor { get; }

        /// <summary>
        /// Gets the web API property 'HeatVapourisation'.
        /// </summary>
        /// <value>The web API property 'HeatVapourisation'.</value>
        IWebApiProperty HeatVapourisation { get; }

        /// <summary>
        /// Gets the web API property 'CalorificValue'.
        /// </summary>
        /// <value>The web API property 'CalorificValue'.</value>
        IWebApiProperty CalorificValue { get; }

        /// <summary>
        /// Gets the web API property 'ThermExpCoeff'.
        /// </summary>
        /// <value>The web API property 'ThermExpCoeff'.</value>
        IWebApiProperty ThermExpCoeff { get; }

        /// <summary>
        /// Gets the web API property 'HydrocarbonForm'.
        /// </summary>
        /// <value>The web API property 'HydrocarbonForm'.</value>
        IWebApiProperty HydrocarbonForm { get; }

        /// <summary>
        /// Gets the web API property 'IsActive'.
        /// </summary>
        /// <value>The web API property 'IsActive'.</value>
        IWebApiProperty IsActive { get; }


        /// <summary>
        /// Gets the web API property 'IsUserDefined'.
        /// </summary>
        /// <value>The web API property 'IsUserDefined'.</value>
        IWebApiProperty IsUserDefined { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient0'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient0'.</value>
        IWebApiProperty ThermalCoefficient0 { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient1'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient1'.</value>
        IWebApiProperty ThermalCoefficient1 { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient2'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient2'.</value>
        IWebApiProperty ThermalCoefficient2 { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient3'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient3'.</value>
        IWebApiProperty ThermalCoefficient3 { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient4'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient4'.</value>
        IWebApiProperty ThermalCoefficient4 { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient5'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient5'.</value>
        IWebApiProperty ThermalCoefficient5 { get; }

        /// <summary>
        /// Gets the web API property 'ThermalCoefficient6'.
        /// </summary>
        /// <value>The web API property 'ThermalCoefficient6'.</value>
        IWebApiProperty ThermalCoefficient6 { get; }
    }

    /// <summary>
    /// Web API type for fluid component fraction.
    /// </summary>
    public interface IWebApiFluidComponentFraction : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'Fluid'.
        /// </summary>
        /// <value>The web API property 'Fluid'.</value>
        IWebApiProperty Fluid { get; }

        /// <summary>
        /// Gets the web API property 'Component'.
        /// </summary>
        /// <value>The web API property 'Component'.</value>
        IWebApiProperty Component { get; }

        /// <summary>
        /// Gets the web API property 'SpecifiedFraction'.
        /// </summary>
        /// <value>The web API property 'SpecifiedFraction'.</value>
        IWebApiProperty SpecifiedFraction { get; }

        /// <summary>
        /// Gets the web API property 'TunedFraction'.
        /// </summary>
        /// <value>The web API property 'TunedFraction'.</value>
        IWebApiProperty TunedFraction { get; }

        /// <summary>
        /// Gets the web API property 'IsActive'.
        /// </summary>
        /// <value>The web API property 'IsActive'.</value>
        IWebApiProperty IsActive { get; }
    }

    /// <summary>
    /// Web API type for fluid flash operation.
    /// </summary>
    public interface IWebApiFluidFlashOperation : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'Pressure'.
        /// </summary>
        /// <value>The web API property 'Pressure'.</value>
        IWebApiProperty Pressure { get; }

        /// <summary>
        /// Gets the web API property 'Temperature'.
        /// </summary>
        /// <value>The web API property 'Temperature'.</value>
        IWebApiProperty Temperature { get; }

        /// <summary>
        /// Gets the web API property 'MassEnthalpy'.
        /// </summary>
        /// <value>The web API property 'MassEnthalpy'.</value>
        IWebApiProperty MassEnthalpy { get; }

        /// <summary>
        /// Gets the web API property 'MassEntropy'.
        /// </summary>
        /// <value>The web API property 'MassEntropy'.</value>
        IWebApiProperty MassEntropy { get; }

        /// <summary>
        /// Gets the web API property 'MolarEnthalpy'.
        /// </summary>
        /// <value>The web API property 'MolarEnthalpy'.</value>
        IWebApiProperty MolarEnthalpy { get; }

        /// <summary>
        /// Gets the web API property 'MolarEntropy'.
        /// </summary>
        /// <value>The web API property 'MolarEntropy'.</value>
        IWebApiProperty MolarEntropy { get; }

        /// <summary>
        /// Gets the web API property 'FlashType'.
        /// </summary>
        /// <value>The web API property 'FlashType'.</value>
        IWebApiProperty FlashType { get; }

        /// <summary>
        /// Gets the web API property 'Model'.
        /// </summary>
        /// <value>The web API property 'Model'.</value>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the web API property 'OperationID'.
        /// </summary>
        /// <value>The web API property 'OperationID'.</value>
        IWebApiProperty OperationID { get; }

        /// <summary>
        /// Gets the web API property 'Name'.
        /// </summary>
        /// <value>The web API property 'Name'.</value>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the web API property 'Description'.
        /// </summary>
        /// <value>The web API property 'Description'.</value>
        IWebApiProperty Description { get; }

        /// <summary>
        /// Gets the web API property 'Context'.
        /// </summary>
        /// <value>The web API property 'Context'.</value>
        IWebApiProperty Context { get; }

        /// <summary>
        /// Gets the web API property 'Study'.
        /// </summary>
        /// <value>The web API property 'Study'.</value>
        IWebApiProperty Study { get; }

        /// <summary>
        /// Gets the web API property 'Options'.
        /// </summary>
        /// <value>The web API property 'Options'.</value>
        IWebApiProperty Options { get; }

        /// <summary>
        /// Gets the web API property 'UsePhaseRatio'.
        /// </summary>
        /// <value>The web API property 'UsePhaseRatio'.</value>
        IWebApiProperty UsePhaseRatio { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateCondition'.
        /// </summary>
        /// <value>The web API property 'FlowRateCondition'.</value>
        IWebApiProperty FlowRateCondition { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionTemperature'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionTemperature'.</value>
        IWebApiProperty FlowRateConditionTemperature { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionPressure'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionPressure'.</value>
        IWebApiProperty FlowRateConditionPressure { get; }
    }

    /// <summary>
    /// Web API type for producing point completion 'Forchheimer mode' well flow model.
    /// </summary>
    public interface IWebApiForchheimerCompletionModel : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'CoefficientA'.
        /// </summary>
        /// <value>The web API property 'CoefficientA'.</value>
        IWebApiProperty CoefficientA { get; }

        /// <summary>
        /// Gets the web API property 'CoefficientF'.
        /// </summary>
        /// <value>The web API property 'CoefficientF'.</value>
        IWebApiProperty CoefficientF { get; }

        /// <summary>
        /// Gets the web API property 'FluidLink'.
        /// </summary>
        /// <value>The web API property 'FluidLink'.</value>
        IWebApiProperty FluidLink { get; }
    }

    /// <summary>
    /// Web API type for gas lift operation.
    /// </summary>
    public interface IWebApiGLDesignOperation : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'OutletPressure'.
        /// </summary>
        /// <value>The web API property 'OutletPressure'.</value>
        IWebApiProperty OutletPressure { get; }

        /// <summary>
        /// Gets the web API property 'MaxInjectonTVD'.
        /// </summary>
        /// <value>The web API property 'MaxInjectonTVD'.</value>
        IWebApiProperty MaxInjectonTVD { get; }

        /// <summary>
        /// Gets the web API property 'LiquidLevelTop'.
        /// </summary>
        /// <value>The web API property 'LiquidLevelTop'.</value>
        IWebApiProperty LiquidLevelTop { get; }

        /// <summary>
        /// Gets the web API property 'KickoffPressure'.
        /// </summary>
        /// <value>The web API property 'KickoffPressure'.</value>
        IWebApiProperty KickoffPressure { get; }

        /// <summary>
        /// Gets the web API property 'OperatingInjPressure'.
        /// </summary>
        /// <value>The web API property 'OperatingInjPressure'.</value>
        IWebApiProperty OperatingInjPressure { get; }

        /// <summary>
        /// Gets the web API property 'UnloadingProdPressure'.
        /// </summary>
        /// <value>The web API property 'UnloadingProdPressure'.</value>
        IWebApiProperty UnloadingProdPressure { get; }

        /// <summary>
        /// Gets the web API property 'OperatingProdPressure'.
        /// </summary>
        /// <value>The web API property 'OperatingProdPressure'.</value>
        IWebApiProperty OperatingProdPressure { get; }

        /// <summary>
        /// Gets the web API property 'TargetInjectionRate'.
        /// </summary>
        /// <value>The web API property 'TargetInjectionRate'.</value>
        IWebApiProperty TargetInjectionRate { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceGasTemperature'.
        /// </summary>
        /// <value>The web API property 'SurfaceGasTemperature'.</value>
        IWebApiProperty SurfaceGasTemperature { get; }

        /// <summary>
        /// Gets the web API property 'GasSpecificGravity'.
        /// </summary>
        /// <value>The web API property 'GasSpecificGravity'.</value>
        IWebApiProperty GasSpecificGravity { get; }

        /// <summary>
        /// Gets the web API property 'UnloadingGradient'.
        /// </summary>
        /// <value>The web API property 'UnloadingGradient'.</value>
        IWebApiProperty UnloadingGradient { get; }

        /// <summary>
        /// Gets the web API property 'MinValveSpacing'.
        /// </summary>
        /// <value>The web API property 'MinValveSpacing'.</value>
        IWebApiProperty MinValveSpacing { get; }

        /// <summary>
        /// Gets the web API property 'MinValveInjectionDP'.
        /// </summary>
        /// <value>The web API property 'MinValveInjectionDP'.</value>
        IWebApiProperty MinValveInjectionDP { get; }

        /// <summary>
        /// Gets the web API property 'MinUnloadingLiqRate'.
        /// </summary>
        /// <value>The web API property 'MinUnloadingLiqRate'.</value>
        IWebApiProperty MinUnloadingLiqRate { get; }

        /// <summary>
        /// Gets the web API property 'BracketingSpacing'.
        /// </summary>
        /// <value>The web API property 'BracketingSpacing'.</value>
        IWebApiProperty BracketingSpacing { get; }

        /// <summary>
        /// Gets the web API property 'UseBracketingOption'.
        /// </summary>
        /// <value>The web API property 'UseBracketingOption'.</value>
        IWebApiProperty UseBracketingOption { get; }

        /// <summary>
        /// Gets the web API property 'LiquidProdRate'.
        /// </summary>
        /// <value>The web API property 'LiquidProdRate'.</value>
        IWebApiProperty LiquidProdRate { get; }

        /// <summary>
        /// Gets the web API property 'PressureDrop'.
        /// </summary>
        /// <value>The web API property 'PressureDrop'.</value>
        IWebApiProperty PressureDrop { get; }

        /// <summary>
        /// Gets the web API property 'LoadingDP'.
        /// </summary>
        /// <value>The web API property 'LoadingDP'.</value>
        IWebApiProperty LoadingDP { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceClosePD'.
        /// </summary>
        /// <value>The web API property 'SurfaceClosePD'.</value>
        IWebApiProperty SurfaceClosePD { get; }

        /// <summary>
        /// Gets the web API property 'MinSurfaceClosePD'.
        /// </summary>
        /// <value>The web API property 'MinSurfaceClosePD'.</value>
        IWebApiProperty MinSurfaceClosePD { get; }

        /// <summary>
        /// Gets the web API property 'LocatingDpValve'.
        /// </summary>
        /// <value>The web API property 'LocatingDpValve'.</value>
        IWebApiProperty LocatingDpValve { get; }

        /// <summary>
        /// Gets the web API property 'TransferFactorpProd'.
        /// </summary>
        /// <value>The web API property 'TransferFactorpProd'.</value>
        IWebApiProperty TransferFactorpProd { get; }

        /// <summary>
        /// Gets the web API property 'TransferFactorpProdpInj'.
        /// </summary>
        /// <value>The web API property 'TransferFactorpProdpInj'.</value>
        IWebApiProperty TransferFactorpProdpInj { get; }

        /// <summary>
        /// Gets the web API property 'SubtractPFromPtro'.
        /// </summary>
        /// <value>The web API property 'SubtractPFromPtro'.</value>
        IWebApiProperty SubtractPFromPtro { get; }

        /// <summary>
        /// Gets the web API property 'TestRackTemperature'.
        /// </summary>
        /// <value>The web API property 'TestRackTemperature'.</value>
        IWebApiProperty TestRackTemperature { get; }

        /// <summary>
        /// Gets the web API property 'OperatingValveDP'.
        /// </summary>
        /// <value>The web API property 'OperatingValveDP'.</value>
        IWebApiProperty OperatingValveDP { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceOffsetDP'.
        /// </summary>
        /// <value>The web API property 'SurfaceOffsetDP'.</value>
        IWebApiProperty SurfaceOffsetDP { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceOffset'.
        /// </summary>
        /// <value>The web API property 'SurfaceOffset'.</value>
        IWebApiProperty SurfaceOffset { get; }

        /// <summary>
        /// Gets the web API property 'DischargeCoefficient'.
        /// </summary>
        /// <value>The web API property 'DischargeCoefficient'.</value>
        IWebApiProperty DischargeCoefficient { get; }

        /// <summary>
        /// Gets the web API property 'TransferFactorType'.
        /// </summary>
        /// <value>The web API property 'TransferFactorType'.</value>
        IWebApiProperty TransferFactorType { get; }

        /// <summary>
        /// Gets the web API property 'TransferGradientType'.
        /// </summary>
        /// <value>The web API property 'TransferGradientType'.</value>
        IWebApiProperty TransferGradientType { get; }

        /// <summary>
        /// Gets the web API property 'DesignSpacingType'.
        /// </summary>
        /// <value>The web API property 'DesignSpacingType'.</value>
        IWebApiProperty DesignSpacingType { get; }

        /// <summary>
        /// Gets the web API property 'DesignMethodType'.
        /// </summary>
        /// <value>The web API property 'DesignMethodType'.</value>
        IWebApiProperty DesignMethodType { get; }

        /// <summary>
        /// Gets the web API property 'TopUnloadingTempType'.
        /// </summary>
        /// <value>The web API property 'TopUnloadingTempType'.</value>
        IWebApiProperty TopUnloadingTempType { get; }

        /// <summary>
        /// Gets the web API property 'OtherUnloadingTempType'.
        /// </summary>
        /// <value>The web API property 'OtherUnloadingTempType'.</value>
        IWebApiProperty OtherUnloadingTempType { get; }

        /// <summary>
        /// Gets the web API property 'PressureGradientType'.
        /// </summary>
        /// <value>The web API property 'PressureGradientType'.</value>
        IWebApiProperty PressureGradientType { get; }

        /// <summary>
        /// Gets the web API property 'ProdPressCurveType'.
        /// </summary>
        /// <value>The web API property 'ProdPressCurveType'.</value>
        IWebApiProperty ProdPressCurveType { get; }

        /// <summary>
        /// Gets the web API property 'SolutionPointType'.
        /// </summary>
        /// <value>The web API property 'SolutionPointType'.</value>
        IWebApiProperty SolutionPointType { get; }

        /// <summary>
        /// Gets the web API property 'TopValveLocationType'.
        /// </summary>
        /// <value>The web API property 'TopValveLocationType'.</value>
        IWebApiProperty TopValveLocationType { get; }

        /// <summary>
        /// Gets the web API property 'OperatingValvesType'.
        /// </summary>
        /// <value>The web API property 'OperatingValvesType'.</value>
        IWebApiProperty OperatingValvesType { get; }

        /// <summary>
        /// Gets the web API property 'NitrogenCorrectionType'.
        /// </summary>
        /// <value>The web API property 'NitrogenCorrectionType'.</value>
        IWebApiProperty NitrogenCorrectionType { get; }

        /// <summary>
        /// Gets the web API property 'TreatTransferGradientType'.
        /// </summary>
        /// <value>The web API property 'TreatTransferGradientType'.</value>
        IWebApiProperty TreatTransferGradientType { get; }

        /// <summary>
        /// Gets the web API property 'TransferGradientDPType'.
        /// </summary>
        /// <value>The web API property 'TransferGradientDPType'.</value>
        IWebApiProperty TransferGradientDPType { get; }

        /// <summary>
        /// Gets the web API property 'Manufacturer'.
        /// </summary>
        /// <value>The web API property 'Manufacturer'.</value>
        IWebApiProperty Manufacturer { get; }

        /// <summary>
        /// Gets the web API property 'Series'.
        /// </summary>
        /// <value>The web API property 'Series'.</value>
        IWebApiProperty Series { get; }

        /// <summary>
        /// Gets the web API property 'OperatingValveSeries'.
        /// </summary>
        /// <value>The web API property 'OperatingValveSeries'.</value>
        IWebApiProperty OperatingValveSeries { get; }

        /// <summary>
        /// Gets the web API property 'ValveType'.
        /// </summary>
        /// <value>The web API property 'ValveType'.</value>
        IWebApiProperty ValveType { get; }

        /// <summary>
        /// Gets the web API property 'ValveSize'.
        /// </summary>
        /// <value>The web API property 'ValveSize'.</value>
        IWebApiProperty ValveSize { get; }

        /// <summary>
        /// Gets the web API property 'PortSize'.
        /// </summary>
        /// <value>The web API property 'PortSize'.</value>
        IWebApiProperty PortSize { get; }

        /// <summary>
        /// Gets the web API property 'MinPortDiamaeter'.
        /// </summary>
        /// <value>The web API property 'MinPortDiamaeter'.</value>
        IWebApiProperty MinPortDiamaeter { get; }

        /// <summary>
        /// Gets the web API property 'WellAbsorbsFluid'.
        /// </summary>
        /// <value>The web API property 'WellAbsorbsFluid'.</value>
        IWebApiProperty WellAbsorbsFluid { get; }

        /// <summary>
        /// Gets the web API property 'OverrideOrificeCd'.
        /// </summary>
        /// <value>The web API property 'OverrideOrificeCd'.</value>
        IWebApiProperty OverrideOrificeCd { get; }

        /// <summary>
        /// Gets the web API property 'OrificeAtOpValveLoc'.
        /// </summary>
        /// <value>The web API property 'OrificeAtOpValveLoc'.</value>
        IWebApiProperty OrificeAtOpValveLoc { get; }

        /// <summary>
        /// Gets the web API property 'Company'.
        /// </summary>
        /// <value>The web API property 'Company'.</value>
        IWebApiProperty Company { get; }

        /// <summary>
        /// Gets the web API property 'Department'.
        /// </summary>
        /// <value>The web API property 'Department'.</value>
        IWebApiProperty Department { get; }

        /// <summary>
        /// Gets the web API property 'Field'.
        /// </summary>
        /// <value>The web API property 'Field'.</value>
        IWebApiProperty Field { get; }

        /// <summary>
        /// Gets the web API property 'WellName'.
        /// </summary>
        /// <value>The web API property 'WellName'.</value>
        IWebApiProperty WellName { get; }

        /// <summary>
        /// Gets the web API property 'DesignEngineer'.
        /// </summary>
        /// <value>The web API property 'DesignEngineer'.</value>
        IWebApiProperty DesignEngineer { get; }

        /// <summary>
        /// Gets the web API property 'Model'.
        /// </summary>
        /// <value>The web API property 'Model'.</value>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the web API property 'OperationID'.
        /// </summary>
        /// <value>The web API property 'OperationID'.</value>
        IWebApiProperty OperationID { get; }

        /// <summary>
        /// Gets the web API property 'Name'.
        /// </summary>
        /// <value>The web API property 'Name'.</value>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the web API property 'Description'.
        /// </summary>
        /// <value>The web API property 'Description'.</value>
        IWebApiProperty Description { get; }

        /// <summary>
        /// Gets the web API property 'Context'.
        /// </summary>
        /// <value>The web API property 'Context'.</value>
        IWebApiProperty Context { get; }

        /// <summary>
        /// Gets the web API property 'Study'.
        /// </summary>
        /// <value>The web API property 'Study'.</value>
        IWebApiProperty Study { get; }

        /// <summary>
        /// Gets the web API property 'Options'.
        /// </summary>
        /// <value>The web API property 'Options'.</value>
        IWebApiProperty Options { get; }

        /// <summary>
        /// Gets the web API property 'UsePhaseRatio'.
        /// </summary>
        /// <value>The web API property 'UsePhaseRatio'.</value>
        IWebApiProperty UsePhaseRatio { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateCondition'.
        /// </summary>
        /// <value>The web API property 'FlowRateCondition'.</value>
        IWebApiProperty FlowRateCondition { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionTemperature'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionTemperature'.</value>
        IWebApiProperty FlowRateConditionTemperature { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionPressure'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionPressure'.</value>
        IWebApiProperty FlowRateConditionPressure { get; }

        /// <summary>
        /// Gets the web API property 'Producer'.
        /// </summary>
        /// <value>The web API property 'Producer'.</value>
        IWebApiProperty Producer { get; }

        /// <summary>
        /// Gets the web API property 'BranchTerminator'.
        /// </summary>
        /// <value>The web API property 'BranchTerminator'.</value>
        IWebApiProperty BranchTerminator { get; }

        /// <summary>
        /// Gets the web API property 'CalculationVariableType'.
        /// </summary>
        /// <value>The web API property 'CalculationVariableType'.</value>
        IWebApiProperty CalculationVariableType { get; }

        /// <summary>
        /// Gets the web API property 'CalcVariable'.
        /// </summary>
        /// <value>The web API property 'CalcVariable'.</value>
        IWebApiProperty CalcVariable { get; }

        /// <summary>
        /// Gets the web API property 'InflowFluidSensitivity'.
        /// </summary>
        /// <value>The web API property 'InflowFluidSensitivity'.</value>
        IWebApiProperty InflowFluidSensitivity { get; }

        /// <summary>
        /// Gets the web API property 'InflowSystemSensitivity'.
        /// </summary>
        /// <value>The web API property 'InflowSystemSensitivity'.</value>
        IWebApiProperty InflowSystemSensitivity { get; }

        /// <summary>
        /// Gets the web API property 'GasliftSensitivity'.
        /// </summary>
        /// <value>The web API property 'GasliftSensitivity'.</value>
        IWebApiProperty GasliftSensitivity { get; }
    }

    /// <summary>
    /// Web API type for gas lift operation.
    /// </summary>
    public interface IWebApiGLDiagnosticsOperation : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'OutletPressure'.
        /// </summary>
        /// <value>The web API property 'OutletPressure'.</value>
        IWebApiProperty OutletPressure { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceGasTemperature'.
        /// </summary>
        /// <value>The web API property 'SurfaceGasTemperature'.</value>
        IWebApiProperty SurfaceGasTemperature { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceGasPressure'.
        /// </summary>
        /// <value>The web API property 'SurfaceGasPressure'.</value>
        IWebApiProperty SurfaceGasPressure { get; }

        /// <summary>
        /// Gets the web API property 'TargetInjectionRate'.
        /// </summary>
        /// <value>The web API property 'TargetInjectionRate'.</value>
        IWebApiProperty TargetInjectionRate { get; }

        /// <summary>
        /// Gets the web API property 'GasSpecificGravity'.
        /// </summary>
        /// <value>The web API property 'GasSpecificGravity'.</value>
        IWebApiProperty GasSpecificGravity { get; }

        /// <summary>
        /// Gets the web API property 'MinValveInjectionDP'.
        /// </summary>
        /// <value>The web API property 'MinValveInjectionDP'.</value>
        IWebApiProperty MinValveInjectionDP { get; }

        /// <summary>
        /// Gets the web API property 'DiagnosticsType'.
        /// </summary>
        /// <value>The web API property 'DiagnosticsType'.</value>
        IWebApiProperty DiagnosticsType { get; }

        /// <summary>
        /// Gets the web API property 'ThrottlingOption'.
        /// </summary>
        /// <value>The web API property 'ThrottlingOption'.</value>
        IWebApiProperty ThrottlingOption { get; }

        /// <summary>
        /// Gets the web API property 'PressureGradientType'.
        /// </summary>
        /// <value>The web API property 'PressureGradientType'.</value>
        IWebApiProperty PressureGradientType { get; }

        /// <summary>
        /// Gets the web API property 'Model'.
        /// </summary>
        /// <value>The web API property 'Model'.</value>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the web API property 'OperationID'.
        /// </summary>
        /// <value>The web API property 'OperationID'.</value>
        IWebApiProperty OperationID { get; }

        /// <summary>
        /// Gets the web API property 'Name'.
        /// </summary>
        /// <value>The web API property 'Name'.</value>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the web API property 'Description'.
        /// </summary>
        /// <value>The web API property 'Description'.</value>
        IWebApiProperty Description { get; }

        /// <summary>
        /// Gets the web API property 'Context'.
        /// </summary>
        /// <value>The web API property 'Context'.</value>
        IWebApiProperty Context { get; }

        /// <summary>
        /// Gets the web API property 'Study'.
        /// </summary>
        /// <value>The web API property 'Study'.</value>
        IWebApiProperty Study { get; }

        /// <summary>
        /// Gets the web API property 'Options'.
        /// </summary>
        /// <value>The web API property 'Options'.</value>
        IWebApiProperty Options { get; }

        /// <summary>
        /// Gets the web API property 'UsePhaseRatio'.
        /// </summary>
        /// <value>The web API property 'UsePhaseRatio'.</value>
        IWebApiProperty UsePhaseRatio { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateCondition'.
        /// </summary>
        /// <value>The web API property 'FlowRateCondition'.</value>
        IWebApiProperty FlowRateCondition { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionTemperature'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionTemperature'.</value>
        IWebApiProperty FlowRateConditionTemperature { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionPressure'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionPressure'.</value>
        IWebApiProperty FlowRateConditionPressure { get; }

        /// <summary>
        /// Gets the web API property 'Producer'.
        /// </summary>
        /// <value>The web API property 'Producer'.</value>
        IWebApiProperty Producer { get; }

        /// <summary>
        /// Gets the web API property 'BranchTerminator'.
        /// </summary>
        /// <value>The web API property 'BranchTerminator'.</value>
        IWebApiProperty BranchTerminator { get; }

        /// <summary>
        /// Gets the web API property 'CalculationVariableType'.
        /// </summary>
        /// <value>The web API property 'CalculationVariableType'.</value>
        IWebApiProperty CalculationVariableType { get; }

        /// <summary>
        /// Gets the web API property 'CalcVariable'.
        /// </summary>
        /// <value>The web API property 'CalcVariable'.</value>
        IWebApiProperty CalcVariable { get; }

        /// <summary>
        /// Gets the web API property 'InflowFluidSensitivity'.
        /// </summary>
        /// <value>The web API property 'InflowFluidSensitivity'.</value>
        IWebApiProperty InflowFluidSensitivity { get; }

        /// <summary>
        /// Gets the web API property 'InflowSystemSensitivity'.
        /// </summary>
        /// <value>The web API property 'InflowSystemSensitivity'.</value>
        IWebApiProperty InflowSystemSensitivity { get; }

        /// <summary>
        /// Gets the web API property 'GasliftSensitivity'.
        /// </summary>
        /// <value>The web API property 'GasliftSensitivity'.</value>
        IWebApiProperty GasliftSensitivity { get; }
    }

    /// <summary>
    /// Web API type for gas lift operation.
    /// </summary>
    public interface IWebApiGLDipOperation : IWebApiType
    {
        /// <summary>
        /// Gets the web API property 'OutletPressure'.
        /// </summary>
        /// <value>The web API property 'OutletPressure'.</value>
        IWebApiProperty OutletPressure { get; }

        /// <summary>
        /// Gets the web API property 'SolutionPointType'.
        /// </summary>
        /// <value>The web API property 'SolutionPointType'.</value>
        IWebApiProperty SolutionPointType { get; }

        /// <summary>
        /// Gets the web API property 'OperatingInjPressure'.
        /// </summary>
        /// <value>The web API property 'OperatingInjPressure'.</value>
        IWebApiProperty OperatingInjPressure { get; }

        /// <summary>
        /// Gets the web API property 'SurfaceGasTemperature'.
        /// </summary>
        /// <value>The web API property 'SurfaceGasTemperature'.</value>
        IWebApiProperty SurfaceGasTemperature { get; }

        /// <summary>
        /// Gets the web API property 'TargetInjectionRate'.
        /// </summary>
        /// <value>The web API property 'TargetInjectionRate'.</value>
        IWebApiProperty TargetInjectionRate { get; }

        /// <summary>
        /// Gets the web API property 'GasSpecificGravity'.
        /// </summary>
        /// <value>The web API property 'GasSpecificGravity'.</value>
        IWebApiProperty GasSpecificGravity { get; }

        /// <summary>
        /// Gets the web API property 'PressureGradientType'.
        /// </summary>
        /// <value>The web API property 'PressureGradientType'.</value>
        IWebApiProperty PressureGradientType { get; }

        /// <summary>
        /// Gets the web API property 'MaxInjectonTVD'.
        /// </summary>
        /// <value>The web API property 'MaxInjectonTVD'.</value>
        IWebApiProperty MaxInjectonTVD { get; }

        /// <summary>
        /// Gets the web API property 'UseBracketingOption'.
        /// </summary>
        /// <value>The web API property 'UseBracketingOption'.</value>
        IWebApiProperty UseBracketingOption { get; }

        /// <summary>
        /// Gets the web API property 'MinValveInjectionDP'.
        /// </summary>
        /// <value>The web API property 'MinValveInjectionDP'.</value>
        IWebApiProperty MinValveInjectionDP { get; }

        /// <summary>
        /// Gets the web API property 'LiquidProdRate'.
        /// </summary>
        /// <value>The web API property 'LiquidProdRate'.</value>
        IWebApiProperty LiquidProdRate { get; }

        /// <summary>
        /// Gets the web API property 'DesignSpacingType'.
        /// </summary>
        /// <value>The web API property 'DesignSpacingType'.</value>
        IWebApiProperty DesignSpacingType { get; }

        /// <summary>
        /// Gets the web API property 'NitrogenCorrectionType'.
        /// </summary>
        /// <value>The web API property 'NitrogenCorrectionType'.</value>
        IWebApiProperty NitrogenCorrectionType { get; }

        /// <summary>
        /// Gets the web API property 'Model'.
        /// </summary>
        /// <value>The web API property 'Model'.</value>
        IWebApiProperty Model { get; }

        /// <summary>
        /// Gets the web API property 'OperationID'.
        /// </summary>
        /// <value>The web API property 'OperationID'.</value>
        IWebApiProperty OperationID { get; }

        /// <summary>
        /// Gets the web API property 'Name'.
        /// </summary>
        /// <value>The web API property 'Name'.</value>
        IWebApiProperty Name { get; }

        /// <summary>
        /// Gets the web API property 'Description'.
        /// </summary>
        /// <value>The web API property 'Description'.</value>
        IWebApiProperty Description { get; }

        /// <summary>
        /// Gets the web API property 'Context'.
        /// </summary>
        /// <value>The web API property 'Context'.</value>
        IWebApiProperty Context { get; }

        /// <summary>
        /// Gets the web API property 'Study'.
        /// </summary>
        /// <value>The web API property 'Study'.</value>
        IWebApiProperty Study { get; }

        /// <summary>
        /// Gets the web API property 'Options'.
        /// </summary>
        /// <value>The web API property 'Options'.</value>
        IWebApiProperty Options { get; }

        /// <summary>
        /// Gets the web API property 'UsePhaseRatio'.
        /// </summary>
        /// <value>The web API property 'UsePhaseRatio'.</value>
        IWebApiProperty UsePhaseRatio { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateCondition'.
        /// </summary>
        /// <value>The web API property 'FlowRateCondition'.</value>
        IWebApiProperty FlowRateCondition { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionTemperature'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionTemperature'.</value>
        IWebApiProperty FlowRateConditionTemperature { get; }

        /// <summary>
        /// Gets the web API property 'FlowRateConditionPressure'.
        /// </summary>
        /// <value>The web API property 'FlowRateConditionPressure'.</value>
        IWebApiProperty FlowRateConditionPressure { get; }

        /// <summary>
        /// Gets the web API property 'Producer'.
        /// </summary>
        /// <value>The web API property 'Producer'.</value>
        IWebApiProperty Producer { get; }

        /// <summary>
        /// Gets the web API property 'BranchTerminator'.
        /// </summary>
        /// <value>The web API property 'BranchTerminator'.</value>
        IWebApiProperty BranchTerminator { get; }

        /// <summary>
        /// Gets the web API property 'CalculationVariableType'.
        /// </summary>
        /// <value>The web API property 'CalculationVariableType'.</value>
        IWebApiProperty CalculationVariableType { get; }

        /// <summary>
        /// Gets the web API property 'CalcVariable'.
        /// </summary>
        /// <value>The web API property 'CalcVariable'.</value>
        IWebApiProperty CalcVariable { get; }

        /// <summary>
        /// Gets the web API property 'InflowFluidSensitivity'.
        /// </summary>
        /// <value>The web API property 'InflowFluidSensitivity'.</value>
        IWebApiProperty InflowFluidSensitivity { get; }

        /// <summary>
        /// Gets the web API property 'InflowSystemSensitivity'.
        /// </summary>
        /// <value>The web API property 'InflowSystemSensitivity'.</value>
        IWebApiProperty InflowSystemSensitivity { get; }

        /// <summary>
        /// Gets the web API property 'GasliftSensitivity'.
        /// </summary>
        /// <value>The web API property 'GasliftSensitivity'.</value>
        IWebApiProperty GasliftSensitivity { get; }
    }
}
