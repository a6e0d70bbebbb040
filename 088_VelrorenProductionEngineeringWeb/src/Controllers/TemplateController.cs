using System.Collections.Generic;
using System.Linq;
using System.Net;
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
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Creates the model items of a template, as the body gives them ({"Template": [{"@type": ...,
    /// "@id": ..., properties, links as {"@id": ...}}], "ReplaceCollections": false}), and answers
    /// with the created nodes (TemplateResource).
    /// </summary>
    public class TemplateController : PipesimController
    {
        private readonly ITemplateCreator _templateCreator;
        private readonly IModelItemHandler _modelItemHandler;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public TemplateController(ITemplateCreator templateCreator, IModelItemHandler modelItemHandler, IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _templateCreator = templateCreator;
            _modelItemHandler = modelItemHandler;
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
            var template = body?["Template"] as JArray;
            if (template == null)
            {
                status.SignalError("The request body holds no template");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            var items = template.OfType<JObject>().Select(ToMap);
            var created = _templateCreator.Create(items, _modelItemHandler, (bool?)body["ReplaceCollections"] == true, _provider, new UrlHelperImpl(Url), status);
            created.ThrowIfFailed();

            return _controllerExtensions.EncodeMessage(this, FallibleOption.Some(new TemplateResource(created.Value)), status, _provider, _encoder, _contextController);
        }

        /// <summary>
        /// An item as the creator reads it: plain values, and links as maps of their own.
        /// </summary>
        private static Dictionary<string, object> ToMap(JObject item)
        {
            return item.Properties().ToDictionary(property => property.Name,
                property => property.Value is JObject link ? ToMap(link) : property.Value.ToObject<object>());
        }
    }
}
