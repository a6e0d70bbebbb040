using System.Linq;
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
    /// The results of a simulation run (SimulationResults?id=run id, the link its access resource
    /// gives), or the saved results of an operation (SimulationResults?operation=Node?id=...);
    /// DELETE drops a run's results.
    /// </summary>
    public class SimulationResultsController : PipesimController
    {
        private readonly ISimulationAccess _simAccess;
        private readonly IOperationHandler _operationHandler;
        private readonly IVariablesResponse _variablesResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public SimulationResultsController(ISimulationAccess simAccess, IOperationHandler operationHandler, IVariablesResponse variablesResponse,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _simAccess = simAccess;
            _operationHandler = operationHandler;
            _variablesResponse = variablesResponse;
            _provider = provider;
            _encoder = encoder;
            _contextController = contextController;
            _controllerExtensions = controllerExtensions;
        }

        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }

        [HttpDelete]
        [RequireLicense]
        public HttpResponseMessage Delete()
        {
            return _controllerExtensions.Try(this, DeleteImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            IFallibleOption<Metadata.Resources.SimulationResultsResource> results;
            if (Request.GetQueryNameValuePairs().Any(pair => pair.Key == "operation"))
            {
                var operation = Utility.GetOperation(Request, _provider, status, out _);
                operation.ThrowIfFailed();
                results = _simAccess.GetSavedResults(_operationHandler, operation.Value, _variablesResponse.VariableInfos, status, new UrlHelperImpl(Url));
            }
            else
            {
                results = _simAccess.GetResults(Utility.ExtractIdFromHttpRequest(status, Request), _operationHandler, status);
            }

            return _controllerExtensions.EncodeMessage(this, results, status, _provider, _encoder, _contextController);
        }

        internal HttpResponseMessage DeleteImpl(IStatus status)
        {
            var deleted = _simAccess.Delete(Utility.ExtractIdFromHttpRequest(status, Request), _operationHandler, status);
            return _controllerExtensions.EncodeMessage(this, deleted, status, _provider, _encoder, _contextController);
        }
    }
}
