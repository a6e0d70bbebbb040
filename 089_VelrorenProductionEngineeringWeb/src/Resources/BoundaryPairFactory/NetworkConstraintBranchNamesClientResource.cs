/*
 * Fetches the network constraint branch names operation and maps its reply into a
 * NetworkConstraintBranchNamesClientResponse. InjectQueryInResourceUrl passes the operation URI
 * given at construction to InjectQueryInResourceUrlHelper. ConstructResponse turns each element of
 * the BranchNames array into a NetworkConstraintBranchNamesClient and wraps the collected list. A
 * reply without BranchNames still produces a response, holding an empty list.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory
{
#pragma warning disable CA1501
    /// <summary>
    /// Contains the implementation of the network constraint branch names operation
    /// </summary>
    internal class NetworkConstraintBranchNamesClientResource : ResourceBase<INetworkConstraintBranchNamesResponse>
    {
        /// <summary>
        /// Operation URI supplied by the caller; the fetch URL is built from it.
        /// </summary>
        readonly Uri _operationUri;

        public NetworkConstraintBranchNamesClientResource(INetworkFacade networkFacade, Uri operationUri) : base(networkFacade)
        {
            this._operationUri = operationUri;
        }

        /// <summary>
        /// These identifiers name the server resource and operation this class targets.
        /// </summary>
        protected override Uri ResourcePersistentIdentifier => ServerProtocol.NetworkBranchNamesId;
        protected override Uri OperationPersistentIdentifier => ServerProtocol.NetworkBranchNamesOperationPersistentId;

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            Uri fetchUrl = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
            return fetchUrl;
        }

        protected override IStrictOption<INetworkConstraintBranchNamesResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            var branchNames = new List<NetworkConstraintBranchNamesClient>();

            if (responseContent.TokenExists("BranchNames"))
            {
                var branchNamesToken = responseContent.Get("BranchNames");
                if (branchNamesToken != null)
                {
                    var branchNamesenumbrt = branchNamesToken.Enumerate();
                    // Each array element becomes one entry, in array order. Fields missing from an
                    // element stay null on that entry.
                    foreach (var brtJson in branchNamesenumbrt)
                    {
                        var branchName = new NetworkConstraintBranchNamesClient(brtJson);
                        branchNames.Add(branchName);
                    }
               }
            }
            // The list is wrapped in Some even when empty, so callers see zero names rather than
            // None.
            var response = new NetworkConstraintBranchNamesClientResponse(branchNames);
            return StrictOption.Some(response);
        }
       
    }

    /// <summary>
    /// Wraps the given branch-name sequence in Some on construction.
    /// </summary>
    public class NetworkConstraintBranchNamesClientResponse : INetworkConstraintBranchNamesResponse
    {
        public NetworkConstraintBranchNamesClientResponse(IEnumerable<INetworkConstraintBranchName> branchNames)
        {
            BranchNames = StrictOption.Some(branchNames);
        }

        public IStrictOption<IEnumerable<INetworkConstraintBranchName>> BranchNames { get; set; }
    }
}
