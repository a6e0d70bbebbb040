/*
 * Builds the JSON body of a node creation request and turns the server reply into a node object.
 * Initialization starts the payload with an "@type" entry taken from the node type. Each given
 * node is then reloaded, and its named, non-empty property values are copied into that single
 * payload, with link values as nested id and type maps. RequestContent serializes the payload on
 * each access. ConstructResponse wraps the reply in a WebApiNode and gives an empty option if that
 * fails.
 */
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
   internal class NodeCreateResource : ResourceBase<INodeCreateResponse>
   {
      private IPipesimWebService _service;
      protected Dictionary<string, object> _payload;

      public NodeCreateResource(IPipesimWebService service, Uri nodeIdentity, INetworkFacade networkFacade)
         : base(networkFacade)
      {
         Initialize(service, nodeIdentity);
      }

      public NodeCreateResource(IPipesimWebService service, IWebApiNode node, INetworkFacade networkFacade)
         : base(networkFacade)
      {
         Initialize(service, node.Type.Id);
         CreateNodeResource(node);
      }

      public NodeCreateResource(IPipesimWebService service, IEnumerable<IWebApiNode> nodes, INetworkFacade networkFacade)
         : base(networkFacade)
      {
         // Reuses the sequence when it already is a list, otherwise copies it once so it is
         // enumerated only once; null stays null.
         IList<IWebApiNode> nodeList = (nodes as IList<IWebApiNode>) ?? nodes?.ToList();
         // For a null or empty sequence Initialize is not called, so _service and _payload stay
         // null.
         if (nodes != null && nodeList.Any())
         {
            // The payload's "@type" comes from the first node only. All nodes write into the same
            // dictionary, so a later node's field replaces an earlier node's field of the same
            // name.
            Initialize(service, nodeList.First().Type.Id);

            foreach (var node in nodeList)
            {
               CreateNodeResource(node);
            }
         }
      }

      private void Initialize(IPipesimWebService service, Uri nodeIdentity)
      {
         _service = service;
         _payload = new Dictionary<string, object> { { "@type", nodeIdentity.ToString() } };
      }

      private void CreateNodeResource(IWebApiNode node)
      {
         // Reloads before reading so the copied values are the node's current ones.
         node.Reload(Status.Any());
         foreach (IWebApiPropertyValue propertyValue in node.PropertyValues)
         {
            // Properties without a field name have no payload key and are skipped.
            if (propertyValue.Property.FieldName.IsNone)
               continue;

            object propertyValueObject = GetPropertyValue(propertyValue);
            // A null result means the value option was empty; such fields are left out of the
            // payload rather than sent as null.
            if (propertyValueObject != null)
            {
               string propertyValueName = propertyValue.Property.FieldName.Value;
               // The type entry set by Initialize is never overwritten by a property of that name.
               if (propertyValueName != "@type")
               {
                  _payload[propertyValueName] = propertyValueObject;
               }
            }
         }
      }

      protected override Uri ResourcePersistentIdentifier
      {
         get { return ServerProtocol.NodeResourceId; }
      }

      protected override Uri OperationPersistentIdentifier
      {
         get { return ServerProtocol.NodeResourcePostOperationId; }
      }

      protected override IStrictOption<INodeCreateResponse> ConstructResponse(
         IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
      {

         IWebApiNode webApiNode;
         try
         {
            // Any exception while building the node from the reply becomes an empty option instead
            // of propagating.
            webApiNode = new WebApiNode(_service, responseContent, status);
         }
         catch (Exception)
         {
            return StrictOption.None<INodeCreateResponse>();
         }
         return new NodeCreateResponse(webApiNode).Some();
      }

      protected override HttpContent RequestContent
      {
         get
         {
            // Serialized on each access, so properties added after construction are included; a
            // fresh StringContent is made each time.
            string requestContent = JsonConvert.SerializeObject(_payload);
            var request = new StringContent(requestContent);
            request.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            return request;
         }
      }

      protected object GetPropertyValue(IWebApiPropertyValue prop)
      {
         object propertyValueObject = null;
         DiscriminatedValue value = prop.ValueAccessor.Get();

         switch (value.Tag)
         {
            case DiscriminatedValueTag.Double:
               if (value.DoubleValue.IsSome)
               {
                  propertyValueObject = value.DoubleValue.Value;
               }
               break;
            case DiscriminatedValueTag.String:
               if (value.StringValue.IsSome)
               {
                  propertyValueObject = value.StringValue.Value;
               }
               break;
            case DiscriminatedValueTag.Integer:
               if (value.IntegerValue.IsSome)
               {
                  propertyValueObject = value.IntegerValue.Value;
               }
               break;
            case DiscriminatedValueTag.Boolean:
               if (value.BooleanValue.IsSome)
               {
                  propertyValueObject = value.BooleanValue.Value;
               }
               break;
            case DiscriminatedValueTag.Link:
               if (value.LinkValue.IsSome)
               {
                  IWebApiLink link = value.LinkValue.Value;
                  propertyValueObject = new Dictionary<string, object>
                                        {
                                           { "@id", link.Id.ToString() },
                                           { "@type", link.Type.Id.ToString() }
                                        };
               }
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }

         return propertyValueObject;
      }
   }
}
