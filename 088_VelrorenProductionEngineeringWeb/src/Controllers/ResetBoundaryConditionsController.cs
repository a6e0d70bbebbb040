using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Resets the boundary conditions of the operation the request names
    /// (ResetBoundaryConditions?operation=Node?id=...) to the model's, and answers with links to
    /// them (ResetBoundaryConditionsResource).
    /// </summary>
    public class ResetBoundaryConditionsController : PipesimController
    {
        private readonly IResetBoundaryConditionsResponse _resetResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public ResetBoundaryConditionsController(IResetBoundaryConditionsResponse resetResponse, IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _resetResponse = resetResponse;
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
            var operation = Utility.ExtractOperationFromHttpRequest(status, Request);
            operation.ThrowIfFailed();

            var reset = _resetResponse.Encode(operation.Value, _provider, new UrlHelperImpl(Url), status);
            return _controllerExtensions.EncodeMessage(this, reset, status, _provider, _encoder, _contextController);
        }
    }
}
