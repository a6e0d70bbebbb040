/*
 * Declares the three get-only IWebApiProperty descriptors of the GroupEntity metadata type:
 * Operation, Name and ConstraintType. Any implementer must also meet the IWebApiType contract it
 * extends.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: GroupEntity
/// </summary>
public interface IWebApiGroupEntity   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiType  {
        IWebApiProperty Operation {get;} 
        IWebApiProperty Name {get;} 
        IWebApiProperty ConstraintType {get;} 


    }
}
