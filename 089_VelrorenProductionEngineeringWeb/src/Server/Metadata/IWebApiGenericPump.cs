/*
 * Declares the thirteen get-only IWebApiProperty descriptors of the GenericPump metadata type, on
 * top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GenericPump
/// </summary>
public interface IWebApiGenericPump   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty GenericPumpRoute {get;} 
        /// <summary>
        /// Name, IsActive, WellString, Location and Network repeat by name the group found in the
        /// other equipment interfaces, but they are declared here on their own.
        /// </summary>
        IWebApiProperty Name {get;} 
        IWebApiProperty IsActive {get;} 
        IWebApiProperty WellString {get;} 
        IWebApiProperty Location {get;} 
        IWebApiProperty Network {get;} 
        IWebApiProperty Efficiency {get;} 
        IWebApiProperty Power {get;} 
        IWebApiProperty Pressure {get;} 
        IWebApiProperty PressureDifferential {get;} 
        IWebApiProperty PressureRatio {get;} 
        /// <summary>
        /// CatalogData is typed only as IWebApiProperty, so nothing here links it to
        /// IWebApiGenericPumpCatalogData. UseCurves is a separate descriptor beside it.
        /// </summary>
        IWebApiProperty UseCurves {get;} 
        IWebApiProperty CatalogData {get;} 


    }
}
