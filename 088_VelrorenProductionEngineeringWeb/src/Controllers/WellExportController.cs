using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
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
    /// Exports the well of the well head the request names (WellExport?wellhead=Node?id=..., the
    /// well head's $WellExport link) to the file the body names ({"Url": "file:///C:/wells/a.pips"}).
    /// </summary>
    public class WellExportController : PipesimController
    {
        private readonly IExportExecutor _exportExecutor;
        private readonly IModelItemProvider _modelItemProvider;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public WellExportController(IExportExecutor exportExecutor, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _exportExecutor = exportExecutor;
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
            var wellHead = Utility.ExtractWellHeadFromQuery(status, Request, _modelItemProvider, _provider);

            var url = (string)ReadJsonBody(status)?[WellExportRequestResource.Url];
            if (url == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Request body error");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            var exported = _exportExecutor.Export(wellHead.SingleOrDefault(), new WellExportRequestResource(url), status);
            return _controllerExtensions.EncodeMessage(this, exported, status, _provider, _encoder, _contextController);
        }
    }
}
