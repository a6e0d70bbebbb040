/*
 * Sends a JSON Patch request that replaces property values on one node. The ClientPatch supplies
 * both the node identity, which goes to NodeResourceBase, and the entries that become the request
 * body each time RequestContent is read. Only entries with one specific operation id are sent,
 * each as a replace operation on its property path. The server reply is not read, and
 * ConstructResponse always returns an empty NodePatchResponse.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Node
{
    internal class NodePatchResource : NodeResourceBase<INodePatchResponse>
    {
        private readonly ClientPatch patch;

        /// <summary>
        /// patch must not be null, because patch.Node is read for the base constructor before the
        /// field is set; that node identity must also be relative to pass the base precondition.
        /// </summary>
        public NodePatchResource(ClientPatch patch, INetworkFacade networkFacade)
            : base(patch.Node, networkFacade)
        {
            this.patch = patch;
        }

        protected override Uri OperationPersistentIdentifier
        {
            get { return ServerProtocol.NodeResourcePatchOperationId; }
        }

        protected override IStrictOption<INodePatchResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // The response body, status and metadata are ignored; success carries no data.
            return StrictOption.Some(new NodePatchResponse() as INodePatchResponse);
        }

        protected override HttpContent RequestContent
        {
            get
            {
                // A new list is built on every read of RequestContent, so each read serializes the
                // patch entries as they are at that moment.
                var operations = new List<Dictionary<string, object>>();
                foreach (IPatchEntryData patchEntry in patch.GetOperationData())
                {
                    // This is an ordinal comparison with this exact text. Entries with any other
                    // operation id, or with the same GUID in other casing or without braces, are
                    // skipped without error.
                    if (patchEntry.OperationGuid == "{7A84AAC0-C749-4F75-B622-0A63AC57EC10}")
                    {
                        object value;
                        // Each supported tag must carry a value, otherwise ArgumentException is
                        // thrown and no content is produced. Any other tag, such as DateTime,
                        // throws ArgumentOutOfRangeException.
                        switch (patchEntry.Value.Tag)
                        {
                            case DiscriminatedValueTag.Double:
                                if (patchEntry.Value.DoubleValue.IsNone)
                                {
                                    throw new ArgumentException("Must specify an actual value.");
                                }

                                value = patchEntry.Value.DoubleValue.Value;
                                break;
                            case DiscriminatedValueTag.String:
                                if (patchEntry.Value.StringValue.IsNone)
                                {
                                    throw new ArgumentException("Must specify an actual value.");
                                }

                                value = patchEntry.Value.StringValue.Value;
                                break;
                            case DiscriminatedValueTag.Integer:
                                if (patchEntry.Value.IntegerValue.IsNone)
                                {
                                    throw new ArgumentException("Must specify an actual value.");
                                }

                                value = patchEntry.Value.IntegerValue.Value;
                                break;
                          
                            case DiscriminatedValueTag.Boolean:
                                if (patchEntry.Value.BooleanValue.IsNone)
                                {
                                    throw new ArgumentException("Must specify an actual value.");
                                }

                                value = patchEntry.Value.BooleanValue.Value;
                                break;
                            case DiscriminatedValueTag.Link:
                                value = GetLinkStringContent(patchEntry);
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        // Take an entry on property Length holding Double 12.5, with the patch
                        // flag false. It gives
                        // {"op":"replace","path":"/Length","value":12.5,"ignorePossibleValuesCheck":false}.
                        // The flag comes from the patch as a whole, not from the entry.
                        operations.Add(new Dictionary<string, object>
                        {
                            { "op", "replace" },
                            { "path", "/" + patchEntry.ActualProperty },
                            { "value", value },
                            { "ignorePossibleValuesCheck", patch.IgnorePossibleValuesCheck }
                        });
                    }
                }
                // With no matching entries the body is the empty array [].
                var serialized = JsonConvert.SerializeObject(operations);
                var hydraClientData = new StringContent(serialized);
                hydraClientData.Headers.ContentType = new MediaTypeHeaderValue("application/json-patch+json");
                return hydraClientData;
            }
        }

        private static Dictionary<string, string> GetLinkStringContent(IPatchEntryData patchEntry)
        {
            if (patchEntry.Value.LinkValue.IsNone)
            {
                throw new ArgumentException("Must specify an actual value.");
            }

            Dictionary<string, string> operation = new Dictionary<string, string>();
            operation["@id"] = patchEntry.Value.LinkValue.Value.Id.ToString();
            return operation;
        }
    }
}
