/*
 * Asks the server to apply operation results, copying the query of a given operation URI onto the
 * resource URL, and returns an empty response whatever JSON the server sends back.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    using global::System;
    using Common.Diagnostics;
    using Common.Radix;
    using DataModels.Public;
    using JetBrains.Annotations;
    using Json;
    using Optimizer;
    using Server;
    using Server.Metadata;

    /// <summary>
    /// An implementation of the base class to be used for requests to apply operation results.
    /// </summary>
    internal class OperationApplyResultsResource : ResourceBase<IOperationApplyResultsResponse>
    {

        private Uri _operationUri;

        public OperationApplyResultsResource(INetworkFacade networkFacade, Uri operationUri)
            : base(networkFacade)
        {
            // Removes every occurrence of 'OperationApplyResults' and rebuilds the URI as
            // relative, so InjectQueryInResourceUrlHelper accepts it; for example
            // 'OperationApplyResults?op=7' becomes '?op=7'.
            if (operationUri.ToString().Contains("OperationApplyResults"))
            {
                operationUri = new Uri(operationUri.ToString().Replace("OperationApplyResults", ""), UriKind.Relative);
            }
            _operationUri = operationUri;

        }

        protected override Uri ResourcePersistentIdentifier => ServerProtocol.OperationApplyResultsId;

        protected override Uri OperationPersistentIdentifier => ServerProtocol.OperationApplyResultsPersistentId;

        protected override Uri InjectQueryInResourceUrl(Uri proposedResourceUrl, IStatus status)
        {
            // Only the query of _operationUri reaches the request URL; its path is ignored.
            Uri modifiedUri = InjectQueryInResourceUrlHelper(proposedResourceUrl, _operationUri, status);
            return modifiedUri;
        }
        protected override IStrictOption<IOperationApplyResultsResponse> ConstructResponse(IJsonMapFacade responseContent, IStatus status, IWebApiInternalMetadata metadata)
        {
            // Do nothing to responseContent. Return blank response
            return StrictOption.Some<OperationApplyResultsResponse>(new OperationApplyResultsResponse());
        }
    }
}
