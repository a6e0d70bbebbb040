/*
 * Declares the seven get-only IWebApiProperty descriptors of the Junction metadata type, on top of
 * IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: Junction
/// </summary>
public interface IWebApiJunction   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// TreatAsSource and SimpleSource are separate descriptors. The remaining five repeat by
        /// name the Name, IsActive, WellString, Location and Network group found in the equipment
        /// interfaces, but they are declared here independently.
        /// </summary>
        IWebApiProperty TreatAsSource {get;} 
        IWebApiProperty SimpleSource {get;} 
        IWebApiProperty Name {get;} 
        IWebApiProperty IsActive {get;} 
        IWebApiProperty WellString {get;} 
        IWebApiProperty Location {get;} 
        IWebApiProperty Network {get;} 


    }
}
