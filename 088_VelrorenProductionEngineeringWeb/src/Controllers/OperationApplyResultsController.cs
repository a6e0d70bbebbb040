/*
 * Applies the results of an operation named by the request and, when nothing fails, answers with
 * an empty 204 response. PostImpl extracts the operation from the request and hands it, with the
 * metadata provider, to the apply-results service. The status code that service returns goes to
 * the controller extensions, which may raise an error before the 204 is built.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class OperationApplyResultsController : PipesimController
    {
        private readonly IApplyResultsResponse _applyResultsResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IControllerExtensions _controllerExtensions;

        public OperationApplyResultsController(IApplyResultsResponse applyResults, IDomainObjectMetadataProvider provider, IControllerExtensions controllerExtensions)
        {
            _applyResultsResponse = applyResults;
            _provider = provider;
            _controllerExtensions = controllerExtensions;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, this.PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var fOperation = Utility.ExtractOperationFromHttpRequest(status, Request);
            // Stops here if the operation cannot be extracted, before any results are applied.
            fOperation.ThrowIfFailed();

            status.SignalMessage("Applying the results");
            var statusCode = _applyResultsResponse.Apply(status, fOperation.Value, _provider);

            // The service reports its outcome as an HTTP status code, and it is checked here
            // rather than by inspecting the status entries.
            _controllerExtensions.ThrowIfErrorStatusCode(this, statusCode);

            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }
    }
}
