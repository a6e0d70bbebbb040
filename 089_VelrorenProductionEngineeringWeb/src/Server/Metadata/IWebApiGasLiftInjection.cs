/*
 * Lists the twenty-four get-only IWebApiProperty descriptors of the GasLiftInjection metadata
 * type, on top of IWebApiType. Each accessor returns a descriptor object rather than a numeric or
 * text value, so GasRate or PortSize never gives the injection's data directly.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GasLiftInjection
/// </summary>
public interface IWebApiGasLiftInjection   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty GasLiftType {get;} 
        IWebApiProperty GasRate {get;} 
        IWebApiProperty GLR {get;} 
        IWebApiProperty GLRIncrease {get;} 
        IWebApiProperty ValveDiameter {get;} 
        IWebApiProperty Manufacturer {get;} 
        IWebApiProperty Series {get;} 
        IWebApiProperty ValveType {get;} 
        IWebApiProperty ValveSize {get;} 
        IWebApiProperty PortSize {get;} 
        IWebApiProperty PortArea {get;} 
        IWebApiProperty BellowArea {get;} 
        IWebApiProperty DischargeCoefficient {get;} 
        IWebApiProperty DischargeToFullyOpen {get;} 
        IWebApiProperty Ptro {get;} 
        IWebApiProperty VpcGasLiftValve {get;} 
        IWebApiProperty ValveChoke {get;} 
        IWebApiProperty SpringPressure {get;} 
        IWebApiProperty TuningFactor {get;} 
        /// <summary>
        /// The last five members, Name through Network, also appear under the same names in
        /// IWebApiGenericEquipment, IWebApiGenericPump, IWebApiHeatExchanger, IWebApiInjector and
        /// IWebApiJunction. Each interface declares them separately rather than inheriting them.
        /// </summary>
        IWebApiProperty Name {get;} 
        IWebApiProperty IsActive {get;} 
        IWebApiProperty WellString {get;} 
        IWebApiProperty Location {get;} 
        IWebApiProperty Network {get;} 


    }
}
