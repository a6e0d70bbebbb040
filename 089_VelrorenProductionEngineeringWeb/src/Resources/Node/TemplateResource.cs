/*
 * Posts a template made from a set of existing nodes to the server. The constructor reloads each
 * node and turns it into an object keyed by @type, @id and the field names of its properties that
 * have values. RequestContent wraps that list together with the ReplaceCollections flag. The
 * server reply is ignored, and success returns Unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal class TemplateResource : ResourceBase<UnitType>
    {
        private IPipesimWebService _service;
        private bool _replaceCollections;
        /// <summary>
        /// Filled once in the constructor, and every later read of RequestContent serializes this
        /// same list. Node changes made after construction are not picked up unless a subclass
        /// edits the list.
        /// </summary>
        protected List<Dictionary<string, object>> _payload = new List<Dictionary<string, object>>();
        public TemplateResource(IPipesimWebService service, IEnumerable<IWebApiNode> nodes, INetworkFacade networkFacade,bool replaceCollection) : base(networkFacade)
        {
            _service = service;
            _replaceCollections = replaceCollection;
            // A null nodes argument or an empty sequence leaves the payload empty; a sequence that
            // is not a list is enumerated once into a list.
            IList<IWebApiNode> nodeList = nodes as IList<IWebApiNode> ?? nodes?.ToList();
            if (nodes != null && nodeList.Any())
            {
                foreach (IWebApiNode node in nodeList)
                {
                    _payload.Add(CreateNodeResource(node));
                }
            }

        }

        //For a given node create its resource
        private Dictionary<string, object> CreateNodeResource(IWebApiNode node)
        {
            Dictionary<string, object> resource = new Dictionary<string, object>();
            // Each node is reloaded before its values are read, so the payload reflects the node
            // as it stands after that reload.
            node.Reload(Status.Any());
            resource.Add("@type", node.Type.Id.ToString());
            resource.Add("@id", node.Id.ToString());
            foreach (var prop in node.PropertyValues)
            {
                // Properties without a field name, without a value, or named @type are left out,
                // so the node's own type is kept. A property named @id would overwrite the id
                // written above, and a repeated field name keeps its last value.
                if (prop.Property.FieldName.IsNone)
                    continue;

                object propVal = GetPropertyValue(prop);
                string propName = prop.Property.FieldName.Value;
                if (propVal == null || propName == "@type")
                    continue;

                resource[propName] = propVal;
            }
            return resource;
        }
        protected override Uri ResourcePersistentIdentifier => ServerProtocol.TemplateResourceId;

        protected override Uri OperationPersistentIdentifier => ServerProtocol.TemplateResourcePostOperationId;


        protected override IStrictOption<UnitType> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            return StrictOption.Some(UnitType.Unit);
        }

        protected override HttpContent RequestContent => new Func<HttpContent>(() =>
        {
            Dictionary<string, object> hydraPayload = new Dictionary<string, object>
            {
                {"Template", _payload},
                {"ReplaceCollections", _replaceCollections }
            };
            var serialized = JsonConvert.SerializeObject(hydraPayload);
            var hydraClientData = new StringContent(serialized);
            hydraClientData.Headers.ContentType = new MediaTypeHeaderValue("application/json-patch+json");
            return hydraClientData;
        })();

        protected object GetPropertyValue(IWebApiPropertyValue prop)
        {
            object value = null;
            var dv = prop.ValueAccessor.Get();
            switch (dv.Tag)
            {
                case DiscriminatedValueTag.Double:
                    if (dv.DoubleValue.IsSome)
                    {
                        value = dv.DoubleValue.Value;
                    }

                    break;
                case DiscriminatedValueTag.String:
                    if (dv.StringValue.IsSome)
                    {
                        value = dv.StringValue.Value;
                    }

                    break;
                case DiscriminatedValueTag.Integer:
                    if (dv.IntegerValue.IsSome)
                    {
                        value = dv.IntegerValue.Value;
                    }

                    break;
                case DiscriminatedValueTag.Boolean:
                    if (dv.BooleanValue.IsSome)
                    {
                        value = dv.BooleanValue.Value;
                    }

                    break;
                case DiscriminatedValueTag.Link:
                    if (dv.LinkValue.IsSome)
                    {
                        IWebApiLink link = dv.LinkValue.Value;
                        value = new Dictionary<string, object> { { "@id", link.Id.ToString() }, { "@type", link.Type.Id.ToString() } };
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return value;
        }
    }
}
