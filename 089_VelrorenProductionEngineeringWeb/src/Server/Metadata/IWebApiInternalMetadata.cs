/*
 * Extends IWebApiMetadata with one method and two read-only properties. GetGlobalMetadata and
 * RootMetadata both yield IRdfTriples, and BaseUri is a System.Uri.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata 
{
/// <summary>
/// Type: InternalMetadata
/// </summary>
public interface IWebApiInternalMetadata   : Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem.IWebApiMetadata  {
        IRdfTriples GetGlobalMetadata();

        IRdfTriples RootMetadata {get;} 
        /// <summary>
        /// A System.Uri can hold a relative or an absolute URI, and this contract doesn't say
        /// which.
        /// </summary>
        Uri BaseUri {get;} 


    }
}
