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
using Velroren.Production.Engineering.WebApi.Stingray.WellImportExport;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Imports one well from the file the body names ({"Url": "file:///C:/wells/a.pips",
    /// "OnFluidConflict", "OnPvtFluidConflict"}), as a new well or in place of the well head the
    /// request names (WellImport?wellhead=Node?id=..., the well head's $WellImport link).
    /// </summary>
    public class WellImportController : PipesimController
    {
        private readonly IImportExecutor _importExecutor;
        private readonly IModelItemProvider _modelItemProvider;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IBasicResourceEncoder _encoder;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;

        public WellImportController(IImportExecutor importExecutor, IModelItemProvider modelItemProvider, IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _importExecutor = importExecutor;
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
            var wellHead = Utility.IsQueryStringParameterExistInRequest(Request)
                ? Utility.ExtractWellHeadFromQuery(status, Request, _modelItemProvider, _provider).SingleOrDefault()
                : null;

            var body = Request.Content.ReadAsStringAsync().Result;
            var options = WellImportRequestBody.ExtractDataFromString(body, status);
            if (options == null || options.Url == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Request body error");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            var request = new WellImportRequestResource(options.Url, options.FluidOption.ToString(), options.PvtOption.ToString());
            var imported = _importExecutor.Import(request, new WebApiNotifyIfErrorOnCopy(options.PvtOption, options.FluidOption), status,
                new UrlHelperImpl(Url), _provider, wellHead);
            return _controllerExtensions.EncodeMessage(this, imported, status, _provider, _encoder, _contextController);
        }
    }
}
