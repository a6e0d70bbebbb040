/*
 * Declares the two get-only IWebApiProperty descriptors of the GroupItemId metadata type.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GroupItemId
/// </summary>
public interface IWebApiGroupItemId   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        /// <summary>
        /// GroupEntity is typed as IWebApiProperty, not IWebApiGroupEntity, so its link to that
        /// interface is by name only.
        /// </summary>
        IWebApiProperty GroupEntity {get;} 
        IWebApiProperty Value {get;} 


    }
}
