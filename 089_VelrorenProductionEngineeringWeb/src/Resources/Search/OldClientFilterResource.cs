/*
 * Sends a filter request to the search resource and turns the reply's "members" list into items of
 * identifier and type strings. The body wraps the request's filter clauses in a serializable
 * object. SearchResponseHelper checks the reply and signals an error, returning null, when the
 * reply or its "members" field is missing. Otherwise it builds OldClientOldSearchResponse, which
 * reads each member in order.
 */
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Private;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Search
{
   internal class OldClientFilterResource : ResourceBase<IOldSearchResponse>
   {
      private readonly IOldFilterRequest oldFilter;

      public OldClientFilterResource(IOldFilterRequest oldFilter, INetworkFacade networkFacade)
         : base(networkFacade)
      {
         this.oldFilter = oldFilter;
      }

      protected override Uri ResourcePersistentIdentifier { get { return ServerProtocol.SearchResourcePersistentId; } }

      protected override Uri OperationPersistentIdentifier
      { get { return ServerProtocol.SearchResourceFilterOperationPersistentId; } }

      protected override HttpContent RequestContent
      {
         get
         {
            // The filter clauses are serialized as given under the Filter property, and a new
            // StringContent is created on each access.
            var jsonSerializableFilter = new JsonSerializableFilter {Filter = oldFilter.FilterClauses};
            string requestContent = JsonConvert.SerializeObject(jsonSerializableFilter);
            var request = new StringContent(requestContent);

            return request;
         }
      }

      protected override IStrictOption<IOldSearchResponse> ConstructResponse(IJsonMapFacade responseContent,
         IStatus status, IWebApiInternalMetadata metadata)
      {
         // The helper's result, which is null after a signaled error, is passed through Apply to
         // give the option type the base class expects.
         return SearchResponseHelper.ConstructSearchResponse(responseContent, status).Apply();
      }
   }

   internal class OldClientOldSearchResponse : IOldSearchResponse
   {
      private readonly List<OldWebApiModelItem> objects;

      public OldClientOldSearchResponse(IJsonMapFacade members)
      {
         objects = new List<OldWebApiModelItem>();

         // Each member keeps its reply order and contributes its "@id" and "@type" as strings; an
         // empty members list gives an empty Objects.
         foreach (IJsonMapFacade member in members.Enumerate())
         {
            objects.Add(new OldWebApiModelItem
            {
               Id = member.Get<string>("@id"),
               WebApiType = member.Get<string>("@type")
            });
         }
      }

      public IEnumerable<IOldWebApiModelItem> Objects
      {
         get { return objects; }
      }
   }

   internal static class SearchResponseHelper
   {
      public static IOldSearchResponse ConstructSearchResponse(IJsonMapFacade responseContent, IStatus status)
      {
         if (responseContent == null)
         {
            status.SignalError("The facaded response is null. Further processing impossible");
            return null;
         }

         // Both a null reply and a reply without "members" signal an error and return null, so
         // callers get no partial response.
         IJsonMapFacade searchResponse = responseContent.Get("members");
         if (searchResponse == null)
         {
            status.SignalError("The server response does not contain a members field");
            return null;
         }

         return new OldClientOldSearchResponse(searchResponse);
      }
   }
}
