using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.WellCalibration;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// The steps of a well calibration operation, named by the body's "Operation" link
    /// ({"Operation": "Node?id=..."}): its test parameters and test data (WellCalibrationResource),
    /// after creating a test when "CreateWellTestData" is set; or, when the body asks for it,
    /// "PublishCalibration" or "ResetBoundaryConditions" of the test "TestName" ({"Success": ...}),
    /// or the operation's "GetTerminators" ({"Terminators": [{"Name", "Link"}]}).
    /// </summary>
    public class WellCalibrationController : PipesimController
    {
        private readonly IWellCalibrationResponse _wellCalibrationResponse;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public WellCalibrationController(IWellCalibrationResponse wellCalibrationResponse, IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _wellCalibrationResponse = wellCalibrationResponse;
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
                status.SignalError("The request body names no well calibration operation");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // An operation that is not in the model is handed on as null; the steps report it.
            var found = Utility.GetDomainObjectFromLink((string)body["Operation"] ?? string.Empty, status, _provider);
            var operation = found.IsSome ? found.Value as WellCalibrationOperation : null;
            var testName = (string)body["TestName"];
            var urlHelper = new UrlHelperImpl(Url);

            if ((bool?)body["PublishCalibration"] == true)
            {
                return Success(_wellCalibrationResponse.PublishCalibration(operation, testName, (bool?)body["IsNormalized"] == true, status));
            }

            if ((bool?)body["ResetBoundaryConditions"] == true)
            {
                return Success(_wellCalibrationResponse.ResetBoundaryConditions(operation, testName, status));
            }

            if ((bool?)body["GetTerminators"] == true)
            {
                var terminators = _wellCalibrationResponse.GetTerminators(operation, urlHelper, _provider, status);
                terminators.ThrowIfFailed();
                return _controllerExtensions.JsonLdEncode(this, new Dictionary<string, object> { { "Terminators", terminators.Value } });
            }

            if ((bool?)body["CreateWellTestData"] == true)
            {
                _wellCalibrationResponse.CreateTestData(operation, status).ThrowIfFailed();
            }

            var parameters = _wellCalibrationResponse.GetTestParameters(operation, _provider, status);
            parameters.ThrowIfFailed();
            var testData = _wellCalibrationResponse.GetTestData(operation, urlHelper, _provider, status);
            testData.ThrowIfFailed();

            var resource = FallibleOption.Some(new WellCalibrationResource(parameters.Value, testData.Value));
            return _controllerExtensions.EncodeMessage(this, resource, status, _provider, _encoder, _contextController);
        }

        private HttpResponseMessage Success(IFallibleOption<bool> done)
        {
            done.ThrowIfFailed();
            return _controllerExtensions.JsonLdEncode(this, new Dictionary<string, object> { { "Success", done.Value } });
        }
    }
}
