/*
 * Handles a POST that exports several wells to files. PostImpl parses the request body into well
 * names and file paths. It rejects the request with 400 when parsing fails, when either list is
 * missing or empty, or when their lengths differ. Otherwise it passes both arrays to the export
 * executor, encodes the result and sets the Location header from it.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    public class MultiWellExportController : PipesimController
    {
        private readonly IExportExecutor _exportExecutor;
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IContextController _contextController;
        private readonly IControllerExtensions _controllerExtensions;
        private readonly IBasicResourceEncoder _encoder;

        public MultiWellExportController(IBasicResourceEncoder basicEncoder, IDomainObjectMetadataProvider provider, IExportExecutor exportExecutor, IContextController contextController, IControllerExtensions controllerExtensions)
        {
            _exportExecutor = exportExecutor;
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

            // Null here means the body could not be turned into a request object.
            var wellExportRequestBody = WellExportRequestBody.ExtractDataFromString(requestBody);

            if (wellExportRequestBody == null)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Request body error");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Only a missing or empty list is rejected; despite the message, a single name passes.
            if (wellExportRequestBody.Names == null || wellExportRequestBody.Names.Length < 1)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Expected multiple well names");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Runs before the Paths check, so that check and the length check see whatever this
            // call leaves in Paths.
            wellExportRequestBody.PopulateFileNamesIfRequired(status);

            if (wellExportRequestBody.Paths == null || wellExportRequestBody.Paths.Length < 1)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Expected multiple file paths");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Names and paths are paired by position; for example, three names with two paths fail
            // here.
            if (wellExportRequestBody.Paths.Length != wellExportRequestBody.Names.Length)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, "Request body error", "Well names and file names must have same size");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            // Export gets the names and paths in the same order they were checked in.
            var multiWellExportResult = _exportExecutor.Export(wellExportRequestBody.Names, wellExportRequestBody.Paths, status);

            // A failed export throws here, before anything is encoded.
            multiWellExportResult.ThrowIfFailed();

            HttpResponseMessage responseMessage = _controllerExtensions.EncodeMessage(this, multiWellExportResult, status, _provider, _encoder, _contextController);
            // The Location header is taken from the export result and set on the already encoded
            // response.
            responseMessage.Headers.Location = multiWellExportResult.Value.HeaderLocation;

            return responseMessage;
        }
    }
}
