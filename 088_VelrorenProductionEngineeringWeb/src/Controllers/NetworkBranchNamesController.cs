/*
 * Handles a POST that returns the rate constraint names for an operation described in the request.
 * PostImpl extracts the operation data from the request and resolves it into an operation object
 * through the metadata provider. It then asks the names getter for the names and wraps them in a
 * NetworkBranchNamesResource for encoding. Each step returns a fallible result checked with
 * ThrowIfFailed, so the first failure ends the request before later steps run.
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
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class NetworkBranchNamesController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IDomainObjectMetadataProvider _domainObjectMetadataProvider;
        private readonly IContextController _contextController;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IRateConstraintNamesGetter _rateConstraintNamesGetterGetter;

        public NetworkBranchNamesController(IControllerExtensions controllerExtensions, IDomainObjectMetadataProvider domainObjectMetadataProvider, IContextController contextController, IBasicResourceEncoder encoder, IRateConstraintNamesGetter rateConstraintNamesGetterGetter)
        {
            _controllerExtensions = controllerExtensions;
            _domainObjectMetadataProvider = domainObjectMetadataProvider;
            _contextController = contextController;
            _encoder = encoder;
            _rateConstraintNamesGetterGetter = rateConstraintNamesGetterGetter;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            var extractedInfo = Utility.ExtractOperationFromHttpRequest(status, Request);
            extractedInfo.ThrowIfFailed();

            // Turns the extracted request data into a domain operation with the help of the
            // metadata provider; failure stops here.
            var operation = OperationHandleHelper.GetOperation(extractedInfo.Value, _domainObjectMetadataProvider, status);
            operation.ThrowIfFailed();
            var operationCasted = operation.Value as Operation;

            // The names getter receives the resolved operation, the status and the metadata
            // provider; its failure stops the request before any resource is built.
            var resultNames = _rateConstraintNamesGetterGetter.GetRateConstraintNames(operationCasted, status, _domainObjectMetadataProvider);
            resultNames.ThrowIfFailed();

            // Wraps the names as a present value, so the same EncodeMessage path used for the
            // other fallible results can encode the resource.
            var resultModel = FallibleOption.Some(
                new NetworkBranchNamesResource(
                    resultNames.Value
                )
            );
            resultModel.ThrowIfFailed();

            // Encodes the resource with the metadata provider, encoder and context controller, the
            // same helpers the other controllers pass.
            HttpResponseMessage responseMessage = _controllerExtensions.EncodeMessage(this, resultModel, status, _domainObjectMetadataProvider, _encoder, _contextController);

            return responseMessage;
        }

    }
}
