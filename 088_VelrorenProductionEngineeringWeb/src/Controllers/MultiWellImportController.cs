/*
 * Handles a POST that imports several wells. PostImpl parses the body, passing the status so
 * parsing can record problems, and takes its member list. It rejects the request with 400 when
 * parsing yields null or the list is missing or empty. The body's PVT and fluid options go into a
 * notifier that the import executor receives along with the members. The encoded result gets its
 * Location header from the import result.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.WellImportExport;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class MultiWellImportController : PipesimController
    {
        private readonly IImportExecutor _importExecutor;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IBasicResourceEncoder _encoder;

        public MultiWellImportController(IBasicResourceEncoder basicEncoder, IDomainObjectMetadataProvider provider, IImportExecutor importExecutor, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _importExecutor = importExecutor;
            _encoder = basicEncoder;
            _provider = provider;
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
            var requestBody = Request.Content.ReadAsStringAsync().Result;

            // Unlike the export request, parsing here receives the status and can add its own
            // entries before a null result is reported.
            var wellImportRequestBody = WellImportRequestBody.ExtractDataFromString(requestBody, status);

            if (wellImportRequestBody == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Request body error");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // The members taken from the parsed body are what the import executor receives; only
            // their presence and count are checked here.
            var wellMembers = wellImportRequestBody.GetMembers();

            if (wellMembers == null || wellMembers.Count < 1)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Expected multiple well names");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Combines the body's PVT and fluid options into one object, which Import receives
            // along with the members.
            var notifyIfErrorOnCopy = new WebApiNotifyIfErrorOnCopy(wellImportRequestBody.PvtOption, wellImportRequestBody.FluidOption);

            var multiWellImportResult = _importExecutor.Import(wellMembers, notifyIfErrorOnCopy, status);

            // A failed import throws here, so encoding and the Location header run only on
            // success.
            multiWellImportResult.ThrowIfFailed();

            HttpResponseMessage responseMessage = _controllerExtensions.EncodeMessage(this, multiWellImportResult, status, _provider, _encoder, _contextController);
            // The Location header is taken from the import result and set on the already encoded
            // response.
            responseMessage.Headers.Location = multiWellImportResult.Value.HeaderLocation;

            return responseMessage;
        }
    }
}
