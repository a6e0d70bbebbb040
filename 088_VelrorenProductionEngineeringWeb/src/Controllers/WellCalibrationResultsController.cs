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
    /// The calibration results of the well calibration operation the request names
    /// (WellCalibrationResults?operation=Node?id=..., the operation's $CalibrationResults link),
    /// in the units and measurements of the variables catalogue.
    /// </summary>
    public class WellCalibrationResultsController : PipesimController
    {
        private readonly IWellCalibrationResponse _wellCalibrationResponse;
        private readonly IVariablesResponse _variablesResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public WellCalibrationResultsController(IWellCalibrationResponse wellCalibrationResponse, IVariablesResponse variablesResponse,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _wellCalibrationResponse = wellCalibrationResponse;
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

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            var idTypePair = Utility.ExtractOperationFromHttpRequest(status, Request);
            idTypePair.ThrowIfFailed();

            // An operation that is not in the model is handed on as null; the response reports it.
            var found = _provider.GetModelDomainObject(idTypePair.Value.Type, idTypePair.Value.Id);
            var operation = found.IsSome ? found.Value as WellCalibrationOperation : null;

            var results = _wellCalibrationResponse.GetCalibrationResults(operation, new UrlHelperImpl(Url), _provider, _variablesResponse.UnitMeasurements, status);
            return _controllerExtensions.EncodeMessage(this, results, status, _provider, _encoder, _contextController);
        }
    }
}
