using System.Collections.Generic;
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
    /// The model's nodes (SearchResource): all of them on GET; on POST those matching the body
    /// ({"Where": [{"Property": "/@type", "In": [...]}], "Select": ["/*"],
    /// "RelatedNodes": {"Algorithm": "AllRelated"}}).
    /// </summary>
    public class SearchController : PipesimController
    {
        private const string AllRelated = "AllRelated";
        private readonly IModelApiFacade _modelApiFacade;
        private readonly IDomainObjectGetter<Model.StandardDomain.Model> _modelGetter;
        private readonly IBasicEncoder _basicEncoder;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public SearchController(IModelApiFacade modelApiFacade, IDomainObjectGetter<Model.StandardDomain.Model> modelGetter, IBasicEncoder basicEncoder,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _modelApiFacade = modelApiFacade;
            _modelGetter = modelGetter;
            _basicEncoder = basicEncoder;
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

        [HttpPost]
        [RequireLicense]
        public HttpResponseMessage Post()
        {
            return _controllerExtensions.Try(this, PostImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            var nodes = _modelApiFacade.GetTopNodes(_modelGetter, _basicEncoder, new UrlHelperImpl(Url), status, _provider);
            return _controllerExtensions.EncodeMessage(this, nodes, status, _provider, _encoder, _contextController);
        }

        internal HttpResponseMessage PostImpl(IStatus status)
        {
            var body = ReadJsonBody(status) ?? new JObject();
            var filterMap = ((body[SearchRequestResource.Filter] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>())
                .Select(condition => new KeyValuePair<string, IEnumerable<string>>(
                    (string)condition[SearchWhereConditionsResource.Property],
                    (condition[SearchWhereConditionsResource.InValues] as JArray)?.Select(value => (string)value).ToList() ?? new List<string>()))
                .ToList();
            var includeRelatedNodes = (string)body[SearchRequestResource.RelatedNodes]?[SearchRelatedNodesResource.Algorithm] == AllRelated;

            var nodes = _modelApiFacade.Filter(filterMap, Utility.GetPropertyFilterList(status, body), _modelGetter, new UrlHelperImpl(Url), status,
                _provider, _encoder, _contextController, _controllerExtensions, includeRelatedNodes);
            return _controllerExtensions.EncodeMessage(this, nodes, status, _provider, _encoder, _contextController);
        }
    }
}
