/*
 * Declares the three IWebApiProperty descriptors of the GenericBoosterParameterBag metadata type:
 * Efficiency, BoosterEfficiency and Booster. Each is get-only, and every implementer must supply
 * them alongside the IWebApiType members.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GenericBoosterParameterBag
/// </summary>
public interface IWebApiGenericBoosterParameterBag   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty Efficiency {get;} 
        IWebApiProperty BoosterEfficiency {get;} 
        IWebApiProperty Booster {get;} 


    }
}
