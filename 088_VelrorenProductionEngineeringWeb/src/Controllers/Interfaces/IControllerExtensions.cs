/*
 * Shared helpers that controllers call to build JSON-LD responses, wrap work in error handling,
 * turn status errors into thrown failures and check request headers. Each helper takes the
 * controller as its first argument, so one implementation can serve any controller.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Net.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using System.Net.Http.Formatting;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.WebApi.Encoding;
using Newtonsoft.Json.Linq;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    public interface IControllerExtensions {
        /// <summary>
        /// The status code defaults to 200 OK when the caller gives none.
        /// </summary>
        HttpResponseMessage JsonLdEncode(PipesimController controller, object obj, HttpStatusCode code = HttpStatusCode.OK);
        Dictionary<string, object> PrimaryResourceBoilerplate(string resourceName);

        /// <summary>
        /// The implementation receives an IStatus and must produce an HttpResponseMessage or a
        /// subtype of it.
        /// </summary>
        HttpResponseMessage Try<T>(
            PipesimController controller,
            Func<IStatus, T> implementation) where T : HttpResponseMessage;


        HttpResponseMessage EncodeMessage(PipesimController controller,
            IFallibleOption<ResourceBase> resource, IStatus status,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController);

        void ThrowIfErrorStatusCode(PipesimController controller, HttpStatusCode statusCode);
        /// <summary>
        /// Defaults to 500 Internal Server Error when no status code is given.
        /// </summary>
        void ThrowIfStatusHasErrors(PipesimController controller, HttpStatusCode statusCode = HttpStatusCode.InternalServerError);

        /// <summary>
        /// The content type defaults to application/json.
        /// </summary>
        void CheckContentType(PipesimController controller, IStatus status, string contentType = "application/json");
        void SetCachingHeaders(PipesimController controller, HttpRequestMessage request, HttpResponseMessage response);
    }
}
