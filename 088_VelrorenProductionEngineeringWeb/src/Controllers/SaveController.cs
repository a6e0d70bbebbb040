using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Saves the model to the file the body names ({"Url": "file:///C:/models/a.pips"}, with an
    /// optional "ViewType", Network by default).
    /// </summary>
    public class SaveController : PipesimController
    {
        private readonly ISaveExecutor _saveExecutor;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public SaveController(ISaveExecutor saveExecutor, IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _saveExecutor = saveExecutor;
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
            var url = (string)body?["Url"];
            if (string.IsNullOrEmpty(url))
            {
                status.SignalError("The request body names no file (Url)");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            ViewTypeEnum viewType;
            if (!Enum.TryParse((string)body["ViewType"] ?? nameof(ViewTypeEnum.Network), out viewType))
            {
                status.SignalError("Unknown view type " + body["ViewType"]);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            var saved = _saveExecutor.ExecuteSave(new SaveRequestResource(url, viewType), status, _provider);
            return _controllerExtensions.EncodeMessage(this, saved, status, _provider, _encoder, _contextController);
        }
    }
}
