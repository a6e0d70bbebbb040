/*
 * Declares the descriptors of the GLResponseOperation metadata type as thirty get-only members,
 * each typed IWebApiProperty. Code reaches each described property through a typed accessor rather
 * than by looking it up by name. Every implementer must supply all thirty, plus whatever
 * IWebApiType declares, because the interface extends it.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GLResponseOperation
/// </summary>
public interface IWebApiGLResponseOperation   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty OutletPressure {get;} 
        IWebApiProperty SolutionPointType {get;} 
        IWebApiProperty OperatingInjPressure {get;} 
        IWebApiProperty SurfaceGasTemperature {get;} 
        IWebApiProperty TargetInjectionRate {get;} 
        IWebApiProperty GasSpecificGravity {get;} 
        IWebApiProperty PressureGradientType {get;} 
        IWebApiProperty MaxInjectonTVD {get;} 
        IWebApiProperty UseBracketingOption {get;} 
        IWebApiProperty MinValveInjectionDP {get;} 
        IWebApiProperty LiquidProdRate {get;} 
        IWebApiProperty DesignSpacingType {get;} 
        IWebApiProperty Model {get;} 
        /// <summary>
        /// OperationID, Name and Description each return an IWebApiProperty descriptor, not a
        /// number or string, so reading them never yields the operation's own values.
        /// </summary>
        IWebApiProperty OperationID {get;} 
        IWebApiProperty Name {get;} 
        IWebApiProperty Description {get;} 
        IWebApiProperty Context {get;} 
        IWebApiProperty Study {get;} 
        IWebApiProperty Options {get;} 
        IWebApiProperty UsePhaseRatio {get;} 
        IWebApiProperty FlowRateCondition {get;} 
        IWebApiProperty FlowRateConditionTemperature {get;} 
        IWebApiProperty FlowRateConditionPressure {get;} 
        IWebApiProperty Producer {get;} 
        IWebApiProperty BranchTerminator {get;} 
        /// <summary>
        /// CalculationVariableType and CalcVariable are separate members, so an implementation
        /// returns one descriptor for each. Nothing in the interface ties the two together.
        /// </summary>
        IWebApiProperty CalculationVariableType {get;} 
        IWebApiProperty CalcVariable {get;} 
        IWebApiProperty InflowFluidSensitivity {get;} 
        IWebApiProperty InflowSystemSensitivity {get;} 
        IWebApiProperty GasliftSensitivity {get;} 


    }
}
