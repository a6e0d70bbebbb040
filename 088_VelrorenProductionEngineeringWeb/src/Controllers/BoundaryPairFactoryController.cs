/*
 * Serves a licensed POST that returns the boundary pairs of one network operation. The request
 * names the operation, the model facade looks up that operation's boundaries, and the result is
 * wrapped in a BoundaryPairFactoryResource and encoded through the shared controller extensions.
 * The encoding uses the metadata provider, resource encoder and context controller from the
 * constructor. Each step's result is checked with ThrowIfFailed before the next step uses it.
 */
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class BoundaryPairFactoryController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IDomainObjectMetadataProvider _domainObjectMetadataProvider;
        private readonly IContextController _contextController;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IModelApiFacade _modelApiFacade;

        public BoundaryPairFactoryController(IControllerExtensions controllerExtensions,
            IDomainObjectMetadataProvider domainObjectMetadataProvider,
            IContextController contextController,
            IBasicResourceEncoder encoder,
            IModelApiFacade modelApiFacade)
        {
            _controllerExtensions = controllerExtensions;
            _domainObjectMetadataProvider = domainObjectMetadataProvider;
            _contextController = contextController;
            _encoder = encoder;
            _modelApiFacade = modelApiFacade;
        }

        /// <summary>
        /// Controller method to provide the boundary pairs of the specified network operation.
        /// </summary>
        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            // PostImpl takes only the status that Try supplies, and records its messages and
            // errors there.
            return _controllerExtensions.Try<HttpResponseMessage>(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            // The operation's id and type are read from the request itself, and ThrowIfFailed is
            // called on them before the lookup uses the pair.
            var idTypePair = Utility.ExtractOperationFromHttpRequest(status, Request);
            idTypePair.ThrowIfFailed();

            // Boundaries are looked up for exactly that id-type pair, with the metadata provider
            // and the same status passed through.
            var boundaries = _modelApiFacade.GetNetworkOperationBoundaries(idTypePair.Value, _domainObjectMetadataProvider, status);
            boundaries.ThrowIfFailed();

            var response = FallibleOption.Some(new BoundaryPairFactoryResource(boundaries.Value));
            response.ThrowIfFailed();
            // Encoding reuses the injected metadata provider, encoder and context controller, so
            // the response is built with the same setup as the lookup.
            var encodedResponse = _controllerExtensions.EncodeMessage(this, response, status, _domainObjectMetadataProvider, _encoder, _contextController);
            return encodedResponse;
        }
    }
}
