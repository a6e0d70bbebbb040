/*
 * Returns the IPR points for one perforation in answer to a GET. The completion reference in the
 * request becomes an id-type pair, which is resolved through the metadata provider to a
 * perforation. The IPR points of that perforation are then encoded as the response. Each step
 * returns a fallible option, and GetImpl stops with ThrowIfFailed before it uses Value.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class IprPointsController : PipesimController
    {
        private readonly IIprPointsResponse _iprPointsResponse;
        private readonly IDomainObjectMetadataProvider _metadataProvider;
        private readonly IModelItemProvider _modelItemProvider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public IprPointsController(
            IIprPointsResponse iprPointsResponse,
            IModelItemProvider modelItemProvider,
            IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder,
            IContextController contextController,
            IControllerExtensions controllerExtensions)
        {
            _iprPointsResponse = iprPointsResponse;
            _modelItemProvider = modelItemProvider;
            _metadataProvider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [RequireLicense]
        [HttpGet]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            // The id-type pair comes from the completion part of the request, but GetPerforation
            // still requires it to resolve to an IPerforation, otherwise the request fails.
            var id = Utility.ExtractCompletionFromHttpRequest(status, Request);
            id.ThrowIfFailed();

            var perforation = GetPerforation(id.Value, _metadataProvider, status);
            perforation.ThrowIfFailed();

            var iprPoints = _iprPointsResponse.GetIprPointsForPerforation(perforation.Value, status);
            // The points are passed to EncodeMessage as the fallible option itself, not as the
            // unwrapped value.
            iprPoints.ThrowIfFailed();

            var result = _controllerExtensions.EncodeMessage(this, iprPoints, status,
                _metadataProvider, _encoder, _contextController);
            return result;
        }

        /// <summary>
        /// Two distinct cases, no domain object for the id and type or an object that is not an
        /// IPerforation, are reported with the same PerforationIsNull message and the same 400
        /// failure. The method returns a failed option instead of throwing, so the ThrowIfFailed
        /// call in GetImpl decides where the request ends.
        /// </summary>
        private IFallibleOption<IPerforation> GetPerforation(Interfaces.IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var optionalDomainObject = provider.GetModelDomainObject(idTypePair.Type, idTypePair.Id);

            if (optionalDomainObject.IsNone)
            {
                status.SignalError(System.Guid.Empty, StringResources.PerforationIsNull);
                return FallibleOption.Failed<IPerforation>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // The as cast yields null rather than throwing when the object is some other domain
            // type, and the next check handles that case.
            var perforation = optionalDomainObject.Value as IPerforation;

            if (perforation == null)
            {
                status.SignalError(System.Guid.Empty, StringResources.PerforationIsNull);
                return FallibleOption.Failed<IPerforation>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            return FallibleOption.Some(perforation);
        }
    }
}
