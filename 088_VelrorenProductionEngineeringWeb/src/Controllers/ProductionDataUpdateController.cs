using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Updates the open model with the latest production data (the entry point's ProductionDataUpdate link).
    /// </summary>
    public class ProductionDataUpdateController : PipesimController
    {
        private readonly IUpdateProdDataExecutor _executor;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public ProductionDataUpdateController(IUpdateProdDataExecutor executor, IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _executor = executor;
            _provider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            var body = ReadJsonBody(status);
            if (body == null)
            {
                status.SignalError("The request body is no JSON object");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            var updated = _executor.Update(ProductionDataUpdateRequestBody.FromJson(body), status);
            return _controllerExtensions.EncodeMessage(this, updated, status, _provider, _encoder, _contextController);
        }
    }
}
