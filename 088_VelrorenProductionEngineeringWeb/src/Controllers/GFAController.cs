/*
 * Handles a POST that computes a GFA value for a compositional fluid. The fluid's id and type are
 * read from the request and resolved to a flash fluid. That fluid is passed to the GFA
 * calculation, and the result is wrapped in a resource and encoded. Each stage checks its result
 * before the next stage reads its Value, so the first failure stops the chain.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System.Net;
using System.Net.Http;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Web.Http;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class GFAController : PipesimController
    {
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IContextController _contextController;
        private readonly IGFAResponse _gfaResponse;

        public GFAController(
            IBasicResourceEncoder encoder,
            IDomainObjectMetadataProvider provider,
            IGFAResponse gfaResponse,
            IContextController contextController,
            IControllerExtensions controllerExtensions)
        {
            _encoder = encoder;
            _provider = provider;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
            _gfaResponse = gfaResponse;
        }

        [RequireLicense]
        [HttpPost]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            status.SignalMessage("Extracting id and type from the request");
            var idTypePair = Utility.ExtractFluidFromHttpRequest(status, Request);
            // ThrowIfFailed is called before Value is read, so a failed extraction ends the
            // request here instead of passing an unusable id-type pair on to GetFlashFluid.
            idTypePair.ThrowIfFailed();

            var fluid = _gfaResponse.GetFlashFluid(idTypePair.Value, _provider, status);
            fluid.ThrowIfFailed();

            var gfa = _gfaResponse.GetGFA(fluid.Value, status);

            // GetGFA is checked for IsNone rather than for failure: an empty result is reported on
            // the status and answered with 400 Bad Request.
            if (gfa.IsNone)
            {
                status.SignalError("Calculation of GFA failed for the given compositional fluid");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The computed value is wrapped in a resource so that it can go through the same
            // EncodeMessage path as the other controllers.
            GFAResource gfaResource = new GFAResource(gfa.Value);

            var optionalGfaResource = FallibleOption.Some(gfaResource);
            optionalGfaResource.ThrowIfFailed();

            return _controllerExtensions.EncodeMessage(this, optionalGfaResource, status, _provider, _encoder, _contextController);
        }
    }
}
