using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Starts a run of the operation the request names (Simulate?operation=Node?id=...) with the
    /// body's inputs (SimulateRequestResource: output variables, boundary conditions, the
    /// sensitivity pair of a pressure/temperature profile, parallelism and run switches), and
    /// answers 202 with the link to follow its progress (SimulateResponseResource).
    /// </summary>
    public class SimulateController : PipesimController
    {
        private readonly IOperationHandler _operationHandler;
        private readonly ISimulationRunEncoder _simulationRunEncoder;
        private readonly IBoundaryConditionsGetter _boundaryConditionsGetter;
        private readonly ISensitivityVariableGetter _sensitivityVariableGetter;
        private readonly ISensitivityVariablesResponse _sensitivityResponse;
        private readonly IVariablesResponse _variablesResponse;
        private readonly IVariablesApiFacade _variablesApiFacade;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public SimulateController(IOperationHandler operationHandler, ISimulationRunEncoder simulationRunEncoder, IBoundaryConditionsGetter boundaryConditionsGetter,
            ISensitivityVariableGetter sensitivityVariableGetter, ISensitivityVariablesResponse sensitivityResponse, IVariablesResponse variablesResponse,
            IVariablesApiFacade variablesApiFacade, IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _operationHandler = operationHandler;
            _simulationRunEncoder = simulationRunEncoder;
            _boundaryConditionsGetter = boundaryConditionsGetter;
            _sensitivityVariableGetter = sensitivityVariableGetter;
            _sensitivityResponse = sensitivityResponse;
            _variablesResponse = variablesResponse;
            _variablesApiFacade = variablesApiFacade;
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
            var operation = Utility.GetOperation(Request, _provider, status, out var idTypePair);
            operation.ThrowIfFailed();

            var body = ReadJsonBody(status);
            var requested = (body?[SimulateRequestResource.Variables] as JArray)?.Select(variable => new VariableInputResource((string)variable["@id"]))
                            ?? Enumerable.Empty<VariableInputResource>();
            var variables = new VariablesHelper(_variablesResponse).GetSelectedVariables(requested, status, _variablesApiFacade);
            variables.ThrowIfFailed();

            var boundaries = _boundaryConditionsGetter.GetBoundaryConditions(Request.Content, operation.Value, status);
            boundaries.ThrowIfFailed();

            // A profile's sensitivity comes from the request; any other operation runs its own.
            var sensitivities = operation.Value is IPressureTempProfileOperation
                ? _sensitivityVariableGetter.GetPtSensitivityVariables(Request.Content, operation.Value, status, idTypePair, _sensitivityResponse)
                : FallibleOption.Some(ModelApiFacade.GetSensitivities(operation.Value));
            sensitivities.ThrowIfFailed();

            var options = new SimulationRunOptions
            {
                Parallelism = (int?)body?[SimulateRequestResource.Parallelism] ?? 0,
                Restart = (bool?)body?[SimulateRequestResource.Restart] == true,
                GenerateOutputFile = (bool?)body?[SimulateRequestResource.GenerateOutputFile] == true,
                GenerateDynamicResults = (bool?)body?[SimulateRequestResource.GenerateDynamicResults] == true,
                DupString = (string)body?["DupString"]
            };
            var input = new SimulationInputParameters(variables.Value, boundaries.Value, sensitivities.Value, options);

            var urlHelper = new UrlHelperImpl(Url);
            var run = _operationHandler.Run(idTypePair, _provider, status, input, urlHelper);
            run.ThrowIfFailed();

            return _controllerExtensions.EncodeMessage(this, FallibleOption.Some(_simulationRunEncoder.Get(run.Value, urlHelper)), status, _provider, _encoder, _contextController);
        }
    }
}
