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
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Validates the model, or the items the body links ({"Items": [{"@id": "Node?id=..."}],
    /// "UnitSystem": "PIPESIM_FIELD"}), and answers with the issues found (ValidateResource); no
    /// items means the whole model.
    /// </summary>
    public class ValidateController : PipesimController
    {
        private readonly IValidateResponse _validateResponse;
        private readonly IModelItemProvider _modelItemProvider;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public ValidateController(IValidateResponse validateResponse, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _validateResponse = validateResponse;
            _modelItemProvider = modelItemProvider;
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
            var unitSystem = (string)body?[ValidateRequestResource.UnitSystem];
            var items = (body?[ValidateRequestResource.Items] as JArray)?.OfType<JObject>().ToList();
            var urlHelper = new UrlHelperImpl(Url);

            if (items == null || items.Count == 0)
            {
                return _controllerExtensions.EncodeMessage(this, _validateResponse.ValidateModel(urlHelper, status, _provider, unitSystem),
                    status, _provider, _encoder, _contextController);
            }

            var domainObjects = items.Select(item => Utility.ExtractTypeAndIdFromLink(status, item)).ToList();
            domainObjects.ForEach(domainObject => domainObject.ThrowIfFailed());

            var validated = _validateResponse.ValidateItems(urlHelper, status, _modelItemProvider, _provider, domainObjects.Select(domainObject => domainObject.Value), unitSystem);
            return _controllerExtensions.EncodeMessage(this, validated, status, _provider, _encoder, _contextController);
        }
    }
}
