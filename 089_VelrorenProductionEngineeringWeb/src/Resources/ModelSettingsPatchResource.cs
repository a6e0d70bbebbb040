/*
 * Sends a JSON Patch request that changes model settings. RequestContent turns the ClientPatch's
 * operation data into "replace" operations, one for each entry carrying the matching operation
 * GUID. Each operation's path is "/" plus the entry's property name, and its value is a double or
 * a boolean. ConstructResponse does not read the reply body and returns an empty
 * ModelSettingsPatchResponse whenever it runs.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Status = Velroren.Production.Common.Diagnostics.Status;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    internal class ModelSettingsPatchResource : ResourceBase<IModelSettingsPatchResponse>
    {
        /// <summary>
        /// The source of the operations; it is read again each time RequestContent is fetched.
        /// </summary>
        private readonly ClientPatch _patch;

        public ModelSettingsPatchResource(ClientPatch patch, INetworkFacade networkFacade)
            : base(networkFacade)
        {
            _patch = patch;
        }

        protected override Uri ResourcePersistentIdentifier
        {
            get { return ServerProtocol.ModelSettingsPersistentIdentifierId; }
        }

        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.ModelSettingsPatchOperationId; }
        }

        protected override IStrictOption<IModelSettingsPatchResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status,
          IWebApiInternalMetadata metadata)
        {
            return StrictOption.Some(new ModelSettingsPatchResponse());
        }

        protected override HttpContent RequestContent
        {
            get
            {
                var patches = new List<Dictionary<string, object>>();
                foreach (var operationData in _patch.GetOperationData())
                {
                    // Entries carrying any other GUID are skipped without an error, so they never
                    // reach the server.
                    if (operationData.OperationGuid == "{7A84AAC0-C749-4F75-B622-0A63AC57EC10}")
                    {
                        object value;
                        // Example: an entry with ActualProperty "X" and a Double value of 2.5
                        // becomes {"op":"replace","path":"/X","value":2.5}.
                        switch (operationData.Value.Tag)
                        {
                            case DiscriminatedValueTag.Double:
                                if (operationData.Value.DoubleValue.IsNone)
                                {
                                    // An empty option throws out of the RequestContent getter, so
                                    // no request body is built at all.
                                    throw new ArgumentException("Must specify an actual value.");
                                }

                                value = operationData.Value.DoubleValue.Value;
                                break;
                            case DiscriminatedValueTag.Boolean:
                                if (operationData.Value.BooleanValue.IsNone)
                                {
                                    throw new ArgumentException("Must specify an actual value.");
                                }

                                value = operationData.Value.BooleanValue.Value;
                                break;

                            default:
                                // Value kinds other than Double and Boolean also abort building
                                // the whole body.
                                throw new ArgumentOutOfRangeException();
                        }
                        patches.Add(new Dictionary<string, object>
                        {
                            {"op", "replace"}, {"path", "/" + operationData.ActualProperty}, {"value", value}
                        });
                    }
                }

                // The entries are serialized as a JSON array; if no entry matches, the body is
                // "[]".
                var json = JsonConvert.SerializeObject(patches);
                var content = new StringContent(json);
                // Replaces StringContent's default text/plain type with the JSON Patch media type.
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json-patch+json");
                return content;
            }
        }
    }
}
