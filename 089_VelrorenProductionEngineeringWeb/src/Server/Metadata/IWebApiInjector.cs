/*
 * Declares the twenty-five get-only IWebApiProperty descriptors of the Injector metadata type, on
 * top of IWebApiType. The list ends with the Name, IsActive, WellString, Location and Network
 * group that the equipment interfaces share by name.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: Injector
/// </summary>
public interface IWebApiInjector   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty GasFlowRate {get;} 
        IWebApiProperty InjectedFluid {get;} 
        IWebApiProperty LiquidFlowRate {get;} 
        IWebApiProperty MassFlowRate {get;} 
        IWebApiProperty Temperature {get;} 
        IWebApiProperty FlowrateType {get;} 
        /// <summary>
        /// The three associated-fluid descriptors are separate members, and each must be supplied
        /// by any implementation.
        /// </summary>
        IWebApiProperty AssociatedBlackOilFluid {get;} 
        IWebApiProperty AssociatedCompositionalFluid {get;} 
        IWebApiProperty AssociatedMFLFluid {get;} 
        IWebApiProperty UseGasRatio {get;} 
        IWebApiProperty UseWaterRatio {get;} 
        /// <summary>
        /// GOR through WaterCut are seven separate descriptors, used as named. GLR also appears in
        /// IWebApiGasLiftInjection, where it is declared independently.
        /// </summary>
        IWebApiProperty GOR {get;} 
        IWebApiProperty OGR {get;} 
        IWebApiProperty GLR {get;} 
        IWebApiProperty LGR {get;} 
        IWebApiProperty GWR {get;} 
        IWebApiProperty WGR {get;} 
        IWebApiProperty WaterCut {get;} 
        IWebApiProperty UseFluidOverrides {get;} 
        IWebApiProperty OverridesInitialized {get;} 
        IWebApiProperty Name {get;} 
        IWebApiProperty IsActive {get;} 
        IWebApiProperty WellString {get;} 
        IWebApiProperty Location {get;} 
        IWebApiProperty Network {get;} 


    }
}
