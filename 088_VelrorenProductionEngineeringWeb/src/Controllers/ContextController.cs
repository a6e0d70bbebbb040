/*
 * Serves the API's entry point as a JSON-LD context. A plain GET builds a map under "@context". In
 * it, "hydra" names the Hydra core vocabulary and "stingray" holds the documentation link from a
 * URL helper wrapped around the controller's own Url. The map is encoded with status 200. A GET
 * that carries an id is refused. TopLevelContext is public and takes its URL helper as an
 * argument, so callers can build the same map with their own helper.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// The main entry point.
    /// </summary>
    public class ContextController : PipesimController, IContextController
    {
        private readonly IControllerExtensions _controllerExtensions;

        public ContextController(IControllerExtensions controllerExtensions) 
        {
            _controllerExtensions = controllerExtensions;
        }

        private Dictionary<string, Dictionary<string, object>> GetContext()
        {
            return new Dictionary<string, Dictionary<string, object>>
            {
                {"@context", TopLevelContext(new UrlHelperImpl(Url))}
            };
        }

        public Dictionary<string, object> TopLevelContext(IUrlHelper urlHelper)
        {
            return new Dictionary<string, object>
            {
                { "hydra", "http://www.w3.org/ns/hydra/core#" },
                { "stingray", urlHelper.GetDocumentationLink() }
            };
        }

        /// <summary>
        /// Provides the top level entry point resources list.
        /// This shouldn't be called externally.
        /// </summary>
        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get(string id)
        {
            return _controllerExtensions.Try<HttpResponseMessage>(this, _ => 
            {
                // Any id is refused: the error goes into the status, and no response is produced
                // here.
                _.SignalError("This resource should not be accessed with an id.");
                return null ;
            } );
        }

        /// <summary>
        /// Provides the top level entry point resources list.
        /// </summary>
        [HttpGet]
        [RequireLicense]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try<HttpResponseMessage>(this, GetImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            // The context map is encoded as JSON-LD and always sent with status 200 OK.
            return _controllerExtensions.JsonLdEncode(this, GetContext(), HttpStatusCode.OK);
        }
    }
}
