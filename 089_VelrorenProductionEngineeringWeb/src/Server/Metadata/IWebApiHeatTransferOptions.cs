/*
 * Declares the five get-only IWebApiProperty descriptors of the HeatTransferOptions metadata type,
 * on top of IWebApiType.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: HeatTransferOptions
/// </summary>
public interface IWebApiHeatTransferOptions   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty BurialMethod {get;} 
        IWebApiProperty FilmMethod {get;} 
        IWebApiProperty UValueMultiplier {get;} 
        IWebApiProperty EnableHydrateSubcoolCalc {get;} 
        /// <summary>
        /// This IsActive is declared independently of the IsActive members in the equipment
        /// interfaces. The names match, but the declarations are unrelated.
        /// </summary>
        IWebApiProperty IsActive {get;} 


    }
}
